using UnityEngine;

[System.Serializable]
public class camara : MonoBehaviour {
	// Use this for initialization
	public float velocidad;
	
	public virtual void Start () {
		// Stops the device screen from dimming or locking while this object is active.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
}
