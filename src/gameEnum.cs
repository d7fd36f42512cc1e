/*
 * Static string flags for sharing and purchases, each starting as "false" and readable from any
 * script; Start and Update do nothing.
 */
using UnityEngine;

public class gameEnum : MonoBehaviour {

	public static string  facebooklike ="false";
	public static string  shared ="false";
	public static string  download ="false";
	public static string  buy40 ="false";
	public static string  buy80 ="false";
	public static string  buy300 ="false";
	public static string  buy650 ="false";

	void Start () {
		
	

	}
	
	void Update () {
	
	}

}
