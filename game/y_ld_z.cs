/*
 * Rotates half a degree about z each frame and plays puanpartic when a Player-tagged collider
 * enters its trigger.
 */
using System;
using UnityEngine;

[Serializable]
public class yildiz : MonoBehaviour
{
	public ParticleSystem puanpartic ;
	public virtual void Update () {
	transform.Rotate(0, 0, 0.5f);
	}
	
	public virtual void OnTriggerEnter (Collider nesne) {
		if(nesne.collider.tag=="Player"){puanpartic.Play();}
	}
}
