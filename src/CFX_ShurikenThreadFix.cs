/*
 * Turns off emission on every child particle system in Awake. A coroutine then waits one frame,
 * re-enables emission, and restarts each system with its children.
 */
using UnityEngine;
using System.Collections;

// Prevents systems from prewarming since currently, prewarming isn't thread-safe.
public class CFX_ShurikenThreadFix : MonoBehaviour
{
	ParticleSystem[] systems;
	
	void Awake () {
		systems = GetComponentsInChildren<ParticleSystem>();
		foreach(ParticleSystem ps in systems)
			ps.enableEmission = false;

		StartCoroutine("WaitFrame");
	}
	
	IEnumerator WaitFrame()
	{
	    yield return null;
		
	    foreach(ParticleSystem ps in systems)
		{
			ps.enableEmission = true;
			ps.Play(true);
		}
	}
}
