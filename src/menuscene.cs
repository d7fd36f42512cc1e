/*
 * Runs the title menu. It plays the first clip, fits the title and tap textures, fades the
 * background in and turns on a bloom object after a short delay. A click inside the tap texture
 * starts StartGame, which fades out, shows looping loading text, switches to the second clip and,
 * half a second later, loads the level named by level.
 */
using UnityEngine;
using System.Collections;

public class menuscene : MonoBehaviour {

	public GUIText loading;
	public AudioClip t1,t2;
	public GameObject bloom2;
	public GameObject bloom;
	public string level;
	private GUITexture backg;
	private GUITexture title;
	private GUITexture tap;
	public bool test=false;
	void Start () {

		audio.clip = t1;
		audio.Play();
		
		title =GUIUtils.FindAndFit("title");
		tap =GUIUtils.FindAndFit("tap");
		
		backg= GameObject.Find("backg").guiTexture;
		StartCoroutine("StartBloom");
		iTween.FadeTo(backg.gameObject, iTween.Hash("alpha",1, 

				"delay",.5f));

	}
	

	void Update () {
		if(test)
				bloom.transform.Translate(Time.time*1,0,0);
		if(bloom2.gameObject.active)
			bloom2.transform.Translate(Time.time*1,0,0);
		if(Input.GetMouseButtonDown(0)){
			if(tap.GetScreenRect().Contains(Input.mousePosition)){
				StartCoroutine("StartGame");


			}
		}


	}

	
	
	void OnGUI(){
		
		
		// Set on every GUI pass so the background stays centred and fills the screen after the
		// screen size changes.
		backg.pixelInset=new Rect(-Screen.width/2,-Screen.height/2,Screen.width,Screen.height);
	}


	IEnumerator StartGame(){
		iTween.FadeTo(backg.gameObject, iTween.Hash("alpha", 0));
		iTween.FadeTo(tap.gameObject, iTween.Hash("alpha", 0));
		bloom2.gameObject.active=true;
		loading.guiText.enabled=true;
		loading.guiText.fontSize=(int)(Screen.height/25f);
		StartCoroutine("Loading");
		yield return new WaitForSeconds(.5f);
		audio.clip =t2;
		audio.Play();
		Application.LoadLevel(level);
	}

	IEnumerator StartBloom(){
		yield return new WaitForSeconds(.1f);
		test=true;
		bloom.gameObject.SetActive(true);
	}

	IEnumerator Loading(){
		
		loading.guiText.text ="Loading....";
		yield return new WaitForSeconds(.1f);
		
		loading.guiText.text ="Loading...";
		yield return new WaitForSeconds(.1f);
		
		loading.guiText.text ="Loading..";
		yield return new WaitForSeconds(.1f);
		
		loading.guiText.text ="Loading.";
		yield return new WaitForSeconds(.1f);
		
		loading.guiText.text ="Loading..";
		yield return new WaitForSeconds(.1f);
		
		loading.guiText.text ="Loading...";
		
		
		
		// Restarting itself loops the dot animation until the level load replaces the scene.
		StartCoroutine("Loading");
	}
}
