/*
 * Grows the aura one step whenever a red, blue or yellow ball enters this trigger, and freezes or
 * resumes the boss animator on the pause and reload broadcasts.
 */
using UnityEngine;

public class BossDamage : MonoBehaviour {

	public GameObject aura ;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col){

		if (col.transform.tag.Equals("red") || col.transform.tag.Equals("blue") || col.transform.tag.Equals("yellow")) {
			aura.GetComponent<AuraController> ().IncreaseSize();
		}
		
	}
	void OnPauseGame(){
		GetComponent<Animator>().enabled = false;
	}
	
	void OnReloadGame(){
		GetComponent<Animator>().enabled = true;
	}

}
