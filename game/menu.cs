/*
 * Menu button on a GUITexture: moving the mouse off it shows next[0], and clicking shows next[1]
 * and loads the scene named ball.
 */
using System;
using UnityEngine;

[Serializable]
public class menu : MonoBehaviour
{
	public Texture[] next;
	
	public virtual void Start () {}
	
	public virtual void Update () {}

	public virtual void OnMouseExit () {
		gameObject.guiTexture.texture = next[0];
	}

	public virtual void OnMouseDown () {
		gameObject.guiTexture.texture = next[1];
		Application.LoadLevel("ball");
	}
}
