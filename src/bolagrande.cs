/*
 * A ball variant with a weaker spring impulse, -5 instead of -10. It ignores "Agujero" holes, so
 * it can only die in a mouth. Its other tag reactions match the base Esfera.
 */
using UnityEngine;

[System.Serializable]
public class BolaGrande : Esfera {
	
	public BolaGrande() {}

	public override void OnTriggerEnter (Collider other) {
		if(other.CompareTag("Muelle")){
			rigidbody.AddForce(Vector3.forward * -5, ForceMode.Impulse);
			if(sonido){
				asource.PlayOneShot(sonidos[1]);
			}				
		}
		else if(other.CompareTag("BolaDentro")){
			// The counter rises here but nothing stops the ball. The inherited OnTriggerExit
			// lowers it again when the ball leaves.
			gui.bolasdentro++;
			if(sonido){
				asource.PlayOneShot(sonidos[0]);
			}
		}
		else if(other.CompareTag("Agujero")){ return;}
		else if(other.CompareTag("Speed")){
			rigidbody.AddForce(other.GetComponent<Speed>().direccion*-10, ForceMode.Impulse);
		}else if(other.CompareTag("Boca")){
			other.GetComponent<CerrarAbrirBoca>().nocomido = false;
			StartCoroutine(Morir(other));
		}else if(other.CompareTag("Tele")){
			if(gameObject.tag.Equals("Untagged")){
				gameObject.tag = "LOL";
				transform.position = other.GetComponent<Teletransporte>().posicion;
			}
		}		
	}
}
