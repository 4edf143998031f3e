using UnityEngine;

/// <summary>
/// Level-select screen. Its children are the LevelScript tiles; the selection is shared with them
/// through the static fields.
/// </summary>
public class LevelSelectScript : MonoBehaviour {
	public static int selectedSection;
	public static int selectedLevel;

	// Before the tiles' Start, so they refresh against the last saved selection.
	void Awake () {
		selectedSection = Constant.getLastSelectedSection ();
		selectedLevel = Constant.getLastSelectedLevel ();
	}

	public void deSelectAllLevel () {
		foreach (Transform child in transform) {
			child.GetComponent<LevelScript> ().deselect ();
		}
	}
}
