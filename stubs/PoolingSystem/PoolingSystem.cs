// Stand-in for the pooling system package behind PoolingSystemExtensions: returns an object to its
// pool (deactivates it), emits an effect's particles and plays a sound source.
using UnityEngine;

public static class PoolingSystem
{
	public static void DestroyAPS(GameObject myobject) { myobject.SetActive(false); }

	public static void PlayEffect(GameObject particleEffect, int particlesAmount)
	{
		particleEffect.SetActive(true);
		particleEffect.GetComponent<ParticleSystem>().emitted += particlesAmount;
	}

	public static void PlaySound(GameObject soundSource) { soundSource.GetComponent<AudioSource>().Play(); }
}
