/*
 * A ball variant that reacts to trigger tags on entry. It is pushed by springs and speed pads, and
 * it dies in mouths and holes through the inherited Morir. In a "BolaDentro" trigger it stops and
 * snaps to the trigger's centre. It teleports once per "LOL" tag.
 */
using UnityEngine;

[System.Serializable]
public class BolaEncaja : Esfera {
	
	public BolaEncaja() {}

	public override void OnTriggerEnter (Collider other){
		if(other.CompareTag("Muelle")){
			rigidbody.AddForce(Vector3.forward * -10, ForceMode.Impulse);
			if(sonido){
				asource.PlayOneShot(sonidos[1]);
			}
			// The growth starts at z < -2 here instead of -4, so z = -3 gives a scale of 0.9 and z
			// = -5 gives 1.5.
			if(transform.position.z < -2){
				transform.localScale = new Vector3(-transform.position.z*0.3f,-transform.position.z*0.3f,-transform.position.z*0.3f);
			}
			else transform.localScale = new Vector3(1,1,1);
		}
		else if(other.CompareTag("BolaDentro")){
			if(sonido){
				asource.PlayOneShot(sonidos[0]);
			}
			gui.bolasdentro++;
			// With mover false, the inherited Update zeroes the velocity every frame, so the ball
			// stays at the snapped position.
			mover=false;
			transform.position = other.transform.position;
		}
		else if(other.CompareTag("Boca")){
			// Stops the mouth's open and close cycle so that it keeps its current state while the
			// ball shrinks.
			other.GetComponent<CerrarAbrirBoca>().nocomido = false;
			StartCoroutine(Morir(other));
		}
		else if(other.CompareTag("Agujero")){
			StartCoroutine(Morir(other));
		}
		else if(other.CompareTag("Speed")){
			rigidbody.AddForce(other.GetComponent<Speed>().direccion*-10, ForceMode.Impulse);
		}
		else if(other.CompareTag("Tele")){
			if(gameObject.tag.Equals("Untagged")){
				gameObject.tag = "LOL";
				transform.position = other.GetComponent<Teletransporte>().posicion;
			}
		}
	}
}
