using UnityEngine;

public class PessengerTrigerScript : MonoBehaviour {
    public bool isPessenger;
	// Use this for initialization
	void Start () {
        isPessenger = false;
        
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Becomes true once a "Pessenger"-tagged collider enters. Nothing here sets it back to false.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("Pessenger"))
        {
            isPessenger = true;
            Debug.Log("isPessenger"+isPessenger);
        }
    }
}
