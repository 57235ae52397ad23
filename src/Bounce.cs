using UnityEngine;

/// <summary>
/// Reflects horizontal velocity whenever the object is outside the screen width.
/// </summary>
public class Bounce : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		Vector3 screenPos  = Camera.main.WorldToScreenPoint(transform.position);
		// The check repeats every frame while off screen, so the velocity may flip back and forth
		// until the object returns.
		if (screenPos.x > Screen.width || screenPos.x < 0) {
			Vector3 velocity = GetComponent<Rigidbody>().velocity;
			velocity.x = -velocity.x;
			GetComponent<Rigidbody>().velocity = velocity;
		}

	}


}
