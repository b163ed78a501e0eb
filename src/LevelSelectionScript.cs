/*
 * Shows the level grid. Start hides one lock per unlocked level, with a default of one, and each
 * level button saves its level and then loads the Level1 scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelectionScript : MonoBehaviour {


	public GameObject[] Locks;

	public GameObject Loading;

	int totalLevelsUnlocked;

	public AudioSource buttonSound;
	// Use this for initialization
	void Start () {
		totalLevelsUnlocked = PlayerPrefs.GetInt ("UnlockedLevels", 1);
		for (int i = 0; i < PlayerPrefs.GetInt ("UnlockedLevels", 1); i++) {
			Locks [i].SetActive (false);
		}

		print ("Total Levels unlocked : " + totalLevelsUnlocked);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void BackButtonClicked(){
		buttonSound.Play ();
		SceneManager.LoadScene ("TukTukMenu");
		Loading.SetActive (true);
		
	}
	public void LevelButtonClicked(int level){
		buttonSound.Play ();
		// Buttons pass a 0-based index, so index 0 is saved as level 1.
		PlayerPrefs.SetInt ("Level", level + 1);
		Loading.SetActive (true);
		SceneManager.LoadScene ("Level1");
	}
}
