/*
 * Fails the level whenever any collider enters, with no tag check.
 */
using UnityEngine;

public class fellIntoWater : MonoBehaviour {

	public GameManager gameManager;

	void OnTriggerEnter (Collider other)
	{
		gameManager.LevelFail_Water();
	}
}
