/*
 * Title screen. A click starts the game, fades out the buttons and the name, disables the collider
 * to block repeat clicks and deactivates the screen after 0.7 s. The other panels also reuse the
 * button fades.
 */
using UnityEngine;

public class PanelTitle : MonoBehaviour
{
	public GameObject Title_Name;
	
	public GameObject Group_TopLeft;
	public GameObject Group_TopRight;
	
	public GameObject Texture_Play;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void OnClick(){
		GameMainManager.Instance.OnStartGame();
		FadeOutBtns();
		TweenAlpha.Begin(Title_Name, 0.5f, 0);
		OnCloseTitle();
		// The 0.7 s delay matches the longest fade, which is the buttons' 0.7 s tween.
		Invoke("DeactieveSelf", 0.7f);
		
	}
	
	void DeactieveSelf(){
		gameObject.SetActive(false);
	}
	
	public void FadeOutBtns(){
		TweenAlpha.Begin(Group_TopLeft, 0.7f, 0);
		TweenAlpha.Begin(Group_TopRight, 0.7f, 0);
		TweenAlpha.Begin(Texture_Play, 0.7f, 0);
	}
	
	public void FadeInBtns(){
		TweenAlpha.Begin(Group_TopLeft, 0.7f, 1);
		TweenAlpha.Begin(Group_TopRight, 0.7f, 1);
		TweenAlpha.Begin(Texture_Play, 0.7f, 1);
	}
	
	public void OnCloseTitle(){
		GetComponent<BoxCollider>().enabled = false;
	}
	
	public void OnOpenTitle(){
		GetComponent<BoxCollider>().enabled = true;
	}
	
}
