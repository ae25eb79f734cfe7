/*
 * Switches the linked box to mass 1 when a "Grumpy"-tagged object enters, and to mass 100 for any
 * other.
 */
using UnityEngine;

[System.Serializable]
public class CajaColl: MonoBehaviour {
	public GameObject caja;

	public CajaColl() {}

	public virtual void Start () {
	}
	
	public virtual void Update () {
	}
	
	public virtual void OnTriggerEnter(Collider other){
		if(other.CompareTag("Grumpy")) caja.rigidbody.mass=1;
		else caja.rigidbody.mass=100;
	}
}
