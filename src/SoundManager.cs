using UnityEngine;

/// <summary>
/// Plays named audio objects; each call looks up its object by name.
/// </summary>
public class SoundManager : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{	
	}
	
	// Update is called once per frame
	void Update () {	
	}
				
	public void PlaySound1()
	{
		// Finding by name costs time on every call and needs an active object named Sound1.
		GameObject.Find("Sound1").GetComponent<AudioSource>().Play();
	}
		
	public void PlaySound2()
	{
		 GameObject.Find("Sound2").GetComponent<AudioSource>().Play();
	}
	
	public void PlaySound3()
	{
		GameObject.Find("Sound3").GetComponent<AudioSource>().Play(); 
	}
}
