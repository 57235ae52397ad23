using UnityEngine;

/// <summary>
/// The boss's shot: falls straight toward the shaman while it advances.
/// </summary>
public class EnemyBall : MonoBehaviour {
	public bool advance = true;

	// Speed per frame, not scaled by time, as the comets move.
	private float speedY = 0.05f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (advance) {
			transform.position += new Vector3 (0, -speedY, 0);
		}
	}
}
