/*
 * Turns 2 degrees about y per frame, so its speed depends on frame rate.
 */
using System;
using UnityEngine;

[Serializable]
public class menudunya : MonoBehaviour
{
public virtual void Update () {
	transform.Rotate(0, 2, 0);
	}
}
