using UnityEngine;

public class CometManager : MonoBehaviour {
	public GameObject comet;
	public Transform positionLeft;
	public Transform positionRight;

	// Use this for initialization
	void Start () {
		StartCreation ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void StartCreation(){
		// The first comet appears after 3 seconds, then one every 40 seconds.
		InvokeRepeating ("CreateComet", 3, 40);
	}

	void CreateComet(){
		Instantiate (comet, positionRight.position, Quaternion.identity);
		// Static direction, so every comet moves left from the right spawn point.
		CometMovement.direction = false;
	}
}
