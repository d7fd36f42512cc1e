/*
 * Shows a full-screen splash texture for two seconds on start, then loads the scene named by
 * level.
 */
using UnityEngine;
using System.Collections;

public class Bribevia : MonoBehaviour {
	public GUITexture bribevia;
	public string level;

	IEnumerator Start () {
		bribevia.pixelInset = new Rect(-Screen.width/2,-Screen.height/2,Screen.width,Screen.height);
		yield return new WaitForSeconds (2.0f);
		Application.LoadLevel(level);
	}
	
	
	void Update () {
	
	}
}
