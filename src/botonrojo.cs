/*
 * Slides the walls object toward its final x and y while anything is in the trigger, and back
 * toward its start position once the trigger is left.
 */
using UnityEngine;

[System.Serializable]
public class BotonRojo : MonoBehaviour {
	public bool bajando, posmaxima;
	public float posinix, posiniy, posfinx, posfiny;
	public GameObject paredes;

	public BotonRojo() {}

	public virtual void Update(){
		if(bajando){
			// Lerp with t = deltaTime covers that fraction of the remaining gap each frame, so at
			// 60 fps about 1/60 of the distance is closed per frame. The walls slow down as they
			// approach and never quite reach the target.
			float x = Mathf.Lerp(paredes.transform.position.x,posfinx,Time.deltaTime);
			Vector3 posx = paredes.transform.position;
			posx.x = x;
			paredes.transform.position = posx;
			float y = Mathf.Lerp(paredes.transform.position.y,posfiny,Time.deltaTime);
			Vector3 posy = paredes.transform.position;
			posy.y = y;
			paredes.transform.position = posy;
		}
		else{
			float x = Mathf.Lerp(paredes.transform.position.x,posinix,Time.deltaTime);
			Vector3 posx = paredes.transform.position;
			posx.x = x;
			paredes.transform.position = posx;
			float y = Mathf.Lerp(paredes.transform.position.y,posiniy,Time.deltaTime);
			Vector3 posy = paredes.transform.position;
			posy.y = y;
			paredes.transform.position = posy;
		}
	}
	
	/// <summary>
	/// Any collider counts, because the tag is not checked.
	/// </summary>
	public virtual void OnTriggerEnter(Collider other) => bajando = true;
	
	public virtual void OnTriggerExit(Collider other) => bajando = false;
}
