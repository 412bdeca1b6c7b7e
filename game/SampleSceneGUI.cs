/*
 * Demo menu drawn with immediate-mode GUI on each OnGUI pass: a title label, a row of six small
 * unlabeled buttons and a label at the bottom. Each click instantiates the matching effect prefab
 * at a fixed spot near the origin with no rotation, so repeated clicks stack copies.
 */
using System;
using UnityEngine;

[Serializable]
public class SampleSceneGUI : MonoBehaviour
{	
	public UnityEngine.GUISkin mySkin;
	
	public GameObject effect01;
	public GameObject effect02;
	public GameObject effect03;
	public GameObject effect04;
	public GameObject effect05;
	public GameObject effect06;

	public virtual void OnGUI () {
		GUI.skin = mySkin;
		GUI.Label (new Rect (70, 10, 100, 20),"FT FreeSample DEMO");
		// The buttons have empty text and a tooltip string, and sit 30 px apart along y 40.
		// Hovering a button puts its tooltip into GUI.tooltip.
		if (GUI.Button(new Rect(10, 40, 20, 20), new GUIContent(string.Empty,"FT CartoonEffect Volume02 --- DarkCircle01_5sec"))) {
			UnityEngine.Object.Instantiate(effect01, new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f));
		}
		if (GUI.Button(new Rect(40, 40, 20, 20), new GUIContent(string.Empty,"FT MagicEffect Volume03 --- GroundFX_Fire01"))) {
			UnityEngine.Object.Instantiate(effect02, new Vector3(0f, 0.1f, 0f), Quaternion.Euler(0f, 0f, 0f));
		}
		if (GUI.Button(new Rect(70, 40, 20, 20), new GUIContent(string.Empty,"FT ImpactEffect Volume01 --- HitEffect01"))) {
			UnityEngine.Object.Instantiate(effect03, new Vector3(0f, 1.5f, 0f), Quaternion.Euler(0f, 0f, 0f));
		}
		if (GUI.Button(new Rect(100, 40, 20, 20), new GUIContent(string.Empty,"FT CartoonEffect Volume01 --- Landing01_1shot"))) {
			UnityEngine.Object.Instantiate(effect04, new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f));
		}
		if (GUI.Button(new Rect(130, 40, 20, 20), new GUIContent(string.Empty,"FT Pulse Volume01 --- RedFlareFX_5sec"))) {
			UnityEngine.Object.Instantiate(effect05, new Vector3(0f, 1.5f, 0f), Quaternion.Euler(0f, 0f, 0f));
		}
		if (GUI.Button(new Rect(160, 40, 20, 20), new GUIContent(string.Empty,"FT Slasher --- Slash09_Mesh"))) {
			UnityEngine.Object.Instantiate(effect06, new Vector3(0f, 1f, 0f), Quaternion.Euler(0f, 0f, 0f));
		}
		// Drawn after the buttons, so GUI.tooltip holds the hovered button's text; it sits 30 px
		// above the bottom of the screen.
		GUI.Label (new Rect (10, UnityEngine.Screen.height - 30, 300, 25), GUI.tooltip);
	}
}
