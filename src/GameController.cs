/*
 * Runs the end-of-round sequence. gameOver stops play and shows a full-screen image, and Update
 * fades it in. Then every object is told to pause and, 6 s later, to reload, after which the image
 * hides and the shaman animates again.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour {
	public GameObject aura; 
	public Image imagenGrande;
	public bool juegoActivo;
	private int estadoAnimacion;
	public Animator shamanAnimator;

	// Use this for initialization
	void Start () {
		estadoAnimacion = 0;
		juegoActivo = true;

	}
	
	// Update is called once per frame
	void Update () {

		if (estadoAnimacion==1 && !juegoActivo) {

			//imagenGrande
			Color32 colorTmp =  imagenGrande.color;
			// Alpha rises one step per frame; starting from 0 it passes 150 after 151 frames,
			// about 2.5 s at 60 fps.
			colorTmp.a = (byte) (colorTmp.a+1);
			imagenGrande.color =  colorTmp ;
			if(colorTmp.a > 150){
				// State 2 ends the fade, so pausing runs only once.
				estadoAnimacion=2;
				pausarJuego();

			}	

		}
			
	}

	public void gameOver(int i){
		juegoActivo = false;
		estadoAnimacion =1;
		imagenGrande.enabled = true;

	}

	void pausarJuego(){
		Object[] objs = GameObject.FindObjectsOfType (typeof(GameObject));
		foreach (GameObject go in objs) {
			go.SendMessage ("OnPauseGame", SendMessageOptions.DontRequireReceiver);
		}
		Invoke ("reanudarJuego",6);
		shamanAnimator.enabled = false;
	}

	void reanudarJuego(){
	
		Object[] objs = GameObject.FindObjectsOfType (typeof(GameObject));
		foreach (GameObject go in objs) {
			go.SendMessage ("OnReloadGame", SendMessageOptions.DontRequireReceiver);
		}
		imagenGrande.enabled = false;
		shamanAnimator.enabled = true;

	}
}
