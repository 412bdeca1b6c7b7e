/*
 * Plays the particle effect when hit by a Player-tagged object; a jup-tagged hit also destroys
 * this object 0.2 s later.
 */
using System;
using UnityEngine;

[Serializable]
public class bomba : MonoBehaviour
{
	public ParticleSystem patlama ;
	
	public virtual void OnCollisionEnter (Collision nesne) {
		if(nesne.collider.tag=="Player"){patlama.Play();}
		if(nesne.collider.tag=="jup"){patlama.Play();
		Destroy(gameObject,0.2f);
		}
	}
}
