/*
 * Component holding only a public direction vector, editable in the inspector.
 */
using UnityEngine;

[System.Serializable]
public class Speed : MonoBehaviour {
	
	public Vector3 direccion = new Vector3();
	
}
