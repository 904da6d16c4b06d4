/*
 * Exposes the latest instance, whose one call switches on the tap particle's emission.
 */
using UnityEngine;

public class tapParticleedit : MonoBehaviour {
	public static tapParticleedit obj;
	public ParticleSystem tapParticle;

	void Awake()
	{
		obj = this;
	}

	public void TapParticleEnable()
	{
		tapParticle.enableEmission = true;
	}
}
