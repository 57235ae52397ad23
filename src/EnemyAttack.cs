/*
 * After a 5 s delay, spawns one enemy ball per second at a randomly chosen entry of positions.
 * Pause stops spawning and halts existing EnemyAttack objects through their EnemyBall component;
 * reload restarts the same schedule and destroys those objects.
 */
using UnityEngine;
using System.Collections;

public class EnemyAttack : MonoBehaviour {

	public GameObject enemyBall;
	public Transform[] positions;

	
	// Use this for initialization
	void Start () {
		Initialize ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Initialize(){
		InvokeRepeating ("CreateBall", 5, 1);
	}

	public void CreateBall()
	{
		// The exclusive upper bound keeps every index valid; an empty array fails on indexing.
		int num = Random.Range (0, positions.Length);
		Instantiate (enemyBall, positions[num].position, Quaternion.identity);
		
	}
		
	void OnPauseGame(){
		CancelInvoke ("CreateBall");
		ArrayList balls = new ArrayList();
		
		balls.AddRange(GameObject.FindGameObjectsWithTag ("EnemyAttack"));
		
		foreach (GameObject obj in balls) {
			obj.GetComponent<EnemyBall>().advance = false;
		}
	}
	
	void OnReloadGame(){
		InvokeRepeating ("CreateBall", 5 , 1);
		ArrayList balls = new ArrayList();
		balls.AddRange(GameObject.FindGameObjectsWithTag ("EnemyAttack"));
		
		foreach (GameObject obj in balls) {
			Destroy(obj);
		}
	}
}
