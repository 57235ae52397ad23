using UnityEngine;

/// <summary>
/// Loses 5 health for each trigger contact with a BallEnergy-tagged collider.
/// </summary>
public class Enemy : MonoBehaviour {
	public int health=100;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider c){
		if (c.tag.Equals("BallEnergy")) {
			health -= 5;
		}
	}
}
