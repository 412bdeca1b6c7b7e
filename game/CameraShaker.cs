/*
 * Shakes the camera sideways as a coroutine. Its local x follows a sine wave around the starting
 * x, and each full cycle shrinks the swing by decreasePercentage. After numberOfShakes cycles the
 * x is put back.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class CameraShaker : MonoBehaviour
{
	public float startingShakeDistance = 0.8f;
	public float decreasePercentage = 0.5f;
	public float shakeSpeed = 50;
	public int numberOfShakes = 10;
	public Camera cam;
	
	public virtual IEnumerator CameraShake () {
		float hitTime = Time.time;
		var originalPosition = cam.transform.localPosition.x;
		var shake = numberOfShakes;
		var shakeDistance = startingShakeDistance;
		while(shake != 0){
			var timer = (Time.time-hitTime) * shakeSpeed;
			var position = cam.transform.localPosition;
			position.x = originalPosition + Mathf.Sin(timer) * shakeDistance;
			cam.transform.localPosition = position;
			// The timer passes 2π after one full sine cycle. At shakeSpeed 50 that takes about
			// 0.126 s, so 10 shakes last about 1.3 s.
			if(timer > 2* Mathf.PI){
				hitTime = Time.time;
				shakeDistance = shakeDistance*decreasePercentage;
				shake -= 1;
			}
			yield return null;
		}
		var finalPosition = cam.transform.localPosition;
		finalPosition.x = originalPosition;
		cam.transform.localPosition = finalPosition;
	}
}
