using UnityEngine;

public class Cloud : MonoBehaviour {

	public Cloud(){
		
	}

	/// <summary>
	/// Rewinds the drift tween to its start position and plays it again.
	/// </summary>
	public void reset(){
		GetComponent<TweenPosition> ().ResetToBeginning ();
		GetComponent<TweenPosition> ().PlayForward ();
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
