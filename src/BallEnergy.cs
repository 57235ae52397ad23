/*
 * Grows an energy ball's second child each frame until it reaches a fixed size, then plays an
 * animation, speeds it up fourfold 3.5 s later and destroys the ball 1.5 s after that. Once
 * thrown, the ball blows up enemy attacks it touches.
 */
using UnityEngine;

public class BallEnergy : MonoBehaviour {
	public bool grow ;
	private Quaternion rotation; 
	private float scaleMaskMax;
	private Animator animator;
	private int animation_state;
	public  bool enableTrigger; 
	public GameObject efect_explode;

	// Use this for initialization
	void Start () {
		grow = true;
		enableTrigger = false;
		rotation = transform.rotation;
		scaleMaskMax = 1.902055f;
		animator = GetComponent<Animator>(); 
		animation_state = 1;
	}
	
	// Update is called once per frame
	void Update () {
		if (grow) {
			// Grows 0.4 units per second on each axis, whatever the frame rate.
			transform.GetChild(1).transform.localScale += new Vector3 (0.4f, 0.4f, 0.4f) * Time.deltaTime;
			if(validSizeMax()){
				grow = false;
				animation_state = 2;
			}
		}
		Vector3 screenPos  = Camera.main.WorldToScreenPoint(transform.position);
		if (screenPos.y < -2 || screenPos.y > Screen.height + 2) {
			Destroy(gameObject);
		}
		// Restores the spawn rotation each frame, so physics never leaves the ball turned.
		transform.rotation = rotation;

		if (animation_state == 2) {
			animator.SetInteger("anim", 1);
			Invoke("changeVelocityAnim", 3.5f);
			// Moving past state 2 schedules the timed steps only once.
			animation_state = 3;
		} 
	}

	void OnTriggerEnter(Collider c){
		// DragPower sets enableTrigger when it selects the ball, so a resting ball ignores
		// attacks.
		if (enableTrigger && c.tag.Equals("EnemyAttack")) {
			Instantiate(efect_explode,transform.position,  transform.rotation);
			Destroy(c.gameObject);
			Destroy(gameObject);			
		}
	}

	public void growObject(){
		if (!validSizeMax ()) {
			transform.GetChild(1).transform.localScale += new Vector3 (0.4f, 0.4f, 0.4f) * Time.deltaTime;
		} 
	}

	bool validSizeMax(){
		return transform.GetChild(1).transform.localScale.x >= scaleMaskMax;
	}

	void changeVelocityAnim(){
		animator.speed = animator.speed*4;
		Invoke("destroy", 1.5f);
	}

	void destroy(){
		Destroy (gameObject);
	}


}
