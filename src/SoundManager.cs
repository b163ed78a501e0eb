/*
 * Applies and toggles the Music and SFX settings by activating or deactivating their objects, and
 * SFX also controls CarSounds. Both default to on, and each toggle saves the new state as 1 or 0.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	public GameObject SFX;
	public GameObject Music;

	public GameObject CarSounds;

	// Use this for initialization
	void Start () {
		// A saved value other than 0 or 1 leaves the objects as they were placed in the scene.
		if(PlayerPrefs.GetInt ("Music",1) == 0){
			Music.SetActive(false);
		}
		else if(PlayerPrefs.GetInt ("Music",1) == 1){
			Music.SetActive(true);
		}

		if(PlayerPrefs.GetInt ("SFX",1) == 0){
			SFX.SetActive(false);
			CarSounds.SetActive(false);
		}
		else if(PlayerPrefs.GetInt ("SFX",1) == 1){
			SFX.SetActive(true);
			CarSounds.SetActive(true);
		}
	}

	public void MusicClicked(){
		if (Music.activeSelf == true) {
			Music.SetActive (false);
		} else if (Music.activeSelf == false) {
			Music.SetActive (true);
		}
		PlayerPrefs.SetInt ("Music", Music.activeSelf ? 1 : 0);
	}
	public void SFXClicked(){

		if(SFX.activeSelf == true){
			SFX.SetActive(false);
			CarSounds.SetActive(false);
		}
		else if(SFX.activeSelf == false)
		{
			SFX.SetActive(true);
			CarSounds.SetActive(true);
		}
		PlayerPrefs.SetInt ("SFX", SFX.activeSelf ? 1 : 0);
	}
}
