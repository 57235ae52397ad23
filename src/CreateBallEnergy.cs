/*
 * Every 0.1 s, spawns a random one of the first three ball prefabs while fewer than four red, blue
 * and yellow balls exist. It places the ball in a band near the bottom of the view whose height
 * depends on the aura's height. Pause stops spawning and growth; reload restarts spawning and
 * clears every ball.
 */
using UnityEngine;
using System.Collections;

public class CreateBallEnergy : MonoBehaviour {

	public GameObject[] ballEnergy;
	public GameObject[] listPoints;

	GameObject aura;

	// Use this for initialization
	void Start () {
		InvokeRepeating("createBall", 0f, 0.1f);
		aura = GameObject.Find ("Aura");
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnPauseGame(){
		CancelInvoke ("createBall");
		ArrayList balls = new ArrayList();

		balls.AddRange(GameObject.FindGameObjectsWithTag ("red"));
		balls.AddRange(GameObject.FindGameObjectsWithTag ("blue"));
		balls.AddRange(GameObject.FindGameObjectsWithTag ("yellow"));

		foreach (GameObject obj in balls) {
			obj.GetComponent<BallEnergy>().grow = false;
		}
	}

	void OnReloadGame(){
		InvokeRepeating("createBall", 0f, 0.1f);
		ArrayList balls = new ArrayList();
		balls.AddRange(GameObject.FindGameObjectsWithTag ("red"));
		balls.AddRange(GameObject.FindGameObjectsWithTag ("blue"));
		balls.AddRange(GameObject.FindGameObjectsWithTag ("yellow"));
		
		foreach (GameObject obj in balls) {
			Destroy(obj);
		}
	}


	public void createBall(){
			GameObject[] objectsRed = GameObject.FindGameObjectsWithTag ("red");
			GameObject[] objectsBlue = GameObject.FindGameObjectsWithTag ("blue");
			GameObject[] objectsYellow = GameObject.FindGameObjectsWithTag ("yellow");
			if (objectsRed.Length + objectsBlue.Length + objectsYellow.Length < 4) {
				
				
				Vector2 v1 =  (Vector2) Camera.main.ViewportToWorldPoint(new Vector2(0f,0.5f));
				Vector2 v2 =  (Vector2) Camera.main.ViewportToWorldPoint(new Vector2(0f,0f));
				Vector2 v3 =  (Vector2) Camera.main.ViewportToWorldPoint(new Vector2(1f,0.5f));
				
				Rect rectScreen = new Rect();
				rectScreen.xMin = v1.x;
				rectScreen.yMin = v2.y;
				rectScreen.xMax = v3.x;
				rectScreen.yMax = v1.y;
				
				float scaleMask = aura.GetComponent<SpriteRenderer>().bounds.size.y;
				// xMax is trimmed using the already moved xMin, so a view from 0 to 10 gives 2 to
				// 8.4 rather than 2 to 8.
				rectScreen.xMin = rectScreen.xMin + (rectScreen.xMax-rectScreen.xMin)*.2f;
				rectScreen.xMax = rectScreen.xMax - (rectScreen.xMax-rectScreen.xMin)*.2f;
				rectScreen.yMin = rectScreen.yMin + 3;
				// Since yMin already includes the added 3, yMax comes out as bottom plus aura
				// height: a bottom of -5 and a height of 4 give a band from -2 to -1.
				rectScreen.yMax = rectScreen.yMin + scaleMask - 3;
				
				if (rectScreen.yMax < rectScreen.yMin) {
					// An aura shorter than 3 units collapses the band to a single height.
					rectScreen.yMax = rectScreen.yMin;
				}
				
				if (scaleMask >= 5) {
					// From an aura height of 5 upward, the top becomes the fixed world y 0.18.
					rectScreen.yMax = 0.18f;
				}
				Vector3 randomVec;
				
				randomVec =  new Vector3(Random.Range(rectScreen.xMin,rectScreen.xMax),Random.Range(rectScreen.yMin, rectScreen.yMax),transform.position.z);
				// The integer overload excludes 3, so indices run from 0 to 2.
				int rand =  Random.Range (0, 3);
				
				Instantiate (ballEnergy [rand], randomVec, transform.rotation);
			}
	}
}
