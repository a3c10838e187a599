/*
 * Opens and closes the About Us panel by tweening title elements that other panels share. Opening
 * blurs the camera, hides the title, slides the title name and Panel_Game away, fades out the
 * title buttons, brings the head entries in one by one and fades in the bottom group. Closing
 * reverses each tween over one second, then deactivates the panel, shows the title again and
 * clears mIsOpenDialog.
 */
using UnityEngine;
using System.Collections;

public class PanelAboutUs : MonoBehaviour
{
	public GameObject Panel_Game;
	public AnimationCurve mTweenCurv;
	public GameObject Group_Bottom;
	
	public GameObject[] Head_List;
	public AnimationCurve mHeadCurv;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void OnOpenAboutUs(){
		gameObject.SetActive(true);
		GameMainManager.Instance.ShowCameraBlur(true);
		GameMainManager.Instance.ShowTitle(false);
		TweenPosition.Begin(GameMainManager.Instance.Panel_Title.Title_Name,
		                    1, new Vector3(0,-420,0)).animationCurve = mTweenCurv;
		
		TweenPosition.Begin(Panel_Game, 1, new Vector3(-600, -800, 0)).animationCurve = mTweenCurv;
		GameMainManager.Instance.Panel_Title.FadeOutBtns();
		
		ShowHead();
		
		TweenAlpha.Begin(Group_Bottom, 1, 1);
		
	}
	
	public void OnCloseAboutUs(){
		StartCoroutine(StartCloseAboutUs());
	}
	
	IEnumerator StartCloseAboutUs(){
		
		GameMainManager.Instance.Panel_Title.FadeInBtns();
		GameMainManager.Instance.ShowCameraBlur(false);
		TweenPosition.Begin(Panel_Game, 1, new Vector3(-600, -200, 0)).animationCurve = mTweenCurv;
		TweenPosition.Begin(GameMainManager.Instance.Panel_Title.Title_Name,
		                    1, new Vector3(0,180,0)).animationCurve = mTweenCurv;
		TweenAlpha.Begin(Group_Bottom, 1, 0);
		
		HideHead();
		yield return new WaitForSeconds(1);
		gameObject.SetActive(false);
		
		GameMainManager.Instance.ShowTitle(true);
		// This flag is cleared only after the one-second close has finished.
		GameMainManager.Instance.mIsOpenDialog = false;
	}
	
	
	
	public void ShowHead(){
		StartCoroutine(StartShowHead());
	}
	
	IEnumerator StartShowHead(){
		// Heads appear 0.2 s after opening and then 0.1 s apart; with three heads, they appear at
		// 0.2, 0.3 and 0.4 s.
		yield return new WaitForSeconds(0.2f);
		for(int i = 0; i < Head_List.Length; ++i){
			Head_List[i].GetComponent<UIHead>().Show();
			yield return new WaitForSeconds(0.1f);
		}
	}
	
	
	public void HideHead(){
		StartCoroutine(StartHideHead());
	}
	
	IEnumerator StartHideHead(){
		// This coroutine runs on this panel, which StartCloseAboutUs deactivates after 1 s.
		// Deactivating stops the coroutine, so only heads reached within that second get Hide.
		yield return new WaitForSeconds(0.1f);
		for(int i = 0; i < Head_List.Length; ++i){
			Head_List[i].GetComponent<UIHead>().Hide();
			yield return new WaitForSeconds(0.1f);
		}
	}
}
