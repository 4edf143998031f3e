using UnityEngine;

/// <summary>
/// Destroys the explosion effect half a second after it spawns.
/// </summary>
public class Explosion : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Destroy (gameObject, 0.5f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
