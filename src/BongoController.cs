/*
 * Turns a touch on this drum into one input of the comet's colour combination and grows every ball
 * of its colour. Progress lives in CometMovement's static fields, so all drums share one sequence
 * and one failure flag.
 */
using UnityEngine;

//                                 0      1     2
public enum BongoColor {Red=0, Blue=1, Yellow=2};

public class BongoController : MonoBehaviour {

	public BongoColor color;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.touchCount > 0) {
			Touch touch = Input.GetTouch(0);
			if (touch.phase == TouchPhase.Began) {
				Debug.Log("entra 1");
				Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
				RaycastHit hit;
				if (Physics.Raycast (ray, out hit, 100)) {
					Debug.Log("entra 2 "+ hit.transform.name);
					// Matches by object name, so drums with the same name would all respond.
					if( hit.transform.name == this.name ){
						Debug.Log("entra 3 "+ hit.transform.name);
						// Passes the enum value plus one, because pattern entries run from 1 to 3.
						if(color == BongoColor.Red) {GenerateCombination(1); IncreaseBalls("red");}
						if(color == BongoColor.Blue){ GenerateCombination(2);  IncreaseBalls("blue");}
						if(color == BongoColor.Yellow){GenerateCombination(3);  IncreaseBalls("yellow");}
					}
				}
				
			}
		} 
	}

	public void GenerateCombination(int value){
		if (CometMovement.correct) {
			if(!CometMovement.Verify(value) ){
				CometMovement.correct = false;
			}else{
				// With pattern {2,1,2}, the taps blue, red, blue bring indexPatron to 3 and count
				// as success.
				if(CometMovement.VerifySuccess()){
					if(GameObject.FindGameObjectWithTag("Comet")){
						GameObject comet = GameObject.FindGameObjectWithTag("Comet");
						comet.GetComponent<CometMovement>().CreateMovilEnergyBall();
						Destroy(comet.gameObject);
					}
				}
			}
		}else{
			// After a miss, taps only log until CometMovement.Initialize resets correct.
			Debug.Log("fallo");
		}
	}

	private void IncreaseBalls(string tagBall){
		Debug.Log(tagBall);
		foreach (GameObject bola in GameObject.FindGameObjectsWithTag(tagBall)) {
			bola.GetComponent<BallEnergy>().growObject();
		}

	}

}
