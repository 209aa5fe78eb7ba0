/*
 * On wake, a coroutine fades the attached UI Image in from transparent, starts fading it out one
 * second later, and snaps it to transparent after another second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Fading : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		
	StartCoroutine("fading");
		Debug.Log("We are in start");
		}
CanvasRenderer thiscanvas;
Image thisimage;
	IEnumerator fading(){
		thisimage = GetComponent<Image>();
		thisimage.canvasRenderer.SetAlpha(0f);
		thisimage.CrossFadeAlpha(1f,1.5f,false);
		yield return new WaitForSeconds(1);
		thisimage.CrossFadeAlpha(0f,1.5f,false);
		yield return new WaitForSeconds(1);
		thisimage.canvasRenderer.SetAlpha(0);
		Debug.Log("yes ");
		}
}
