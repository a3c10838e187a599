/*
 * Fills the lose screen with the season food counts and an animated day and year tally derived
 * from BGControler.mAllMoveDistance. Retry and Home set the start scene, fade the mask in and then
 * load GameMain2.
 */
using UnityEngine;
using System.Collections;

public class PanelLose : MonoBehaviour
{
	
	public UILabel[] Label_Counts;
	public UILabel Label_Days;
	
	public UILabel Label_Years;
	public UITexture Texture_Years;
	
	public GameObject Group_Main;
	void UpdateUI(){
		
		// The counter tween starts 1.5 s later, so the label is reset to 0 now.
		Label_Days.text = "0";
		// Needs at least four labels, one for each season index from 0 to 3.
		for(int i = 0;i < 4;++i){
			Label_Counts[i].text = GameMainManager.Instance.GetSeasonFood(i).ToString();
		};
		
		iTween.ValueTo(gameObject, iTween.Hash("delay",1.5f, "time", 2.0f, "from", 0 , "to", BGControler.mAllMoveDistance/126.246574f ,"onupdate", "OnUpdateDays", "easytype", iTween.EaseType.linear));
	}
	
	
	void OnUpdateDays(float v){
		int i = (int)v;
		// Splits the whole-day total into years of 365 days; for example, v = 400.7 gives 1 year
		// and 35 days.
		int days = i % 365;
		int years = i / 365;
		
		Label_Days.text = days.ToString();
		Label_Years.text = years.ToString();
		// The year widgets appear only once at least one full year is reached.
		if(years >= 1){
			Texture_Years.alpha = 1;
			Label_Years.alpha = 1;
		}
		
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void OnOpenPanel(){
		UpdateUI();
		gameObject.SetActive(true);
		GameMainManager.Instance.ShowCameraBlur(true);
		TweenPosition.Begin(Group_Main, 1.5f, new Vector3(0, 0, 0));
	}
	
	public void OnClosePanel(){
		StartCoroutine(StartClosePanel());
		GameMainManager.Instance.ShowCameraBlur(false);
	}
	
	IEnumerator StartClosePanel(){
		TweenPosition.Begin(Group_Main, 0.5f, new Vector3(0, 800, 0));
		yield return new WaitForSeconds(1);
		gameObject.SetActive(false);
	}
	
	IEnumerator StartOnRetry(){
		
		GameMainManager.Instance.mGameStatus = EGameStatus.End;
		GameMainManager.Instance.mMaskManager.FadeIn_1();
		// The 1.2 s wait lets the 1 s mask fade finish before the scene loads.
		yield return new WaitForSeconds(1.2f);
		Application.LoadLevel("GameMain2");
	}
	
	void OnRetry(){
		
		Time.timeScale = 1;
		GameMainManager.mStartScene = "Game";
		StartCoroutine(StartOnRetry());
	}
	
	void OnHome(){
		
		Time.timeScale = 1;
		GameMainManager.mStartScene = "Title";
		StartCoroutine(StartOnRetry());
	}
}
