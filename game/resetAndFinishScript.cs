/*
 * Reloads the current scene once the object falls below y −25, and restores normal time scale.
 */
using System;
using UnityEngine;

[Serializable]
public class resetAndFinishScript : MonoBehaviour
{
	public virtual void Update () {
	if(transform.position.y < -25){
	Application.LoadLevel(Application.loadedLevel);
	Time.timeScale = 1;
	}
	}
}
