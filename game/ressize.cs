/*
 * Scales immediate-mode GUI drawing so that layouts made for a design resolution stretch to the
 * real screen.
 */
using System;
using UnityEngine;

[Serializable]
public class ressize : MonoBehaviour
{
	
	public virtual void Start () {}
	
	public virtual void Update () {}
	
	/// <summary>
	/// Set within OnGUI before drawing. A design of 800×600 shown on 1600×900 gives a scale of 2 by
	/// 1.5.
	/// </summary>
	public static void AutoResize (int screenWidth, int screenHeight){
     // Compute scale factors
         Vector2 scale = new Vector2 (Screen.width /(float) screenWidth,Screen.height /(float) screenHeight );

     // Apply
         GUI.matrix = Matrix4x4.TRS( Vector3.zero, Quaternion.identity, new Vector3(scale.x, scale.y, 1.0f) ); 
  }
}
