/*
 * Flashes a particle system at random intervals. Emission starts off, then each shineNow turns it
 * on for one second and schedules the next shine.
 */
using UnityEngine;

public class shineRandom : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.GetComponent<ParticleSystem>().enableEmission = false;
		Invoke ("shineNow",1f);

	}
	
	void shineNow()
	{
		// The integer overload excludes 25, so waits are whole seconds from 5 to 24; the rounding
		// changes nothing.
		float randomTime =Mathf.Round( Random.Range(5,25));
		Invoke ("shineNow",randomTime);
		gameObject.GetComponent<ParticleSystem>().enableEmission = true;
		Invoke ("deactivateNow",1f);

	}
	void deactivateNow()
	{
		gameObject.GetComponent<ParticleSystem>().enableEmission = false;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
