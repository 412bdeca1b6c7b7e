/*
 * Moves the object toward DestinationSpot by Speed each physics step. Once it is there, every step
 * starts a coroutine that waits 3 s and then nudges it one Speed step back toward OriginSpot.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class PingPongMover : MonoBehaviour
{
	public Transform DestinationSpot; 
	public Transform OriginSpot;
	public float Speed = 0.15F;
	public bool Switch = false;
	public virtual void FixedUpdate () {
		if(this.transform.position == DestinationSpot.position){
			Switch = true;
		}
		// Reaching the origin cancels the queued nudges and resumes outward travel.
		if(this.transform.position == OriginSpot.position){
			Switch = false;
			StopAllCoroutines();
		}
		
		if(Switch){
			StartCoroutine(StepTowardOrigin());
		}
		else{
			this.transform.position = Vector3.MoveTowards(this.transform.position, DestinationSpot.position, Speed);
		}
}
	
	public virtual IEnumerator StepTowardOrigin () {
		yield return new WaitForSeconds (3);
		this.transform.position = Vector3.MoveTowards(this.transform.position, OriginSpot.position, Speed);
	}
}
