using UnityEngine;

/// <summary>
/// Menu: clicking a 2D collider loads the scene with the same name, or quits when it is named Exit.
/// </summary>
public class SceneController : MonoBehaviour {
	public string nombreEscena;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Only the frame the button goes down, so a held button loads the scene once.
		if (Input.GetMouseButtonDown(0))
		{
			Vector2 temp = new Vector2(Input.mousePosition.x,
			                           Input.mousePosition.y);
			RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint(temp), Vector2.zero);
			
			if (hit.collider) {
				if(hit.transform.name !="Exit"){
					Application.LoadLevel(hit.transform.name);
				}else{
					Application.Quit();
				}
			}
		}
	}

	public void ChangeScene(string nombreScena){
		Application.LoadLevel (nombreScena);
	}
}
