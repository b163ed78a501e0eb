using UnityEngine;

public class RotateCar : MonoBehaviour
{

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
// Turns 5 degrees per second about Y, independent of frame rate.
transform.Rotate(new Vector3( 0, 5 * Time.deltaTime, 0));
	}
}
