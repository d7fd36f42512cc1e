using UnityEngine;
using System.Collections;

public class cameramovefor : MonoBehaviour {
	
	public int speed;
	public GameObject bloom;
	public GameObject camera;
	
	// Use this for initialization
	void Start () {
		StartCoroutine("StartCamera");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	IEnumerator StartCamera(){
		// Holds the crossfade until one second after the scene starts.
		yield return new WaitForSeconds(1);
		camera.gameObject.animation.CrossFade("camera1");
	}
}
