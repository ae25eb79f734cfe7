using UnityEngine;

/// <summary>
/// A component with no behaviour; its lifecycle methods are empty.
/// </summary>
[System.Serializable]
public class Muelle : MonoBehaviour {
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
}
