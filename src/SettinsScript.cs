/*
 * Opens the game's store listing through Application.OpenURL when the rate button is pressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SettinsScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	public void RateUsClicked(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.elritro.offroad.deep.drive.adventures&hl=en");
		
	}
}
