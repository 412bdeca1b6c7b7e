using System;
using UnityEngine;

[Serializable]
public class SagokPositioner : MonoBehaviour
{
	private GameObject sag;

	public virtual void Start()
	{
		sag = GameObject.Find("sagok");
		float targetX = 0.9f;
		Vector3 position = sag.transform.position;
		float assignedX = (position.x = targetX);
		// Vector3 is a copied struct; writing it back moves the object.
		Vector3 assignedPosition = (sag.transform.position = position);
	}

	public virtual void Update()
	{
	}
}
