using UnityEngine;

/// <summary>
/// Removes comets that enter this 2D trigger.
/// </summary>
public class DestroyComets : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.transform.tag == "Comet") Destroy(col.gameObject);
	}
}
