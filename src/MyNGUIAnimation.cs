using UnityEngine;

/// <summary>
/// Plays a sprite-frame animation on the UISprite beside it once, like the blood splash.
/// </summary>
public class MyNGUIAnimation : MonoBehaviour {
	public string[] spriteName;
	public float frameRate;
	int frameCount;
	float countTime;
	bool isPlaying;
	bool hideWhenEnd;

	public void hideObjectWhenAnimationEnd () {
		hideWhenEnd = true;
	}

	/// <summary>
	/// Shows the object and its first frame at once; each later frame waits frameRate seconds, and
	/// the last one holds one more frameRate.
	/// </summary>
	public void startAnimation () {
		gameObject.SetActive (true);
		GetComponent<UISprite> ().spriteName = spriteName [0];
		frameCount = 1;
		countTime = 0;
		isPlaying = true;
	}

	void Update () {
		if (!isPlaying) {
			return;
		}
		countTime += Time.deltaTime;
		if (countTime < frameRate) {
			return;
		}
		countTime = 0;
		if (frameCount < spriteName.Length) {
			GetComponent<UISprite> ().spriteName = spriteName [frameCount];
			frameCount++;
		} else {
			isPlaying = false;
			if (hideWhenEnd) {
				gameObject.SetActive (false);
			}
		}
	}
}
