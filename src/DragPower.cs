/*
 * Lets the player flick resting energy balls with the mouse. Update calls only handleForce, which
 * selects a ball on press and pushes it toward the cursor on release. handleForce2 and
 * handleForceMouse hold a touch-drag version and a 2D click-twice version of the same push.
 */
using UnityEngine;

public class DragPower : MonoBehaviour {
	public GameObject itemSelected;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		handleForce ();
	}

	void handleForce(){

		if (Input.GetMouseButton(0) && itemSelected == null) {
			
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			bool raycast = Physics.Raycast(ray, out hit, 150);
			Debug.DrawLine(Camera.main.ScreenToWorldPoint(Input.mousePosition), hit.point, Color.green);
			if (raycast) {
				if (hit.collider.tag.Equals("red") || hit.collider.tag.Equals("blue") || hit.collider.tag.Equals("yellow")) {
					// Only a ball with exactly zero velocity can be picked, so a ball already in
					// flight cannot be grabbed again.
					if (hit.collider.GetComponent<Rigidbody>().velocity == Vector3.zero) {
							itemSelected = hit.collider.gameObject;
							itemSelected.GetComponent<BallEnergy>().grow = false;
							// Stops the ball's growth and arms its trigger so it can destroy enemy
							// attacks.
							itemSelected.GetComponent<BallEnergy>().enableTrigger =true; 

							
							Debug.Log("click " + itemSelected.name);
					}
				}
			} 

		}
		
		if (Input.GetMouseButtonUp(0) && itemSelected != null) {
			
			Vector3 force = Camera.main.ScreenToWorldPoint(Input.mousePosition) - itemSelected.transform.position;
			// The push grows with the distance to the cursor: a cursor 2 units to the right gives
			// (2,0,0) times about 166.7, roughly 333 along x. z is zeroed to keep the push in the
			// plane.
			force.z = 0;
			// A one-frame push of fixed strength, as a 60 fps frame gave, not scaled by frame time.
			itemSelected.GetComponent<Rigidbody>().AddForce( force  * (10000 / 60f));
			Debug.Log("click up" + itemSelected.name);
				// Clearing the selection lets the next press pick a new ball.
				itemSelected = null;
		}
	}

	void handleForce2(){
		if (Input.touchCount > 0) {
			Touch touch = Input.GetTouch(0);
			if (touch.phase == TouchPhase.Moved) {
				Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
				RaycastHit hit;

			if (Physics.Raycast (ray, out hit, 100)) {
						if (hit.collider.tag.Equals("red") || hit.collider.tag.Equals("blue") || hit.collider.tag.Equals("yellow")) {
							if(hit.collider.GetComponent<Rigidbody>().velocity==Vector3.zero){
								Vector3 dir = Input.touches[0].deltaPosition;
								// The force follows the finger's movement since the last frame, in
								// pixels, times 300.
								hit.collider.gameObject.GetComponent<Rigidbody>().AddForce( dir * 300);
								hit.collider.gameObject.GetComponent<BallEnergy>().grow = false;
							}
						}
				}
			}
		} 
	}

	void handleForceMouse(){

		// The first press selects any 2D collider under the cursor. The next press pushes it
		// toward the cursor along a normalized direction with force 2000, whatever the distance,
		// then frees the selection.
		if (Input.GetMouseButtonDown(0)) {
			if(itemSelected == null){
				RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
				
				Debug.Log("click");
				
				if (hit.collider != null) {
					
					//fetch selected item
					itemSelected = hit.collider.gameObject;
					
					
				}
			}else{
				
				
				//get vector direction
				Vector2 force = (Vector2)(Camera.main.ScreenToWorldPoint(Input.mousePosition) - itemSelected.transform.position).normalized;
				
				//apply vector using push
				itemSelected.GetComponent<Rigidbody2D>().AddForce (force * 2000);
				
				itemSelected = null;
			}
			
		}

	}
}
