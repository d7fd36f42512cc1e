using UnityEngine;

/// <summary>
/// The layout is made for an 800x480 screen: FindAndFit scales a button's inset to the screen height.
/// </summary>
public class GUIUtils {

	public static GUITexture FindAndFit(string name) {
		GUITexture t = GameObject.Find(name).guiTexture;
		float f = Screen.height / 480f;
		t.pixelInset = new Rect(t.pixelInset.x * f, t.pixelInset.y * f, t.pixelInset.width * f, t.pixelInset.height * f);
		return t;
	}
}
