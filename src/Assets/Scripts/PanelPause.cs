/*
 * Pause overlay in which mPauseStatus is 1 when open, 2 while closing and 3 once closed. Closing
 * slides the panel up. After one second, counted in Update, the panel hides itself, starts the
 * CountDown and deactivates the blur. Retry and Home behave the same way as in PanelLose.
 */
using UnityEngine;
using System.Collections;

public class PanelPause : MonoBehaviour
{
	
	int mPauseStatus;
	public GameObject Obj_GameUI;
	
	public GameObject Group_Main;
	
	public CountDown Count_Down;
	
	float mHidePauseTick = 1;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(mPauseStatus == 2){
			// RealTime keeps counting when Time.timeScale is zero, which a scaled WaitForSeconds
			// would not.
			mHidePauseTick -= RealTime.deltaTime;
			
			if(mHidePauseTick <= 0){
				mPauseStatus = 3;
				gameObject.SetActive(false);
				Count_Down.ShowCountDown();
				
				GameMainManager.Instance.DeActiveBlur();
			}
		}
		
		
	}
	
	public void OnOpenPause(){
		gameObject.SetActive(true);
		GameMainManager.Instance.ShowCameraBlur(true);
		TweenPosition.Begin(Group_Main, 0.5f, new Vector3(0, 0, 0));
		
		mPauseStatus = 1;
	}
	
	public void OnClosePause(){
		mPauseStatus = 2;
		GameMainManager.Instance.ShowCameraBlur(false);
		TweenPosition.Begin(Group_Main, 0.5f, new Vector3(0, 800, 0));
		// Restarts the one-second wait that Update checks.
		mHidePauseTick = 1;
		
	}
	
	IEnumerator StartClosePause(){
		TweenPosition.Begin(Group_Main, 0.5f, new Vector3(0, 800, 0));
		yield return new WaitForSeconds(1);
		gameObject.SetActive(false);
		Count_Down.ShowCountDown();
	}
	
	void OnContinue(){
		OnClosePause();
	}
	
	void OnRetry(){
		
		// WaitForSeconds in StartOnRetry uses scaled time, so time must run at normal speed before
		// it starts.
		Time.timeScale = 1;
		GameMainManager.mStartScene = "Game";
		StartCoroutine(StartOnRetry());
	}
	
	IEnumerator StartOnRetry(){
		
		GameMainManager.Instance.mGameStatus = EGameStatus.End;
		GameMainManager.Instance.mMaskManager.FadeIn_1();
		yield return new WaitForSeconds(1.2f);
		Application.LoadLevel("GameMain2");
	}
	
	void OnHome(){
		
		Time.timeScale = 1;
		GameMainManager.mStartScene = "Title";
		StartCoroutine(StartOnRetry());
	}
}
