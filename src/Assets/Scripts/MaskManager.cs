/*
 * Plays a mask transition. Start opens it by fading MaskDark and scaling this object to 25 over
 * one second, then hides the object. FadeIn_1 reverses this by shrinking the object to 1.4 and
 * then restoring MaskDark.
 */
using UnityEngine;
using System.Collections;

public class MaskManager : MonoBehaviour
{
	
	public GameObject MaskDark;
	public AnimationCurve mFadeOutCurv;
	
	// Use this for initialization
	void Start () {
	
		FadeOut_1();
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void FadeOut_1(){
		StartCoroutine (StartFadeOut_1());
		
	}
	
	IEnumerator StartFadeOut_1(){
		TweenAlpha.Begin(MaskDark, 0.1f, 0);
		TweenScale.Begin(gameObject, 1, new Vector3(25,25,1)).animationCurve = mFadeOutCurv;
		yield return new WaitForSeconds(1);
		gameObject.SetActive(false);
		
	}
	
	public void FadeIn_1(){
		// The object is activated first because a coroutine cannot be started on an inactive
		// object.
		gameObject.SetActive(true);
		StartCoroutine (StartFadeIn_1());
	}
	
	IEnumerator StartFadeIn_1(){
		
		TweenScale.Begin(gameObject, 1, new Vector3(1.4f,1.4f,1));
		yield return new WaitForSeconds(1);
		TweenAlpha.Begin(MaskDark, 0.1f, 1);
		yield return 0;
	}
	
}
