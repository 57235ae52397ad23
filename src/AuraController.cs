/*
 * Eases the object's vertical scale toward a target height, ScaleMax. IncreaseSize and ReduceSize
 * are bound to A and S and are called by other scripts; each moves that target by ScaleModifier
 * and restarts the timer and distance that Update blends with.
 */
using UnityEngine;

public class AuraController : MonoBehaviour {

	private Vector3 ScaleTmp;
	private float ScaleMax = 1.0f; 
	private float ScaleModifier = 0.1f; 

	// tiempo y distancia 
	private float startTime;
	private float journeyLength;
	
	private float speed = 1.0f;
	
	// Use this for initialization
	void Start () {
		ScaleMax = gameObject.transform.localScale.y;
		ScaleTmp = new Vector3(gameObject.transform.localScale.x,ScaleMax,gameObject.transform.localScale.z);
		startTime = Time.time;
		journeyLength = Vector3.Distance(gameObject.transform.localScale, ScaleTmp);

	}
	
	// Update is called once per frame
	void Update () {
		
		// Start sets the target to the current scale, so nothing moves until a size call. Lerp
		// clamps its fraction at 1, so y lands exactly on ScaleMax and the blending stops.
		if(gameObject.transform.localScale.y != ScaleMax){
			
			// Distance moved = time * speed.
			float distCovered = (Time.time - startTime) * speed;
			// Fraction of journey completed = current distance divided by total distance.
			float fracJourney = distCovered / journeyLength;

			// Blends from the current scale rather than the start, so the motion eases out; a 0.1
			// step at speed 1 finishes in 0.1 s.
			gameObject.transform.localScale = Vector3.Lerp(gameObject.transform.localScale, ScaleTmp, fracJourney);
		} 


		if (Input.GetKeyDown (KeyCode.A )) {
			IncreaseSize();
		}
		if (Input.GetKeyDown (KeyCode.S )) {
			ReduceSize();
		}
	}
	
	public void IncreaseSize(){
		ScaleMax += ScaleModifier;
		ScaleTmp = new Vector3(gameObject.transform.localScale.x,ScaleMax,gameObject.transform.localScale.z);
		startTime = Time.time;
		journeyLength = Vector3.Distance(gameObject.transform.localScale, ScaleTmp);
	}

	public void ReduceSize(){
		ScaleMax -= ScaleModifier;
		ScaleTmp = new Vector3(gameObject.transform.localScale.x,ScaleMax,gameObject.transform.localScale.z);
		startTime = Time.time;
		journeyLength = Vector3.Distance(gameObject.transform.localScale, ScaleTmp);
	}
}
