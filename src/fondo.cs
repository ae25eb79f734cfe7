/*
 * Stretches the background GUITexture to the full screen size when it awakes.
 */
using UnityEngine;

[System.Serializable]
public class Fondo: MonoBehaviour {
	public GUITexture fondo;

	public Fondo() {}

	public virtual void Awake(){
		int x = Screen.width;
		// The inset is a struct property, so it has to be copied, edited and assigned back for the
		// change to apply.
		Rect posx = fondo.pixelInset;
		posx.width = x;
		fondo.pixelInset = posx;
		int y = Screen.height;
		Rect posy = fondo.pixelInset;
		posy.height = y;
		fondo.pixelInset = posy;
	}
}
