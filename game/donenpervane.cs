/*
 * Adds 0.9 torque about the local y axis on each physics step.
 */
using System;
using UnityEngine;

[Serializable]
public class donenpervane : MonoBehaviour
{
	
	
	public virtual void FixedUpdate () {
		rigidbody.AddRelativeTorque(0,0.9f,0);
	}
}
