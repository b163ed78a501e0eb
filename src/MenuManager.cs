/*
 * Runs the main menu. It activates the menu environment on Awake, shows a banner on Start, and
 * switches between the main, settings and about panels.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuManager : MonoBehaviour {

	public AudioSource ButtonClickSound;
	public GameObject Settings;
	public GameObject MainMenu;
	public GameObject AboutUs;

	public GameObject main_env;
	// Use this for initialization
	void Awake () {
		main_env.SetActive (true);
	}

	void Start(){
		ConsoliGSSUtills.showBanner();

	}
	void Update(){
		if (Input.GetKeyDown (KeyCode.Escape)) {
			// Escape calls the exit ad and ad 0 only while the MainMenu object is active.
			if(MainMenu.activeSelf){
				ConsoliGSSUtills.showExitAd();
				ConsoliGSSUtills.showAd(0);
			}
		}
	}


	public void BackClicked(){
		ButtonClickSound.Play ();
		Settings.SetActive (false);
		AboutUs.SetActive (false);
		MainMenu.SetActive (true);

	}
	public void SettingsClicked(){
		ButtonClickSound.Play ();
		Settings.SetActive (true);
	}
	public void AboutUsClicked(){
		ButtonClickSound.Play ();
		AboutUs.SetActive (true);
	}
	public void LevelSelectionClicked(){
				// Ad 5 is requested before the TaxiSelection scene loads.
				ConsoliGSSUtills.showAd(5);
				ButtonClickSound.Play ();
				SceneManager.LoadScene ("TaxiSelection");
		
	}


}
