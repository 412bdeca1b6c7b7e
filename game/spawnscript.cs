/*
 * When a spawncollider-tagged object enters the trigger, removes that object after 0.2 s and
 * spawns SpawnObject at four points, 1.5 s apart. It then shakes the camera and plays the deprem
 * clip. The shake is a decaying sine sway of the camera's local x that ends back at its start.
 * OnTriggerEnter returns IEnumerator, so Unity runs it as a coroutine and its waits do not block
 * the frame.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class spawnscript : MonoBehaviour
{
	public GameObject SpawnObject;
	
	public GameObject SpawnPoint;
	public GameObject SpawnPoint1;
	public GameObject SpawnPoint2;
	public GameObject SpawnPoint3;
	
	public float startingShakeDistance = 0.8f;
	public float decreasePercentage = 0.5f;
	public float shakeSpeed = 50;
	public int numberOfShakes = 10;
	public Camera cam;
	
	public AudioClip deprem;
	
	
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
			// One full sine cycle ends each shake. At shakeSpeed 50 a cycle lasts about 0.126 s,
			// and the swing then halves at the default 0.5.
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
	
	public virtual IEnumerator OnTriggerEnter (Collider nesne) {
		
		if(nesne.gameObject.tag=="spawncollider"){
		Destroy(nesne.gameObject,0.2f);
		Instantiate (SpawnObject,SpawnPoint.transform.position,SpawnPoint.transform.rotation);
		// The full sequence spans 4.5 s. Each new trigger entry starts its own sequence, so
		// several can run at once.
		yield return new WaitForSeconds (1.5f);
		
		Instantiate (SpawnObject,SpawnPoint1.transform.position,SpawnPoint1.transform.rotation);
		yield return new WaitForSeconds (1.5f);
		Instantiate (SpawnObject,SpawnPoint2.transform.position,SpawnPoint2.transform.rotation);
		yield return new WaitForSeconds (1.5f);
		Instantiate (SpawnObject,SpawnPoint3.transform.position,SpawnPoint3.transform.rotation);
		
		
		// The shake runs as its own coroutine while the clip plays through this object's
		// AudioSource.
		StartCoroutine(CameraShake());audio.PlayOneShot(deprem);
		}
	}
}
