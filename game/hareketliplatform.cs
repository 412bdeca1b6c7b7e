/*
 * Spins the object fast about y, 250 degrees per second scaled by frame time.
 */
using System;
using UnityEngine;

[Serializable]
public class hareketliplatform : MonoBehaviour
{
	public virtual void Update () {
		transform.Rotate(0,250*Time.deltaTime,0);
	}
}
