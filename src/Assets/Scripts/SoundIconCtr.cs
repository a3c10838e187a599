/*
 * One script serves both audio buttons. It picks music when the object is named Btn_Music and
 * sound otherwise, and a click toggles that volume and refreshes the icon.
 */
using UnityEngine;

public class SoundIconCtr : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
		UpdateUI();
	}
	
	
	void UpdateUI(){
		if(gameObject.name == "Btn_Music"){
			if(OOAudioPlayer.Instance.MusicVolume == 1){
				GetComponent<UISprite>().spriteName = "Music_On";
			}else{
				GetComponent<UISprite>().spriteName = "Music_Off";
			}
		}else{
			if(OOAudioPlayer.Instance.SoundVolume == 1){
				GetComponent<UISprite>().spriteName = "Sound_On";
			}else{
				GetComponent<UISprite>().spriteName = "Sound_Off";
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnClick(){
		
		
		if(gameObject.name == "Btn_Music"){
			// Any volume other than 1 counts as off and becomes 1 on click; for example, a volume
			// of 0.5 shows Off, and a click sets it to 1.
			OOAudioPlayer.Instance.MusicVolume = OOAudioPlayer.Instance.MusicVolume == 1 ? 0:1;
		}else{
			OOAudioPlayer.Instance.SoundVolume = OOAudioPlayer.Instance.SoundVolume == 1 ? 0:1;
		}
		
		UpdateUI();
	}
}
