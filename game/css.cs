/*
 * Each physics step pushes the rigidbody by device tilt, with force (5·x, 0, −5·z) from the
 * acceleration.
 */
using System;
using UnityEngine;

[Serializable]
public class css : MonoBehaviour
{
	
	public virtual void Update () {
	
	}
	
	public virtual void FixedUpdate () {
		Vector3 dir = Input.acceleration;
	float oldX = dir.x;
	dir.x = -dir.y;
	dir.y = oldX;

rigidbody.AddForce(dir.y*5,0,-dir.z*5);
	
	}
}
