/*
 * Animates a UI head with scale and position tweens. Show pops it to 1.2 scale and settles it back
 * to full size, Hide pops it and then shrinks it to zero, and a click plays a random hurt sound
 * before running a double-hop sequence. Each action starts a coroutine that chains tweens with
 * waits sized to their durations.
 */
using UnityEngine;
using System.Collections;

public class UIHead : MonoBehaviour
{
	public AnimationCurve mHeadCurv;
	
	private string[] mSounds = new string[]{
		"Hurt_Enemy_1",
		"Hurt_Enemy_2",
		"Hurt_Enemy_3",
		"Hurt_Enemy_4",
		"PandaCry"};
	
	/// <summary>
	/// Length of each step in the click sequence. Its waits total 5 × 0.05 + 0.1 = 0.35 s before
	/// PopSelf runs.
	/// </summary>
	private float mFlipTime = 0.05f;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void Show(){
		StartCoroutine(StartShow());
	}
	
	IEnumerator StartShow(){
		// The curve set on the returned tweener shapes only this first growth step.
		TweenScale.Begin(gameObject, 0.25f, new Vector3(1.2f, 1.2f, 1.0f)).animationCurve = mHeadCurv;
		yield return new WaitForSeconds(0.25f);
		TweenScale.Begin(gameObject, 0.1f, new Vector3(1, 1, 1.0f));
	}
	
	public void Hide(){
		StartCoroutine(StartHide());
	}
	
	IEnumerator StartHide(){
		TweenScale.Begin(gameObject, 0.15f, new Vector3(1.2f, 1.2f, 1.0f)).animationCurve = mHeadCurv;
		yield return new WaitForSeconds(0.15f);
		TweenScale.Begin(gameObject, 0.2f, new Vector3(0, 0, 1.0f));
	}
	
	
	void OnClick(){
		
		// The integer overload of Random.Range excludes its upper bound, so the index runs from 0
		// to 4 and any of the five clips can play.
		OOAudioPlayer.Instance.PlaySound("Sound/" + mSounds[UnityEngine.Random.Range(0,mSounds.Length)]);
		StartCoroutine(StartEatBlock());
	}
	
	IEnumerator StartEatBlock(){
		TweenScale.Begin(gameObject, mFlipTime, new Vector3(1, 1, 1));
		yield return new WaitForSeconds(mFlipTime);
		
		TweenScale.Begin(gameObject, mFlipTime, new Vector3(1, 1, 1));
		yield return new WaitForSeconds(mFlipTime);
		
		// The starting position is captured once, so each hop returns to the same spot.
		Vector3 pos = transform.localPosition;
		
		TweenPosition.Begin(gameObject, mFlipTime, new Vector3(0, 20, 0) + pos);
		yield return new WaitForSeconds(mFlipTime);
		
		TweenPosition.Begin(gameObject, mFlipTime, pos);
		yield return new WaitForSeconds(mFlipTime);
		
		
		TweenPosition.Begin(gameObject, mFlipTime, new Vector3(0, 20, 0) + pos);
		yield return new WaitForSeconds(mFlipTime);
		
		TweenPosition.Begin(gameObject, mFlipTime, pos);
		yield return new WaitForSeconds(mFlipTime * 2);
		
		PopSelf();
	}
	
	void PopSelf(){
		StartCoroutine(StartPopSelf());
	}
	
	IEnumerator StartPopSelf(){
		// The restore tween starts after 0.15 s, while the 0.2 s horizontal squash is still
		// running.
		TweenScale.Begin(gameObject, 0.2f, new Vector3(0, 1, 1));
		yield return new WaitForSeconds(0.15f);
		TweenScale.Begin(gameObject, 0.1f, new Vector3(1,1,1));
	}
}
