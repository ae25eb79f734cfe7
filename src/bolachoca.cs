/*
 * A ball variant whose force scale is 100 times the stored speed setting, dropped back to the
 * stored setting while it stays in a "BolaDentro" trigger and restored on exit. On leaving a
 * "Tele" trigger it retags itself "Grumpy" instead of "Untagged", and CajaColl reacts to that tag.
 */
using UnityEngine;

[System.Serializable]
public class BolaChoca : Esfera {
	public float aux;

	public BolaChoca() {}

	public override void Start() {
		velocidad = 100*PlayerPrefs.GetFloat("VELOCIDAD",1f);
		// The full speed is kept in aux so that the inside speed and the restored speed come from
		// it: a setting of 1 gives 100 outside and 1 inside.
		aux = velocidad;
		sonido = (PlayerPrefs.GetInt("SONIDO",1)==1);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		division = Screen.width / Screen.height;
	}

	public override void OnTriggerStay (Collider other){
		if(other.CompareTag("BolaDentro")){
			rigidbody.mass = 10;
			velocidad = aux/100;
			animationcomer.Play();
			Quaternion rotation = transform.rotation;
			rotation.y = 180;
			transform.rotation = rotation;
		}
	}
	
	public override void OnTriggerExit (Collider other){
		if(other.CompareTag("BolaDentro")){
			gui.bolasdentro--;
			// Mass goes back to 100 here, where the base class uses 1.
			rigidbody.mass = 100;
			velocidad = aux;
			if(sonido){
				asource.PlayOneShot(sonidos[2]);
			}
		}
		else if(other.CompareTag("Tele")){
			if(gameObject.tag.Equals("LOL")){
				gameObject.tag = "Grumpy";
			}
		}
	}
}
