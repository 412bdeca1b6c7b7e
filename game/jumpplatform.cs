/*
 * Reloads build scene 0 when an object tagged jump collides with this one.
 */
using System;
using UnityEngine;

[Serializable]
public class jumpplatform : MonoBehaviour
{

	public virtual void Start () {}
	
	public virtual void Update () {}
	
	public virtual void OnCollisionEnter(Collision nesne) {
	if(nesne.gameObject.tag== "jump"){
	Application.LoadLevel(0);
	}
	}
}
