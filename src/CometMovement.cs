using UnityEngine;

/// <summary>
/// Comet carrying a colour pattern; pattern state is static and shared by all comets.
/// </summary>
public class CometMovement : MonoBehaviour 
{
	public GameObject energyBallMovil;

	// Color patterns
	public static int [] patronColores;
	
	// The index of the color for Generate the combination
	public static int indexPatron;
	
	// If fall
	public static bool correct;

	// speedx
	private float speedX = 0.005f;
	// Speedy
	private float speedY = -0.0001f;

	//left or right 
	public static bool direction= true;

	public Transform[] positions;
	public GameObject[] esferaColor;

	// Use this for initialization
	void Start () 
	{
		// Each new comet rebuilds the shared pattern and resets the correct flag.
		Initialize (3);
		CreateSpheres ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Movement is per frame and not scaled by time, so speed follows the frame rate.
		if (direction) {
			transform.position += new Vector3 (speedX , speedY, 0);
		} else {
			transform.position += new Vector3 (-speedX , speedY,0);
		}
	}
	
	/// <summary>
	/// Generate the three spheres in the comet
	/// </summary>
	public void CreateSpheres()
	{
		for (int i = 0; i < 3; i++) 
		{
			// Values 1 to 3 pick prefabs 0 to 2; needs three positions and three colour prefabs.
			GameObject esferaTemp = (GameObject)Instantiate (esferaColor [patronColores [i] - 1], 
			                                                       positions [i].position, Quaternion.identity);
			esferaTemp.transform.SetParent (transform);
		}
	}
	
	/// <summary>
	/// Initialize the  pattern generation
	/// </summary>
	public static void Initialize(int tamanho)
	{
		correct = true;
		indexPatron = 0;
		patronColores = new int[tamanho];
		for (int i = 0; i < tamanho; i++) 
		{
			// Values run from 1 to tamanho, so the colour count equals the pattern length.
			patronColores[i] = Random.Range( 1, tamanho+1 ) ;
		}
	}
	
	/// <summary>
	/// Verify the value if have a correct value
	/// <return> true validator de values correct</return>
	/// </summary>
	/// <param name="value">Value.</param>
	public static bool Verify( int value )
	{
		// Assumes indexPatron is below the pattern length; VerifySuccess resets it to 0 after a
		// full match.
		if (patronColores [indexPatron] == value) 
		{
			indexPatron++;
			correct = true;
			return true;
		} 
		else 
		{
			// A wrong value restarts matching from the first colour.
			indexPatron = 0;
			correct = false;
			return false;
		}
	}
	
	/// <summary>
	/// Verify the end the combination
	/// <return> true if finish the  combination </return>
	/// </summary>
	public static bool VerifySuccess()
	{
		if ( indexPatron >= patronColores.Length ) 
		{
			indexPatron = 0;
			return  true;
		} else 
		{
			return false;
		}
	}
	
	/// <summary>
	/// Creates the energy ball movil.
	/// </summary>
	public void CreateMovilEnergyBall(){
		Instantiate (energyBallMovil, this.transform.position, Quaternion.identity);

	}
}
