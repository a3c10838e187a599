using UnityEngine;

[ExecuteInEditMode]
public class UniDragonClass : MonoBehaviour {
	
	public TextAsset mText;
	
	// Use this for initialization
	void Start () {
	
		UniDragonFile file = OOLitJson.JsonMapper.ToObject<UniDragonFile>(mText.text);
		
		Debug.Log(file.name);
		Debug.Log(file.version);
		Debug.Log(file.frameRate);
		Debug.Log(file.armature.Count);
		Debug.Log(file.armature[0].skin[0].slot[0].display[0].transform.pX);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
