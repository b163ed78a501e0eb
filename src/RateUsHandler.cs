/*
 * Manages the rate prompt. Start hides the button once the player has chosen Never, and otherwise
 * opens the dialogue on levels divisible by 3; the buttons then open the store page or close the
 * dialogue.
 */
using UnityEngine;

public class RateUsHandler : MonoBehaviour {
	public GameObject RateUsButton;
	public GameObject RateUsDialogue;

	public AudioSource ButtonClick;
	// Use this for initialization
	void Start () {

		if(PlayerPrefs.GetInt("RateUs",0) == 1){
			RateUsButton.SetActive(false);
		}
		else if(PlayerPrefs.GetInt("RateUs",0) == 0 && PlayerPrefs.GetInt("Level",1) %3 == 0){
			RateUsDialogue.SetActive(true);
		}

	}
	
	public void RateUsClicked(){
		ButtonClick.Play ();
		if (RateUsDialogue.activeSelf) {
						RateUsDialogue.SetActive (false);
				}
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.elritro.citycoachbusdriver");
	}

	public void NotNowClicked(){
		ButtonClick.Play ();
		RateUsDialogue.SetActive (false);
	}

	public void NeverClicked(){
		ButtonClick.Play ();
		RateUsDialogue.SetActive (false);
		PlayerPrefs.SetInt("RateUs",1);
	}
}
