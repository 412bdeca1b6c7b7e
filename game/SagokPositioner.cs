/*
 * Once at start, moves the object named "sagok" to x = 0.9, keeping its y and z.
 */
using System;
using UnityEngine;

[Serializable]
public class SagokPositioner : MonoBehaviour
{
	private GameObject sag;

	public virtual void Start()
	{
		sag = GameObject.Find("sagok");
		// Vector3 is a struct, so x is changed on a copy and then assigned back.
		Vector3 position = sag.transform.position;
		position.x = 0.9f;
		sag.transform.position = position;
	}

	public virtual void Update()
	{
	}
}
