using UnityEngine;

/// <summary>
/// Fades this widget from opaque to transparent once, when the scene starts.
/// </summary>
public class FadeScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GetComponent<TweenAlpha> ().ResetToBeginning ();
		GetComponent<TweenAlpha> ().enabled = true;
		GetComponent<TweenAlpha> ().from = 1;
		GetComponent<TweenAlpha> ().to = 0;
		GetComponent<TweenAlpha> ().PlayForward ();
	}
	
	// Update is called once per frame
	void Update () {

	}
}
