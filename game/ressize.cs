using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ressize : MonoBehaviour
{
	
	public virtual void Start () {}
	
	public virtual void Update () {}
	
	public static void AutoResize (int screenWidth, int screenHeight){
     // Compute scale factors
         Vector2 scale = new Vector2 (Screen.width /UnityBuiltins.parseFloat( screenWidth),Screen.height /UnityBuiltins.parseFloat( screenHeight) );

     // Apply
         GUI.matrix = Matrix4x4.TRS( Vector3.zero, Quaternion.identity, new Vector3(scale.x, scale.y, 1.0f) ); 
  }
}
