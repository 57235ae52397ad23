/*
 * While the game is active, ends the round based on the aura sprite's height; otherwise it puts
 * the aura back to its starting scale. Each enemy attack that touches the shaman shrinks the aura
 * one step and is destroyed.
 */
using UnityEngine;

public class ChamanController : MonoBehaviour {
	public GameObject aura;
	public GameObject gameController;

	private Vector3 auraScaleIni;

	// Use this for initialization
	void Start () {
		auraScaleIni = aura.transform.localScale;
		Debug.Log ("Scale: "+ aura.GetComponent<SpriteRenderer> ().bounds.size.y);

	}
	
	// Update is called once per frame
	void Update () {
		if (gameController.GetComponent<GameController> ().juegoActivo) {
			Debug.Log("auraaa "+ aura.GetComponent<SpriteRenderer>().bounds.size.y);
			float ySizeOfMask = aura.GetComponent<SpriteRenderer> ().bounds.size.y;
			// bounds.size is measured in world units. gameOver clears juegoActivo at once, so each
			// threshold triggers a single call.
			if (ySizeOfMask < 0.5f) {
			gameController.GetComponent<GameController> ().gameOver (0);
			}
			if (ySizeOfMask > 9.8) {
				gameController.GetComponent<GameController> ().gameOver (1);
			}
		} else {
			aura.transform.localScale = auraScaleIni;
		}
	}

	void OnTriggerEnter(Collider col){
		if (col.transform.tag.Equals("EnemyAttack")) {
			aura.GetComponent<AuraController>().ReduceSize();
			Destroy(col.transform.gameObject);
		}
	
	}

	void OnPauseGame(){
	
	}

	void OnReloadGame(){
		Debug.Log("*********************************************");
	}
}
