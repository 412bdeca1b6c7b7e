/*
 * Turns 1.5 degrees per frame about negative y, so its speed depends on frame rate.
 */
using System;
using UnityEngine;

[Serializable]
public class menugunes : MonoBehaviour
{
public virtual void Update () {
	transform.Rotate(0, -1.5f,0);
	}
}
