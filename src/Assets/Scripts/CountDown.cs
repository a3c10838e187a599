/*
 * Shows a 3-2-1 sprite countdown that is driven from Update. ShowCountDown resets the state and
 * sets mStatus to 1. Each second of real time then steps the sprite down until it reaches 0,
 * restores Time.timeScale to 1 and fades the object out.
 */
using UnityEngine;
using System.Collections;

public class CountDown : MonoBehaviour {
	
	/// <summary>
	/// 0 is idle, 1 is counting and 2 is finished.
	/// </summary>
	private int mStatus = 0;
	
	private int mSecond = 3;
	private float mTick = 1;
	public UISprite mSprite;
	
	public void ShowCountDown(){
		// A previous run's fade-out leaves alpha at 0, so it has to be restored here.
		mSprite.alpha = 1;
		mTick = 1;
		mSecond = 3;
		gameObject.SetActive(true);
		mSprite.spriteName = "Count_3";
		mSprite.MakePixelPerfect();
		mStatus = 1;
	}
	
	IEnumerator StartCount(){
		
		mSprite.spriteName = "Count_3";
		mSprite.MakePixelPerfect();
		ScaleSelf();
		yield return new WaitForSeconds(1);
		
		mSprite.spriteName = "Count_2";
		mSprite.MakePixelPerfect();
		ScaleSelf();
		yield return new WaitForSeconds(1);
		
		mSprite.spriteName = "Count_1";
		mSprite.MakePixelPerfect();
		ScaleSelf();
		yield return new WaitForSeconds(1);
		
		mSprite.spriteName = "Count_0";
		mSprite.MakePixelPerfect();
		
		GameMainManager.Instance.mScaleTime = 1;
	}
	
	void FadeOutSelf(){
		StartCoroutine(StartFadeOutSelf());
	}
	
	IEnumerator StartFadeOutSelf(){
		TweenAlpha.Begin(gameObject, 1, 0);
		yield return new WaitForSeconds(1);
		gameObject.SetActive(false);
	}
	
	void ScaleSelf(){
		StartCoroutine(StartScaleSelf());
	}
	
	IEnumerator StartScaleSelf(){
		// Pulses the scale up to 1.2 over 0.15 s, then back to 1 over another 0.15 s.
		TweenScale.Begin(gameObject, 0.15f, new Vector3(1.2f, 1.2f, 1.0f));
		yield return new WaitForSeconds(0.15f);
		TweenScale.Begin(gameObject, 0.15f, Vector3.one);
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(mStatus == 1){
			// RealTime.deltaTime is not scaled by Time.timeScale, so the count keeps running while
			// game time is frozen.
			mTick -= RealTime.deltaTime;
			
			if(mTick <= 0){
				mTick = 1;
				mSecond--;
				mSprite.spriteName = "Count_" + mSecond;
				mSprite.MakePixelPerfect();
				if(mSecond == 0){
					mStatus = 2;
					Time.timeScale = 1;
					FadeOutSelf();
				}
			}
		}
		
	}
}
