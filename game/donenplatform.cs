/*
 * Turns the object about y at 45 degrees per second, whatever the frame rate.
 */
using System;
using UnityEngine;

[Serializable]
public class donenplatform : MonoBehaviour
{

	public virtual void Update () {
		transform.Rotate(0,45*Time.deltaTime,0);
	}
}
