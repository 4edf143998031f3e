/*
 * Steps a two-page help dialog: the first nextHelp call swaps page one for page two, and the
 * second restores page one, hides the dialog and rewinds its position tween.
 */
using UnityEngine;

public class DialogHelp : MonoBehaviour {

	public GameObject help1;
	public GameObject help2;
	int count;

	// Use this for initialization
	void Start () {
		count = 0;
		help1.SetActive (true);
		help2.SetActive (false);
	}

	public void nextHelp(){
		if (count == 0) {
			help1.SetActive (false);
			help2.SetActive (true);
			count++;
		} else if (count == 1) {
			help1.SetActive (true);
			help2.SetActive (false);
			gameObject.SetActive (false);
			GetComponent<TweenPosition> ().ResetToBeginning ();
			count = 0;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
