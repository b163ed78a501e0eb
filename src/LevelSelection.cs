/*
 * Drives the level selection panel. Start scrolls the list toward the last chosen level, shows one
 * ring per unlocked level, and shows the purchased badge if all levels were bought. Choosing a
 * level saves it, plays its ring animation and switches to the jeep selection panel. A successful
 * unlock-all purchase raises the unlocked count to 20 and shows the rings.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour {
	public ScrollRect Slider;
	
	
	
	public GameObject JeepSelections;
	
	
	
	
	int TotalStars ;
	public GameObject[] Rings;
	
	public GameObject PurchasedImage;

	public float[] AutoScrollingArray;

	public AudioSource RingSound2;
	
	// Use this for initialization
	void Start () {
		// The scrolling waits on scaled time, so resetting the scale makes it run at normal speed
		// whatever scale an earlier scene left.
		Time.timeScale = 1.0f;
		StartCoroutine ("AutoScrolling");

		if (PlayerPrefs.GetInt ("UnlockedAllLevels", 0) == 1) {
						PurchasedImage.SetActive (true);
				}
		for(int i = 0; i < PlayerPrefs.GetInt("UnlockedLevels", 1); i++){
			Rings [i].SetActive (true);
		}
		
	}
	IEnumerator AutoScrolling(){
		int level = PlayerPrefs.GetInt ("Level", 0);

				// Moves the content left every 0.01 seconds until its x reaches the saved level's
				// target in AutoScrollingArray. Later levels use bigger steps; level 7, for
				// example, moves 20 units a step.
				while (Slider.content.anchoredPosition.x > AutoScrollingArray [level]) {
						if (level < 5) {
								Slider.content.anchoredPosition = Slider.content.anchoredPosition - new Vector2 (10, 0);
						} else if (level < 10) {
								Slider.content.anchoredPosition = Slider.content.anchoredPosition - new Vector2 (20, 0);
						} else if (level < 15) {
								Slider.content.anchoredPosition = Slider.content.anchoredPosition - new Vector2 (30, 0);
						} else if (level <= 20) {
								Slider.content.anchoredPosition = Slider.content.anchoredPosition - new Vector2 (40, 0);
						} 
						yield return new WaitForSeconds(.01f);
				}
		yield return new WaitForSeconds(.2f);
	}
	
	
	
	public void LevelButtonClicked(int SelectedLevel){
		PlayerPrefs.SetInt ("Level", SelectedLevel);
		// SelectedLevel is 1-based, so level 1 animates Rings[0].
		Rings [SelectedLevel - 1].GetComponent<Animation>().Play();

		RingSound2.Play ();
		JeepSelections.SetActive (true);
		gameObject.SetActive (false);

	}


	void UnlockAllLevels(){
			PlayerPrefs.SetInt("UnlockedLevels", 20);
		for(int i = 0; i < PlayerPrefs.GetInt("UnlockedLevels", 1); i++){
			Rings [i].SetActive (true);

		}
		PurchasedImage.SetActive (true);
	}	


	public void PurchaseSuccessful(string Id){

			if (Id == "com.elritro.offroad.deep.drive.adventures.unlocklevels") {
			PlayerPrefs.SetInt ("UnlockedAllLevels", 1);
			UnlockAllLevels ();
				}
	}
	
	public void UnlockAllLevelsClicked(){
		RingSound2.Play ();
		handlerIAPItem ("com.elritro.offroad.deep.drive.adventures.unlocklevels");
	}

	public void handlerIAPItem(string id){
		GSSInAppPurchases.PurchaseItem (id, this);
	}

	public  void PurchaseFailed(string sku, string errorMessage){
		
	}
	
	public  void PurchaseCancelled(string sku){
		
	}
	
}
