/*
 * Spins the object about y at 70 degrees per second, whatever the frame rate.
 */
using System;
using UnityEngine;

[Serializable]
public class SpinObject : MonoBehaviour
{

	public virtual void Update () {
	transform.Rotate(0,70*Time.deltaTime,0);
	}
}
