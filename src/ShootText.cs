/*
 * Shows and fades a hit label: show makes it fully opaque, plays its scale tween and starts the
 * fade half a second later. hide rewinds both tweens and leaves the label transparent.
 */
using UnityEngine;

public class ShootText : MonoBehaviour {

	public ShootText(){
		
	}

	public void show(){
		GetComponent<TweenAlpha> ().value = 1f;
		GetComponent<TweenScale> ().enabled = true;
		GetComponent<TweenScale> ().PlayForward ();
		Invoke ("disappear", 0.5f);
	}

	private void disappear(){
		GetComponent<TweenAlpha> ().enabled = true;
		GetComponent<TweenAlpha> ().PlayForward ();
	}

	public void hide(){
		GetComponent<TweenAlpha> ().ResetToBeginning ();
		GetComponent<TweenAlpha> ().value = 0;
		GetComponent<TweenScale> ().ResetToBeginning ();
		GetComponent<TweenScale> ().enabled = false;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
