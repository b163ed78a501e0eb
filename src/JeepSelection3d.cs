/*
 * Runs the 3D vehicle showroom, where the player steps through eight vehicles, buys locked ones
 * with coins and picks one to drive. CurrentJeep is a 1-based number into Jeeps. Each change to it
 * is followed by CheckLocks, which sets the price, stat bars and lock state, and by
 * ArrowButtonsCheck, which hides the arrow at either end. A step is a coroutine that lowers the
 * platform, swaps the active model and raises it again. Purchases save both the reduced balance
 * and a per-vehicle key in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class JeepSelection3d : MonoBehaviour {

	public AudioSource Open;
	public AudioSource Close;

	GameObject Jeep;
	int CurrentJeep ;
	public GameObject[] Jeeps;
	public Animation RollingAnim;

	public GameObject PreviousButton;
	public GameObject NextButton;
	public GameObject UI;

	public GameObject LockImage;
	public GameObject SelectButton;
	public GameObject BuyButton;

	public AudioSource JeepStartSound;
	public AudioSource TruckStartSound;

	public GameObject NotEnoughCoins;
	int TotalCoins;
	public Text Price;
	public Text Coins;

	public Image Acceleration;
	public Image Brakes;
	public Image Suspension;
	public Image FuelCapacity;

	public GameObject Loading;

	// Use this for initialization
	void Start () {

		// Once the first level has been played and entry 2 is still unowned, the showroom opens on
		// entry 2 instead of the saved choice.
		if (PlayerPrefs.GetInt ("FirstLevelPlayed", 0) == 1 && PlayerPrefs.GetInt ("Ford", 0) == 0) {
						PlayerPrefs.SetInt ("Jeep", 2);
				}

		TotalCoins = PlayerPrefs.GetInt ("Coins", 100);
		Coins.text = TotalCoins.ToString ();

		CurrentJeep = PlayerPrefs.GetInt ("Jeep", 1);
		// Entries are numbered from 1, so the default of 1 activates Jeeps[0].
		Jeeps[CurrentJeep-1].SetActive (true);

		ArrowButtonsCheck ();

		CheckLocks ();
	}


	public void nextJeepClicked(){
		// Hiding the UI for the whole four-second step keeps the arrows from being pressed again
		// while the coroutine runs.
		UI.SetActive (false);
		StartCoroutine ("NextJeep");
	}

	void UnLocked()
	{
		LockImage.SetActive (false);
		BuyButton.SetActive (false);
		SelectButton.SetActive (true);
	}

	/// <summary>
	/// Each value is an Image fill amount from 0 to 1, so 0.5 draws a half-full bar.
	/// </summary>
	void LoadStats(float  accelaration, float brakes, float suspension, float fuelCapacity)
	{
		Acceleration.fillAmount = accelaration;
		Brakes.fillAmount = brakes;
		Suspension.fillAmount = suspension;
		FuelCapacity.fillAmount = fuelCapacity;

	}
	void CheckLocks()
	{
		// Every entry starts locked, and the branch below unlocks it only if its PlayerPrefs key
		// is 1. Entry 1 is always unlocked and sets no price, since its buy button is hidden.
		LockImage.SetActive (true);
		BuyButton.SetActive (true);
		SelectButton.SetActive (false);

		if (CurrentJeep == 1) {
						UnLocked ();

			LoadStats (0.3f, 0.2f, 0.5f, 0.41f);
				} else if (CurrentJeep == 2) {
						Price.text = "300";
			LoadStats(0.4f, 0.5f, 0.45f, 0.5f);
			if (PlayerPrefs.GetInt ("Ford", 0) == 1) {
								UnLocked ();
						}
				} else if (CurrentJeep == 3) {
						Price.text = "500";
			LoadStats(0.6f, 0.3f, 0.5f, 0.58f);
			if (PlayerPrefs.GetInt ("RangeRover", 0) == 1) {
								UnLocked ();
						}
				} else if (CurrentJeep == 4) {
						Price.text = "700";
			LoadStats(0.5f, 0.6f, 0.65f, 0.66f);
			if (PlayerPrefs.GetInt ("GMC1500", 0) == 1) {
								UnLocked ();
						}
				} else if (CurrentJeep == 5) {
						Price.text = "900";
			LoadStats(0.65f, 0.7f, 0.5f, 0.74f);
			if (PlayerPrefs.GetInt ("HummerH3", 0) == 1) {
								UnLocked ();
						}
				} else if (CurrentJeep == 6) {
						Price.text = "1200";
			LoadStats(0.75f, 0.9f, 0.75f, 0.82f);
			if (PlayerPrefs.GetInt ("HummerH3V8", 0) == 1) {
								UnLocked ();
						}
				} else if (CurrentJeep == 7) {
						Price.text = "1500";
			LoadStats(0.9f, 0.8f, 0.85f, 0.9f);
			if (PlayerPrefs.GetInt ("RangeRoverSport", 0) == 1) {
								UnLocked ();
						}
				} else if (CurrentJeep == 8) {
						Price.text = "2000";
			LoadStats(1.0f, 0.9f, 0.95f, 1.0f);
			if (PlayerPrefs.GetInt ("GMC3500HD", 0) == 1) {
								UnLocked ();
						}
				}

	}

	IEnumerator NextJeep(){
		GoDown ();
		// The model swap waits until the MovingDown clip has had two seconds to play.
		yield return new WaitForSeconds(2);

		Jeeps[CurrentJeep-1].SetActive (false);
		CurrentJeep ++;
		Jeeps[CurrentJeep-1].SetActive (true);
		GoUp ();

		CheckLocks ();
		// The UI returns only after the raising clip has had two seconds, so a full step takes
		// about four seconds.
		yield return new WaitForSeconds(2);
		UI.SetActive (true);
		ArrowButtonsCheck ();

	}
	public void PreviousJeepClicked(){
		UI.SetActive (false);
		StartCoroutine ("PreviousJeep");
	}
	void ArrowButtonsCheck()
	{
		// Entry 1 has no previous arrow and entry 8 has no next arrow, which keeps CurrentJeep
		// within 1 to 8 while stepping.
		if (CurrentJeep == 1) {
						PreviousButton.SetActive (false);
						NextButton.SetActive (true);
				} else if (CurrentJeep == 8) {
						PreviousButton.SetActive (true);
						NextButton.SetActive (false);
				} else {
						NextButton.SetActive (true);
						PreviousButton.SetActive (true);
				}
	}
	IEnumerator PreviousJeep(){
		GoDown ();
		yield return new WaitForSeconds(2);
		Jeeps[CurrentJeep-1].SetActive (false);
		CurrentJeep --;
		Jeeps[CurrentJeep-1].SetActive (true);
		GoUp ();

		CheckLocks ();

		yield return new WaitForSeconds(2);
		UI.SetActive (true);
		ArrowButtonsCheck ();
}

	/// <summary>
	/// GoDown and GoUp wrap each model swap: the platform first moves down with RollingAnim
	/// stopped, then moves up with it playing again.
	/// </summary>
	void GoDown(){
		Open.Play ();
		gameObject.GetComponent<Animation> ().Play ("MovingDown");
		RollingAnim.Stop ();
	}
	void GoUp(){
		Close.Play ();
		gameObject.GetComponent<Animation> ().Play ("MovingUp");
		RollingAnim.Play ();
	}


	public void JeepSelected()
	{
		// Only the shown entry is saved, and CheckLocks shows the select button only for unlocked
		// entries.
		PlayerPrefs.SetInt ("Jeep", CurrentJeep);
		ShowLoading ();

	}

	public void ShowLoading() {
		Loading.SetActive (true);
		Invoke ("StartGamePlay", 1f);
	}
	
	
	public void StartGamePlay() {
		
		SceneManager.LoadScene ("GamePlay");
	}


	IEnumerator NotEnoughCoinsDialogue()
	{
		NotEnoughCoins.SetActive (true);
		yield return new WaitForSeconds(1.5f);
		NotEnoughCoins.SetActive (false);
	}
	public void Ford()
	{
		// Every purchase method follows this pattern. With enough coins it saves the owned key and
		// the reduced balance, updates the text and unlocks the entry; for example, 450 coins buys
		// this 300 item and leaves 150.
		if (TotalCoins >= 300) {
			PlayerPrefs.SetInt ("Ford", 1);
			TotalCoins -= 300;
			PlayerPrefs.SetInt ("Coins", TotalCoins);
			Coins.text = TotalCoins.ToString();
			UnLocked ();
				TruckStartSound.Play ();
		} else {
			// Stopping first restarts the 1.5-second timer, so a repeated tap keeps the message up
			// for a full 1.5 seconds.
			StopCoroutine ("NotEnoughCoinsDialogue");
			StartCoroutine("NotEnoughCoinsDialogue");
				}

	}

	public void RangeRover()
	{
				if (TotalCoins >= 500) {
			PlayerPrefs.SetInt ("RangeRover", 1);
						TotalCoins -= 500;
			PlayerPrefs.SetInt ("Coins", TotalCoins);
			Coins.text = TotalCoins.ToString ();
						UnLocked ();
							JeepStartSound.Play ();
				} else {
						StopCoroutine ("NotEnoughCoinsDialogue");
						StartCoroutine ("NotEnoughCoinsDialogue");
				}
	}

	public void GMC1500()
	{
				if (TotalCoins >= 700) {
			PlayerPrefs.SetInt ("GMC1500", 1);
						TotalCoins -= 700;
			PlayerPrefs.SetInt ("Coins", TotalCoins);
			Coins.text = TotalCoins.ToString ();
						UnLocked ();
						TruckStartSound.Play ();
				} else {
						StopCoroutine ("NotEnoughCoinsDialogue");
						StartCoroutine ("NotEnoughCoinsDialogue");
				}
	}

	public void HummerH3()
	{
		if (TotalCoins >= 900) {
			PlayerPrefs.SetInt ("HummerH3", 1);
			TotalCoins -= 900;
			PlayerPrefs.SetInt ("Coins", TotalCoins);
			Coins.text = TotalCoins.ToString();
			UnLocked ();
			JeepStartSound.Play ();
		} else {
			StopCoroutine("NotEnoughCoinsDialogue");
			StartCoroutine("NotEnoughCoinsDialogue");
		}

	}
	public void RangeRoverSport()
	{
		if (TotalCoins >= 1500) {
			PlayerPrefs.SetInt ("RangeRoverSport", 1);
			TotalCoins -= 1500;
			PlayerPrefs.SetInt ("Coins", TotalCoins);
			Coins.text = TotalCoins.ToString();
			UnLocked ();
			JeepStartSound.Play ();
		} else {
			StopCoroutine("NotEnoughCoinsDialogue");
			StartCoroutine("NotEnoughCoinsDialogue");
		}

	}
	public void GMC3500HD()
	{
		if (TotalCoins >= 2000) {
			PlayerPrefs.SetInt ("GMC3500HD", 1);
			TotalCoins -= 2000;
			PlayerPrefs.SetInt ("Coins", TotalCoins);
			Coins.text = TotalCoins.ToString();
			UnLocked ();
			TruckStartSound.Play ();
		} else {
			StopCoroutine("NotEnoughCoinsDialogue");
			StartCoroutine("NotEnoughCoinsDialogue");
		}
	}

	public void HummerH3V8()
	{
		if (TotalCoins >= 1200) {
			PlayerPrefs.SetInt ("HummerH3V8", 1);
			TotalCoins -= 1200;
			PlayerPrefs.SetInt ("Coins", TotalCoins);
			Coins.text = TotalCoins.ToString();
			UnLocked ();
			JeepStartSound.Play ();
		} else {
			StopCoroutine("NotEnoughCoinsDialogue");
			StartCoroutine("NotEnoughCoinsDialogue");
		}
		
	}

	public void BuyClicked()
	{
		// Maps the shown entry to its purchase method in the same order as CheckLocks, so entry 6
		// uses the HummerH3V8 key at 1200 and entry 7 uses RangeRoverSport at 1500. Entry 1 has no
		// purchase.
		if (CurrentJeep == 2) {
						Ford ();
				} else if (CurrentJeep == 3) {
						RangeRover ();
				} else if (CurrentJeep == 4) {
						GMC1500 ();
				} else if (CurrentJeep == 5) {
						HummerH3 ();
				} else if (CurrentJeep == 6) {
						HummerH3V8 ();
				} else if (CurrentJeep == 7) {
						RangeRoverSport ();
				} else if (CurrentJeep == 8) {
						GMC3500HD ();
				}
	}
}
