/*
 * Zeroes the world rotation every frame, keeping the object upright whatever its parent does.
 */
using System;
using UnityEngine;

[Serializable]
public class kameraTakip : MonoBehaviour
{
	public virtual void Start () {}
	public virtual void Update () {
	transform.eulerAngles = Vector3.zero;
	}
}
