/*
 * Opens and closes the settings panel with one-second tweens on mTweenCurv. Opening blurs the
 * camera, hides the title, centres Group_Main, fades in Btn_Back, moves Panel_Game to (0,-200) and
 * moves the title name right to x 600. Closing returns everything, waits one second, deactivates
 * the panel, shows the title and clears mIsOpenDialog.
 */
using UnityEngine;
using System.Collections;

public class PanelSetting : MonoBehaviour
{
	public GameObject[] Group_1;
	public GameObject[] Group_2;
	public GameObject[] Group_3;
	
	public GameObject Panel_Game;
	public AnimationCurve mTweenCurv;
	
	public GameObject Group_Main;
	public GameObject Btn_Back;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	public void OnOpenSetting(){
		gameObject.SetActive(true);
		GameMainManager.Instance.ShowCameraBlur(true);
		GameMainManager.Instance.ShowTitle(false);
		TweenPosition.Begin(Panel_Game, 1, new Vector3(0, -200, 0)).animationCurve = mTweenCurv;
		TweenPosition.Begin(Group_Main, 1, new Vector3(0, 0, 0)).animationCurve = mTweenCurv;
		TweenAlpha.Begin(Btn_Back, 1, 1).animationCurve = mTweenCurv;
		TweenPosition.Begin(GameMainManager.Instance.Panel_Title.Title_Name,
		                    1, new Vector3(600,180,0)).animationCurve = mTweenCurv;
		GameMainManager.Instance.Panel_Title.FadeOutBtns();
	}
	
	IEnumerator StartOpenSetting(){
		// Does nothing except yield a single frame.
		yield return 0;
	}
	
	public void OnCloseSetting(){
		StartCoroutine(StartCloseSetting());
	}
	
	IEnumerator StartCloseSetting(){
		GameMainManager.Instance.Panel_Title.FadeInBtns();
		GameMainManager.Instance.ShowCameraBlur(false);
		// Panel_Game and the title name return to (-600,-200) and (0,180), the same resting
		// positions that PanelAboutUs uses.
		TweenPosition.Begin(Panel_Game, 1, new Vector3(-600, -200, 0)).animationCurve = mTweenCurv;
		// Group_Main slides off to the left, to x -1024.
		TweenPosition.Begin(Group_Main, 1, new Vector3(-1024, 0, 0)).animationCurve = mTweenCurv;
		TweenAlpha.Begin(Btn_Back, 1, 0).animationCurve = mTweenCurv;
		TweenPosition.Begin(GameMainManager.Instance.Panel_Title.Title_Name,
		                    1, new Vector3(0,180,0)).animationCurve = mTweenCurv;
		yield return new WaitForSeconds(1);
		
		gameObject.SetActive(false);
		GameMainManager.Instance.ShowTitle(true);
		GameMainManager.Instance.mIsOpenDialog = false;
	}
	
}
