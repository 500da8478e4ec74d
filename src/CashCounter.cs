using UnityEngine;

public class CashCounter : MonoBehaviour {

	public GameObject text3d;
	public int value1;
	public int value2;

	private int divisionFactor = 20;

	public AudioClip audioClip;

	private TextMesh textMesh;

	private bool isStartCounter;

	private int additionFactor;
	
	private bool isValueIncrementing;

	void Start () {
	
	}


	/// <summary>
	/// The counter moves one step per frame toward value2. It stops once it reaches or passes
	/// value2.
	/// </summary>
	void Update () {

		if (isStartCounter) {
				// incrementing the cash value.
				if (isValueIncrementing && value1 < value2) {
					textMesh.text = GetNextValue ();						
				} // decrement the cash value
				else if (!isValueIncrementing && value1 > value2) {
						textMesh.text = GetNextValue ();
				} 
				// stop the counter if actual-value and expected value are same.
				else {
						StopCounter ();
				}
		}
	}


	// do the addition till the value is exceeded/reached.
	private string GetNextValue ()
	{
		// The step can overshoot value2. StopCounter then shows exactly value2.
		value1 += additionFactor;
		return value1.ToString ();
	}

	// Start the counter .
	public void StartCounter (GameObject text3d)
	{
		this.text3d = text3d;			
		textMesh = text3d.GetComponent<TextMesh> ();

		// When the two values are equal the counter counts down, and the first Update stops it
		// straight away.
		if (value1 < value2) {
				isValueIncrementing = true;
		}

		textMesh.text = value1.ToString ();
		// Integer division gives about 20 frames of counting. For example, 100 to 500 gives a step
		// of 20. A gap smaller than 20 gives 0, so the step is forced to 1 or -1 to keep it
		// moving.
		additionFactor = (value2 - value1) / divisionFactor;
		if (additionFactor == 0) {
				additionFactor = isValueIncrementing ? 1 : -1;
		}
		// play the audio
		audio.clip = audioClip;
		audio.loop = true;
				// If the clip is already playing it is not restarted.
				if (!audio.isPlaying)
					audio.Play ();
	
		isStartCounter = true;
	}

	// stop the counter and destroy the object.
	public void StopCounter ()
	{
 		audio.loop = false;
		isStartCounter = false;
		textMesh.text = value2.ToString ();
		// Destroying the object also ends its looping audio, so the counter runs only once.
		Destroy (gameObject);
	}

}
