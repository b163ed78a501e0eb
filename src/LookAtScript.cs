using UnityEngine;

public class LookAtScript : MonoBehaviour {

	Transform lookAt;
	public GameManager GameManagerHandler;
	public PicUpScript2 PicUpScript2Handler;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		if(PicUpScript2Handler.isMove ==true){
			// Re-aimed every frame while isMove is true. It depends on the jeep's child at index 8
			// staying in that position.
			lookAt = GameManagerHandler.newJeep.transform.GetChild (8).gameObject.transform;
			transform.LookAt (lookAt);
		}
	}

	
}
