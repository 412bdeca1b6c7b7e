/*
 * Pushes the rigidbody along negative z every frame, so the total push grows with frame rate.
 */
using System;
using UnityEngine;

[Serializable]
public class buyuktop : MonoBehaviour
{
	
	public virtual void Update () {
		rigidbody.AddForce (0,0,-1.3f);
	}
}
