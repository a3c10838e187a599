using UnityEngine;

public class CameraCtr : MonoBehaviour
{
	
	
	public Blur mBlur_1;
	public Blur mBlur_2;
	public BlurEffect mBlurEffect;
	
	// Use this for initialization
	void Start () {
	
		
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnUpdateBlur(float v){
		mBlurEffect.iterations = (int)v;
	}
	
}
