/*
 * Freezes the rigidbody's position for half a second after it starts, then lifts every constraint.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class RigidbodyFreezeDelay : MonoBehaviour
{
	public virtual IEnumerator Start()
	{
		rigidbody.constraints = RigidbodyConstraints.FreezePosition;
		yield return new WaitForSeconds(0.5f);
		// None also clears any rotation constraints.
		rigidbody.constraints = RigidbodyConstraints.None;
	}
}
