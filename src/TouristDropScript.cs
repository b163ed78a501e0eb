/*
 * Handles the tourist drop-off zone. While a TukTuk stays in the trigger, a parking bar fills, and
 * leaving resets it. When the bar is full, the vehicle is stopped, the tourists move to a target,
 * the zone shuts itself off, and the level completes four seconds later.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class TouristDropScript : MonoBehaviour {

	public GameObject Parking;
	public GameObject MainCamera;
	public GameManager GameManagerHandler;
	public List<GameObject> Tourists;

	public AudioSource StopSound;

	public GameObject lookAt;
	public GameObject target;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerStay (Collider other) {
		if (other.gameObject.tag.Equals ("TukTuk")) {
			Parking.SetActive (true);
			if (Parking.GetComponent<Image> ().fillAmount == 1) {
				Parking.SetActive (false);
				DropTourists ();
			} else {
				// Image clamps the fill at 1, so after roughly one second of contact the equality
				// check above succeeds.
				Parking.GetComponent<Image> ().fillAmount += Time.deltaTime;
			}
		}
		
	}

	void OnTriggerExit(Collider other){
	
		if (other.gameObject.tag.Equals ("TukTuk")) {
			Parking.GetComponent<Image> ().fillAmount = 0;
			Parking.SetActive (false);
		}
	}

	void DropTourists()
	{

		StopSound.Play ();
		GameManagerHandler.newJeep.transform.GetChild (11).gameObject.SetActive (false);
		GameManagerHandler.newJeep.transform.GetChild (12).gameObject.SetActive (false);
		GameManagerHandler.newJeep.transform.GetChild (9).gameObject.SetActive (true);
		GameManagerHandler.RbDeactive ();
		MainCamera.SetActive (false);

		foreach(GameObject tourist in Tourists){
			tourist.SetActive(true);
			tourist.transform.LookAt(lookAt.transform.position);
			iTween.MoveTo(tourist, target.transform.position, 3.0f);
		}

		for (int i = 0; i < this.transform.childCount; i++) {

			transform.GetChild (i).gameObject.SetActive(false);
		}

		// Disabling the collider stops further trigger calls, so the drop runs once.
		this.gameObject.GetComponent<BoxCollider> ().enabled = false;
		Invoke ("GameComplete", 4);

	}

	void GameComplete() {
		
		GameManagerHandler.LevelComplete ();
		
	}
}
