using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Hand that is dragged by touch inside a boundary box, tilts when at the top edge, and plays a
/// shooting sprite sequence.
/// </summary>
public class HandController : MonoBehaviour {

	Vector3 offset;
	Vector3 lastPos;
	Vector3 lastPosDelta;
	Vector3 delta;

	//Left, Right, Top, Bot
	public float[] boundaryLeftRighTopBot;
	public float frameRate;
	public float handRoateSpeed;
	int frameCount;
	float countTime;

	UISprite currentSprite;
	public string[] shootSpriteName;
	bool isShooting;
	public string idleSpriteName;
	GameObject currentStage;

	public Transform bulletSpawn;
	public GameObject bulletPrefab;
	List<GameObject> bulletList;

	public UILabel debugText;
	Vector3 touchPos;

	// Use this for initialization
	void Start () {
		currentSprite = GetComponent<UISprite> ();
		countTime = 0;
		frameCount = 0;
		bulletList = new List<GameObject> ();
		currentStage = GameObject.FindGameObjectWithTag("Stage");
	}

	public void shoot() {
		isShooting = true;
		// The bullet is parented to bulletSpawn, so it starts out moving with the hand.
		Instantiate (bulletPrefab, bulletSpawn);
	}

	void handleMouseClick() {
		//Drag
		if (Input.GetMouseButtonDown (0)) {
			// Save mouse position where you clicked X,Y render base on custom Boundary
			lastPos = Input.mousePosition;
			lastPosDelta = Input.mousePosition;

			// Initialize the offset vector, its 1st x,y postion - mouse x,y position. This prevent the magnet like effect of the dragged object
			offset = transform.localPosition - lastPos;
		} else if (Input.GetMouseButton (0)) {
			// Save the Hand position and stop if it hit left,right,top,bot
			delta = Input.mousePosition - lastPosDelta;
			// The world position is set first, then read back and clamped into localPosition, so
			// the clamp works on world coordinates.
			transform.position = Input.mousePosition + offset;
			transform.localPosition = new Vector3(Mathf.Clamp(transform.position.x, boundaryLeftRighTopBot[0], boundaryLeftRighTopBot[1]), Mathf.Clamp(transform.position.y, boundaryLeftRighTopBot[3], boundaryLeftRighTopBot[2]), 0);

			//Force Hand Position.y = Top Boundary when Hand is tilt
			if(transform.localEulerAngles.z!=0) {
				// While the hand is tilted, it stays pinned to the top edge so it can't move down.
				transform.localPosition = new Vector3(transform.localPosition.x,boundaryLeftRighTopBot[2],transform.localPosition.z);
			}

			// Keep Postion when Hand reach bottom
			if (transform.localPosition.y == boundaryLeftRighTopBot [3]) {
				// At the bottom edge the offset is re-based to the touch, so dragging back up
				// responds at once instead of first making up the overshoot.
				offset = transform.localPosition - Input.mousePosition;
			}

			// Drag Down
			if (delta.y > 0) {
				//Only enable tilt when Y position = Top
				if (transform.localPosition.y == boundaryLeftRighTopBot [2]) {
					// Rotate hand negatively relative to y postion to default NGUI mouse rotation rotation = y/100 
					transform.Rotate (0, 0, -delta.y / handRoateSpeed);
					//Rotate left but force Hand Position.y to equal Top Boundary
					if(transform.localEulerAngles.z <=330)
					transform.localEulerAngles = new Vector3 (0, 0, 330);
				}
			}

			// Drag Up
			if (delta.y < 0) {
				//Only enable rotate when Y position = Top
				if (transform.localPosition.y == boundaryLeftRighTopBot [2]) {
					// Rotate hand negatively relative to y postion to default NGUI mouse rotation rotation = y/100 //Rotate right but force Hand Position.y to equal Top Boundary
					transform.Rotate (0, 0, -delta.y / handRoateSpeed);
					// localEulerAngles.z lies in 0..360, so a left tilt reads as about 330..359;
					// any value under 359 keeps the hand pinned to the top.
					if (transform.localEulerAngles.z < 359) {
						transform.localPosition = new Vector3(transform.localPosition.x,boundaryLeftRighTopBot[2],transform.localPosition.z);
					}
					if (transform.localEulerAngles.z >= 0) {
						// Keep Postion when Hand reach top
						if (transform.localEulerAngles.z < 330) {
							// A value under 330 means the rotation went past 0 and wrapped, so it
							// is snapped upright and the offset is re-based to stop a jump.
							transform.localEulerAngles = new Vector3 (0, 0, 0);
							offset = transform.localPosition - Input.mousePosition;
						}
					}
				}
			}
			lastPosDelta = Input.mousePosition;
		}
	}

	/// <summary>
	/// Only the first touch is read; Stationary and Ended phases leave the hand unchanged.
	/// </summary>
	void handleTouch() {
		if (Input.touchCount > 0 && Input.GetTouch (0).phase == TouchPhase.Began) {
			touchPos = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, 0);
			lastPos = touchPos;
			lastPosDelta = touchPos;
			offset = transform.localPosition - lastPos;
		}else if (Input.touchCount > 0 && Input.GetTouch (0).phase == TouchPhase.Moved) {
			touchPos = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, 0);
			delta = touchPos - lastPosDelta;
			// Uses the same clamp and tilt rules as the mouse drag path; any change must be made
			// in both.
			transform.position = touchPos + offset;
			transform.localPosition = new Vector3(Mathf.Clamp(transform.position.x, boundaryLeftRighTopBot[0], boundaryLeftRighTopBot[1]), Mathf.Clamp(transform.position.y, boundaryLeftRighTopBot[3], boundaryLeftRighTopBot[2]), 0);

			//Force Hand Position.y = Top Boundary when Hand is tilt
			if(transform.localEulerAngles.z!=0) {
				transform.localPosition = new Vector3(transform.localPosition.x,boundaryLeftRighTopBot[2],transform.localPosition.z);
			}

			// Keep Postion when Hand reach bottom
			if (transform.localPosition.y == boundaryLeftRighTopBot [3]) {
				offset = transform.localPosition - touchPos;
			}

			// Drag Down
			if (delta.y > 0) {
				//Only enable tilt when Y position = Top
				if (transform.localPosition.y == boundaryLeftRighTopBot [2]) {
					// Rotate hand negatively relative to y postion to default NGUI mouse rotation rotation = y/100 
					transform.Rotate (0, 0, -delta.y / handRoateSpeed);
					//Rotate left but force Hand Position.y to equal Top Boundary
					if(transform.localEulerAngles.z <=330)
						transform.localEulerAngles = new Vector3 (0, 0, 330);
				}
			}

			// Drag Up
			if (delta.y < 0) {
				//Only enable rotate when Y position = Top
				if (transform.localPosition.y == boundaryLeftRighTopBot [2]) {
					// Rotate hand negatively relative to y postion to default NGUI mouse rotation rotation = y/100 //Rotate right but force Hand Position.y to equal Top Boundary
					transform.Rotate (0, 0, -delta.y / handRoateSpeed);
					if (transform.localEulerAngles.z < 359) {
						transform.localPosition = new Vector3(transform.localPosition.x,boundaryLeftRighTopBot[2],transform.localPosition.z);
					}
					if (transform.localEulerAngles.z >= 0) {
						// Keep Postion when Hand reach top
						if (transform.localEulerAngles.z < 330) {
							transform.localEulerAngles = new Vector3 (0, 0, 0);
							offset = transform.localPosition - touchPos;
						}
					}
				}
			}
			lastPosDelta = touchPos;
		}
	}

	// Update is called once per frame
	void Update () {
		// Exit if game is pausing
		if (Time.timeScale == 0) {
			return;
		}

		// Only touch input is polled; the mouse path is never called from Update.
		handleTouch ();
		//Fire Upset Sprite Animation
		if (isShooting) {
			// The first shooting frame is shown at once, and each later frame waits frameRate
			// seconds.
			if (frameCount == 0) {
				currentSprite.spriteName = shootSpriteName [frameCount];
				frameCount++;
			} else if (frameCount < shootSpriteName.Length) {
				countTime += Time.deltaTime;
				if (countTime >= frameRate) {
					currentSprite.spriteName = shootSpriteName [frameCount];
					countTime = 0f;
					frameCount++;
				}
			} else {
				countTime += Time.deltaTime;
				if (countTime>=frameRate) {
					currentSprite.spriteName = idleSpriteName;
					isShooting = false;
					frameCount = 0;
					countTime = 0;
				}
			}
		}
	}
}
