/*
 * Turns the object about y at 62 degrees per second, scaled by frame time.
 */
using System;
using UnityEngine;

[Serializable]
public class donencift : MonoBehaviour
{
	public virtual void Update () {
	transform.Rotate(0,62*Time.deltaTime,0);
	}
}
