using UnityEngine;

/// <summary>
/// Streak label such as "3 hits": the hit label's pop and fade, with its own text.
/// </summary>
public class ContinousShotText : ShootText {

	public void show (string text) {
		GetComponent<UILabel> ().text = text;
		show ();
	}
}
