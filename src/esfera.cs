/*
 * The base ball, pushed each frame by device tilt scaled by the stored speed setting. It grows as
 * it moves toward negative z. Trigger tags decide what happens: springs and speed pads give
 * impulses, "BolaDentro" updates the GUI counter, "Tele" teleports with a tag guard, and holes or
 * mouths start Morir. Subclasses override Start and the trigger handlers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class Esfera : MonoBehaviour {
	public Animation animationcomer;
	public float velocidad;
	public bool mover;
	public GameObject rend;
	public GUIJuego gui;
	public AudioClip[] sonidos;
	public AudioSource asource;
	public bool sonido;
	public LayerMask[] capas;
	public float division;

	public Esfera() {
		 mover = true;
		 sonido =true;
	} 


	public virtual void Start () {
		velocidad = PlayerPrefs.GetFloat("VELOCIDAD",10f);
		sonido =(PlayerPrefs.GetInt("SONIDO",1)==1);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Both sides are int, so a 1920x1080 screen gives 1.
		division = Screen.width / Screen.height;
	}
	
	public virtual void Update () {
		if(mover){
			// Tilt x is scaled by the aspect value and tilt y by 2. z gets a constant forward
			// force of 1000 on level 16 and 10 elsewhere.
			if(gui.nivel == 16) rigidbody.AddForce(new Vector3(division*2*Input.acceleration.x*velocidad, 2*Input.acceleration.y*velocidad, 1000));
			else rigidbody.AddForce(new Vector3(division*2*Input.acceleration.x*velocidad, 2*Input.acceleration.y*velocidad, 10));
			 // The scale is -0.3·z past z = -4, so z = -5 gives 1.5. Morir's shrinking is undone
			 // by this only while mover is true.
			 if(transform.position.z < -4){
				transform.localScale = new Vector3(-transform.position.z*0.3f,-transform.position.z*0.3f,-transform.position.z*0.3f);
			}
			else transform.localScale = new Vector3(1,1,1);
		}
		else{
			rigidbody.velocity = Vector3.zero;
		}
	}
	
	public virtual void OnTriggerEnter (Collider other) {
		if(other.CompareTag("Muelle")){
			rigidbody.AddForce(Vector3.forward * -10, ForceMode.Impulse);
			if(sonido){
				asource.PlayOneShot(sonidos[1]);
			}
		}
		else if(other.CompareTag("BolaDentro")){
			gui.bolasdentro++;
			if(sonido){
				asource.PlayOneShot(sonidos[0]);
			}
		}
		else if(other.CompareTag("Agujero")){
			StartCoroutine(Morir(other));
		}
		else if(other.CompareTag("Tele")){
			// The "LOL" tag marks a ball that was just teleported, so it is not sent again until
			// it leaves a Tele trigger and gets "Untagged" back.
			if(gameObject.tag.Equals("Untagged")){
				gameObject.tag = "LOL";
				transform.position = other.GetComponent<Teletransporte>().posicion;
			}
		}
		else if(other.CompareTag("Speed")){
			rigidbody.AddForce(other.GetComponent<Speed>().direccion*-10, ForceMode.Impulse);
		}else if(other.CompareTag("Boca")){
			other.GetComponent<CerrarAbrirBoca>().nocomido = false;
			StartCoroutine(Morir(other));
		}
	}
	
	public virtual void OnTriggerStay (Collider other){
		if(other.CompareTag("BolaDentro")){
			// Mass 10 while inside, 1 after exit.
			rigidbody.mass=10;
			animationcomer.Play();
			Quaternion rotation = transform.rotation;
			rotation.y = 180;
			transform.rotation = rotation;
		}
	}
	
	public virtual void OnTriggerExit (Collider other){
		if(other.CompareTag("BolaDentro")){
			gui.bolasdentro--;
			if(sonido){
				asource.PlayOneShot(sonidos[2]);
			}
			rigidbody.mass = 1;
		}
		else if(other.CompareTag("Tele")){
			if(gameObject.tag.Equals("LOL")){
				gameObject.tag = "Untagged";
			}
	}}
	
	/// <summary>
	/// The ball is frozen and placed 1 unit toward -z from the trigger. Its scale then drops by 1
	/// per second, frame by frame, until x reaches 0.2 or less. After that the renderer is hidden
	/// and gui.morir is set.
	/// </summary>
	public virtual IEnumerator Morir(Collider other){
			mover = false;
			transform.position = other.transform.position + new Vector3(0,0,-1);
			while(transform.localScale.x>0.2f){
				transform.localScale-=(new Vector3(1,1,1)*Time.deltaTime);
				yield return new WaitForEndOfFrame();
			}
			rend.renderer.enabled=false;
			gui.morir = true;
		
	}
}
