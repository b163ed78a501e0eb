/*
 * Holds scene references for a level menu, a six-entry price table and a bool field; its Start
 * method is empty, so nothing here acts on them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour {

	public GameObject rightButton;
	public GameObject leftButton;

	public GameObject unlockall;

	public GameObject[] Locks;
	public GameObject[] TukTukLocks;
	public GameObject TukTukSelection;

	public GameObject Loading;

	public AudioSource ButtonSound;

	public GameObject Group1;
	public GameObject Group2;
	public GameObject Group3;

	public GameObject NotEnoughCoins;
	bool isUnlockAll;
	int [] Price = {200,300,500,700,800,1000};

	public Text CoinsOnSelection ;
	// Use this for initialization
	void Start () {
	}
	
}
