using UnityEngine;

public class Autodestruir : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Public so other objects or animation events can remove this object on demand.
	/// </summary>
	public void destruir(){
		Destroy(gameObject);
	}
}
