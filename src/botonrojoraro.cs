/*
 * A one-way form of BotonRojo. The walls ease toward the final x and y only while something is
 * inside the trigger. When it leaves, they stop where they are and do not return.
 */
using UnityEngine;

[System.Serializable]
public class BotonRojoRaro : MonoBehaviour {
	public bool bajando, posmaxima;
	public float posinix, posiniy, posfinx, posfiny;
	public GameObject paredes;

	public BotonRojoRaro() {}

	/// <summary>
	/// Without an else branch, a release freezes the walls mid-slide. Pressing again resumes from
	/// that point.
	/// </summary>
	public virtual void Update(){
		if(bajando){
			float x = Mathf.Lerp(paredes.transform.position.x,posfinx,Time.deltaTime);
			Vector3 posx = paredes.transform.position;
			posx.x = x;
			paredes.transform.position = posx;
			float y = Mathf.Lerp(paredes.transform.position.y,posfiny,Time.deltaTime);
			Vector3 posy = paredes.transform.position;
			posy.y = y;
			paredes.transform.position = posy;
		}
	}
	
	public virtual void OnTriggerEnter(Collider other) => bajando = true;
	
	public virtual void OnTriggerExit(Collider other) => bajando = false;
}
