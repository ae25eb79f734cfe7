/*
 * Component holding only a public position vector, editable in the inspector.
 */
using UnityEngine;

[System.Serializable]
public class Teletransporte : MonoBehaviour {
	public Vector3 posicion = new Vector3();
}
