/*
 * A pressure plate that counts "Caja" boxes in its trigger and, once three or more rest on it,
 * hides its own renderer, plays both door animations and deactivates the obstacle.
 */
using UnityEngine;

[System.Serializable]
public class Boton: MonoBehaviour {
	public int cubos;
	public GameObject puerta1;
	public GameObject puerta2;
	public GameObject botonss;
	public GameObject obs;
	
	public Boton() {}

	public virtual void Update(){
		// This runs every frame while the count is 3 or more. A box leaving drops the count again,
		// but the doors are never closed.
		if(cubos>=3)	AbrirPuertas();
	}
	
	public virtual void OnTriggerEnter(Collider other){
		if(other.CompareTag("Caja")){
			cubos+=1;
		}
	}
	
	public virtual void OnTriggerExit(Collider other){
		if(other.CompareTag("Caja")) cubos-=1;
	}
	
	public virtual void AbrirPuertas(){
			botonss.renderer.enabled=false;
			puerta1.animation.Play();
			puerta2.animation.Play();
			obs.SetActive(false);
	}
}
