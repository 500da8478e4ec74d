using UnityEngine;

/// <summary>
/// Rises one unit per second and destroys itself after just over 2 seconds, so it climbs about 2
/// units.
/// </summary>
public class PriceDisplay : MonoBehaviour {

    float aliveTime;

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        transform.Translate( Vector3.up * Time.deltaTime );
        aliveTime += Time.deltaTime;
        if( aliveTime > 2f )
            Destroy( this.gameObject );
	}
}
