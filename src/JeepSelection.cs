/*
 * Runs the jeep picker panel and the unlock-all purchase. Start shows the saved coin balance,
 * which defaults to 100, and shows the purchased badge if the unlock flag is set. Picking a jeep
 * saves its number under "Jeep" and plays a start sound. It then shows the loading screen and
 * loads the GamePlay scene. A successful unlock purchase sets the unlock flag and the seven
 * per-vehicle keys that JeepSelection3d reads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class JeepSelection : MonoBehaviour {
	public GameObject Loading;
	public GameObject LevelSelection;

	public AudioSource RingButton;
	public AudioSource JeepStartSound;
	public AudioSource TruckStartSound;

	public GameObject PurchasedImage;
	
	
	public Text Coins;
	int TotalCoins;

	// Use this for initialization
	void Start () {
				TotalCoins = PlayerPrefs.GetInt ("Coins", 100);
				Coins.text = TotalCoins.ToString ();


				if (PlayerPrefs.GetInt ("UnlockedAllJeeps", 0) == 1) {
						PurchasedImage.SetActive (true);
				}

		}

	public void JeepClicked(int SelectedJeep)
	{
		PlayerPrefs.SetInt ("Jeep", SelectedJeep);
			
		// Even numbers get the truck sound and odd ones the jeep sound, so 4 plays TruckStartSound
		// and 3 plays JeepStartSound.
		if (SelectedJeep %2 == 0) {
			TruckStartSound.Play ();
				} else {
			JeepStartSound.Play ();
				}
		// The delay lets the start sound play. Adding ShowLoading's own one-second Invoke, the
		// scene loads about 2.8 seconds after the click.
		Invoke ("ShowLoading", 1.8f);


	}
	IEnumerator SoundHandler()
	{
		
		yield return new WaitForSeconds(0.7f);
		RingButton.Play ();
		
	}

	public void BackFromJeepSel()
	{
		LevelSelection.SetActive (true);
		gameObject.SetActive (false);
	}
	
	
	public void ShowLoading() {
		Loading.SetActive (true);
		Invoke ("StartGamePlay", 1f);

	}
	
	public void StartGamePlay() {
		
		SceneManager.LoadScene ("GamePlay");
	}


	//**********************
	//In app purchase
	//***********************
	public void UnlockAllJeeps(){

		/// Unlocking All Jeeps
		PlayerPrefs.SetInt ("Ford", 1);
		PlayerPrefs.SetInt ("RangeRover", 1);
		PlayerPrefs.SetInt ("GMC1500", 1);
		PlayerPrefs.SetInt ("HummerH3", 1);
		PlayerPrefs.SetInt ("RangeRoverSport", 1);
		PlayerPrefs.SetInt ("GMC3500HD", 1);		
		PlayerPrefs.SetInt ("HummerH3V8", 1);						
	}

	public void PurchaseSuccessful(string Id){
		
		if (Id == "com.elritro.offroad.deep.drive.adventures.unlockjeeps") {
			PlayerPrefs.SetInt ("UnlockedAllJeeps", 1);
			UnlockAllJeeps ();
			PurchasedImage.SetActive(true);
		} 	
	}

	public void UnlockAllJeepsClicked(){
		RingButton.Play();
		handlerIAPItem ("com.elritro.offroad.deep.drive.adventures.unlockjeeps");
	}

	public  void handlerIAPItem (string id)
	{
		GSSInAppPurchases.PurchaseItem (id, this);
	}

	public void PurchaseFailed(string sku, string errorMessage){

	}
	
	public void PurchaseCancelled(string sku){

	}
}
