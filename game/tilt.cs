/*
 * Tracks ground contact and lets Jump push the rigidbody upward only while it is grounded.
 */
using System;
using UnityEngine;

[Serializable]
public class tilt : MonoBehaviour
{
	public float jumpSpeed = 10.0f; 
public Vector2 rotationSpeed = new Vector2(50, 50);
public bool touchGround ;



public virtual void Start () {}

/// <summary>
/// The force is jumpSpeed × 70, which is 700 at the default 10. Any collision, not only one with
/// the ground, re-enables jumping.
/// </summary>
public virtual void Jump (){
if(touchGround)
{
	rigidbody.AddForce(Vector3.up * jumpSpeed * 70);
    touchGround = false;
}
	}
	
	public virtual void Update () {}
	
	public virtual void FixedUpdate () {
	}
	
	public virtual void OnCollisionEnter (){
	touchGround = true;
	}
}
