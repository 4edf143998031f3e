/*
 * Plays a shell-drop sound, throws the spawned object with a force and spin through its
 * Rigidbody2D, and destroys it after two seconds.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {

	public float rotateSpeed;
	public Vector2 throwForce;
	public AudioClip soundShellDrop;

	// Use this for initialization
	void Start () {
		SoundManager.instance.PlaySound (this.soundShellDrop);
		GetComponent<Rigidbody2D> ().AddForce (throwForce);
		GetComponent<Rigidbody2D> ().AddTorque (rotateSpeed);
		Destroy (gameObject, 2f);
	}
	
	void FixedUpdate () {
	}

	void Update(){
	}
}
