/*
 * Runs the fuel shop. Three pack buttons request purchases, a successful purchase adds 2, 5 or 10
 * packs, and a rewarded video adds one. AddFuelPacks keeps the field, the label and PlayerPrefs in
 * step.
 */
using UnityEngine;
using UnityEngine.UI;

public class Store : MonoBehaviour {

	public GameObject[] Rings;
	public Text FuelPacks;
	int totalFuelPacks;
	bool isWatchVideoClicked;
	// Use this for initialization
	void Start () {
		// Subscribes so that the rewarded-video event reaches this screen; isWatchVideoClicked
		// decides whether it pays out.
		ConsoliAds.onRewardedVideoAdShownEvent += onRewardedVideoAdShownEvent;
		totalFuelPacks = PlayerPrefs.GetInt ("FuelPacks", 0);
		FuelPacks.text = totalFuelPacks.ToString ();
	}

	public void PackClicked(int SelectedPack){
		// Pack numbers other than 1, 2 or 3 request nothing.
		if (SelectedPack == 1) {
			handlerIAPItem ("com.elritro.offroad.deep.drive.adventures.fuel2");
		} else if(SelectedPack == 2) {
			handlerIAPItem ("com.elritro.offroad.deep.drive.adventures.fuel5");
		}  else if(SelectedPack == 3){
			handlerIAPItem ("com.elritro.offroad.deep.drive.adventures.fuel10");
		}
	}

	void AddFuelPacks(int packs){
		totalFuelPacks += packs;
		FuelPacks.text = totalFuelPacks.ToString ();
		PlayerPrefs.SetInt ("FuelPacks", totalFuelPacks);
	}

	public void PurchaseSuccessful(string Id){
		if (Id == "com.elritro.offroad.deep.drive.adventures.fuel2") {
			AddFuelPacks (2);
		}else if (Id == "com.elritro.offroad.deep.drive.adventures.fuel5") {
			AddFuelPacks (5);
		}else if (Id == "com.elritro.offroad.deep.drive.adventures.fuel10") {
			AddFuelPacks (10);
		}
	}


	public  void handlerIAPItem (string id)
	{
		GSSInAppPurchases.PurchaseItem (id, this);
	}

	public void watchVideoButtonClicked (){
		// The flag is set before the video is requested, so the shown event that follows can be
		// matched to this button.
		isWatchVideoClicked = true;
		ConsoliGSSUtills.showRewardedVideo ();
	}

	/// <summary>
	/// Rewards only a video this screen started, once.
	/// </summary>
	public void onRewardedVideoAdShownEvent (){
		if (isWatchVideoClicked) {
			isWatchVideoClicked = false;
			incentivizeUsers ();
		}
	}

	public void incentivizeUsers(){
		Debug.Log ("User rewarded With Fuel");
		AddFuelPacks (1);
	}

	public  void PurchaseFailed(string sku, string errorMessage){
		
	}
	
	public  void PurchaseCancelled(string sku){
		
	}
}
