/*
 * Animates a mouth by swapping textures and toggling its collider on a timer until a ball is
 * eaten.
 */
using UnityEngine;

[System.Serializable]
public class CerrarAbrirBoca : MonoBehaviour {
	public Texture2D tex1;
	public Texture2D tex2;
	public float tiempo;
	public float tiempofinal;
	public bool nocomido;

	public CerrarAbrirBoca() {
		nocomido = true;
	}

	public virtual void Update () {
		tiempo+=Time.deltaTime;
		if(nocomido){
			// For the second half of each cycle tex2 shows and the collider is off. At tiempofinal
			// the cycle resets to tex1 with the collider on.
			if(tiempo>tiempofinal/2){	renderer.material.mainTexture = tex2;	collider.enabled=false;	}
			if(tiempo>tiempofinal){	     renderer.material.mainTexture = tex1;		tiempo=0;	 collider.enabled=true; }
		}
	}
}
