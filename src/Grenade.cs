/*
 * Throws the grenade on spawn with a set force and spin. When blowUp is called, it hits each enemy
 * that the EnemyGenerator reports as visible, spawns an explosion, plays a sound and destroys
 * itself. blowUp uses gameScript, which Start finds by the GameScript tag, so blowUp must not run
 * before Start.
 */
using UnityEngine;

public class Grenade : MonoBehaviour {

	public float rotateSpeed;
	public Vector2 throwForce;
	public AudioClip soundExplode;
	public GameObject explosionPrefab;
	GameScript gameScript;
	GameObject explosion;

	// Use this for initialization
	void Start () {
		GetComponent<Rigidbody2D> ().AddForce (throwForce);
		GetComponent<Rigidbody2D> ().AddTorque (rotateSpeed);
		gameScript = GameObject.FindGameObjectWithTag ("GameScript").GetComponent<GameScript> ();
	}

	public void blowUp() {
		// The visible-enemy list is fetched again on every pass, so the loop bound is reread on
		// each iteration.
		for (int i = 0; i < gameScript.GetComponent<EnemyGenerator> ().getVisibleEnemy().Count; i++) {
			gameScript.GetComponent<EnemyGenerator> ().getVisibleEnemy () [i].GetComponent<EnemyController> ().takeHit (99999f, 6);
		}

		// In aim mode the explosion is parented to the current stage at a fixed local position,
		// instead of at the grenade's world position.
		if (gameScript.isAim) {
			explosion = Instantiate (explosionPrefab, gameScript.currentStage.transform, false);
			explosion.transform.localPosition = new Vector3 (1500, 1500, 0);
		} else {
			Instantiate (explosionPrefab, transform.position, Quaternion.identity);
		}

		SoundManager.instance.PlaySound (soundExplode);

		Destroy (gameObject);
	}

	// Update is called once per frame
	void Update () {

	}
}
