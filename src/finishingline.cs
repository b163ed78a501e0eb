/*
 * Finishes the level. A TukTuk gets a brief slow-motion finish with flames and a finish camera,
 * while a Player-tagged object completes the level at once.
 */
using UnityEngine;
using System.Collections;

public class finishingline : MonoBehaviour {
	public GameManager gameManager;
	public GameObject Flames;
	public GameObject FinishCamera1;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.CompareTag ("TukTuk")) {
			StartCoroutine("FinishingScene");
		}



		if (other.gameObject.CompareTag ("Player")) {
						Debug.Log ("fafa");
						gameManager.LevelComplete ();
				}
	}
	IEnumerator FinishingScene()
		
		
	{
		
		gameManager.SoundEffectsForLevelComplete();
		
		Flames.SetActive (true);
		Time.timeScale = 0.1f;
		FinishCamera1.SetActive(true);
		
		
		// WaitForSeconds uses scaled time, so at a scale of 0.1 this lasts about 3.5 real seconds.
		yield return new WaitForSeconds(0.35f);
		Time.timeScale = 1.0f;
		
		
		gameManager.LevelComplete();
	}
}
