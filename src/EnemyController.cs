/*
 * Runs one pooled enemy as a four-state sprite machine driven by Update. A randomized timer
 * chooses between shooting, which damages the player through GameScript at the moment of the
 * choice, and moving. Each state steps through its own sprite frames and enables only its own
 * group of hit-zone colliders. checkHit tests the active group, and takeHit subtracts health and
 * credits the kill once, on the switch to DEAD. After the dead frames finish, Update calls
 * disappear to fade the enemy out, and appear rebuilds health, state and timers each time the
 * enemy is brought back.
 */
using UnityEngine;

public class EnemyController : MonoBehaviour {

	/// <summary>
	/// Within this class, only an enemy with id 6 ever switches to MOVING, through allowMove.
	/// </summary>
	public enum STATE{
		IDLE,
		SHOOT,
		DEAD,
		MOVING
	}

	public STATE enemyState;
	public string[] shootSpriteName;
	public string[] deadSpriteName;
	public string[] movingSpriteName;
	public string idleSpriteName;

	public float frameRate;

	/// <summary>
	/// Index of the next sprite frame in the current state's array; 0 means the state's first frame
	/// has not been shown yet.
	/// </summary>
	int frameCount;
	/// <summary>
	/// Seconds since the last frame change, compared against frameRate.
	/// </summary>
	float countTime;
	/// <summary>
	/// Each of these parents holds the hit-zone colliders for one pose, and Update activates only
	/// the one matching enemyState.
	/// </summary>
	public GameObject idleCollideCheck;
	public GameObject shootCollideCheck;
	public GameObject movingCollideCheck;
	public GameObject bloodImage;

	GameObject shootText;
	GameObject continousShot;
	GameObject gameScript;

	UISprite currentSprite;

	[Header("Sounds")]
	public AudioClip[] soundDead;
	public AudioClip soundAk;
	public AudioClip soundPistol;

	[Header("Enemy Propeties")]
	public int id;
	public float maxhealth;
	public float timeToShoot;
	public float attack;
	public int maxMoving;
	/// <summary>
	/// Moves made since the last appear(); once this reaches maxMoving, the enemy only shoots.
	/// </summary>
	int countMove;
	/// <summary>
	/// Seconds since the last shoot or move decision.
	/// </summary>
	float actionTimeCount;
	int numberOfShoot;
	/// <summary>
	/// True from the kill until disappear() runs.
	/// </summary>
	bool isDead;

	float currentHealth;
	/// <summary>
	/// True means the next action is a move rather than a shot.
	/// </summary>
	bool allowMove;

	int selectedSection;
	int selectedLevel;
	// maxhealth and attack as set before the first appear(); each section raise starts from them.
	float baseMaxhealth = -1;
	float baseAttack;


	// Use this for initialization
	void Start () {
		allowMove = false;
		currentSprite = GetComponent<UISprite> ();
		// checkHit and takeHit use these tagged objects, so each tag must exist in the scene when
		// Start runs.
		shootText = GameObject.FindGameObjectWithTag ("ShootText");
		continousShot = GameObject.FindGameObjectWithTag ("CShot");
		gameScript = GameObject.FindGameObjectWithTag ("GameScript");
	}

	/// <summary>
	/// A hit that takes health to zero or below restarts the frame counter on the dead animation
	/// and credits the kill, score, sound and counters. A DEAD enemy is not credited again, so a
	/// shot through two zones or a grenade after the kill counts the kill once.
	/// </summary>
	public void takeHit(float damage, int score){
		currentHealth -= damage;
		if (currentHealth <= 0 && enemyState != EnemyController.STATE.DEAD) {
			frameCount = 0;
			enemyState = EnemyController.STATE.DEAD;
			isDead = true;
			gameScript.GetComponent<PlayerProperties> ().totalStageKill += 1;
			gameScript.GetComponent<GameScript> ().addScore (score);
			SoundManager.instance.PlayRandomSound (soundDead);
			Constant.addKillCount (1);
		}
	}

	bool hit;
	/// <summary>
	/// Returns true if the world origin lies inside any hit-zone collider of the group for the
	/// current state, and false while DEAD. Every overlapping child is processed, so a point inside
	/// two zones applies both hits, and a headShot child deals double damage. A child with any
	/// other name still plays the blood and the label but deals no damage.
	/// </summary>
	public bool checkHit(float damage){
		hit = false;
		Vector3 aimPoint = Vector3.zero;
		if (gameScript.GetComponent<GameScript> ().isAim) {
			aimPoint = Vector3.zero;
		} else {
			aimPoint = gameScript.GetComponent<GameScript> ().playerHand.transform.localPosition + new Vector3 (-150, 150, 0);
			Debug.Log ("aimPoint   " + aimPoint);
		}
		switch (enemyState) {
		case EnemyController.STATE.IDLE:
			foreach (Transform child in idleCollideCheck.transform) {
				if (child.GetComponent<PolygonCollider2D> ().OverlapPoint (Vector3.zero)) {
					bloodImage.transform.position = Vector3.zero;
					bloodImage.GetComponent<MyNGUIAnimation> ().hideObjectWhenAnimationEnd ();
					bloodImage.GetComponent<MyNGUIAnimation> ().startAnimation ();
					if (child.name.Equals ("headShot")) {
						shootText.GetComponent<UISprite> ().spriteName = "headshoot";
						takeHit (damage * 2, gameScript.GetComponent<GameScript> ().headShotScore);
						gameScript.GetComponent<GameScript> ().player.headShootCount += 1;
						Constant.addHeadShotCount (1);
					} else if (child.name.Equals ("bodyShot")) {
						shootText.GetComponent<UISprite> ().spriteName = "bodyshoot";
						takeHit (damage, gameScript.GetComponent<GameScript> ().bodyShotScore);
						gameScript.GetComponent<GameScript> ().player.bodyShootCount += 1;
					} else if (child.name.Equals ("footShot")) {
						shootText.GetComponent<UISprite> ().spriteName = "footshoot";
						takeHit (damage, gameScript.GetComponent<GameScript> ().footShotScore);
						gameScript.GetComponent<GameScript> ().player.footShootCount += 1;
					}
					// The label shows whichever sprite name was set last and is placed at a fixed
					// world position, not at the enemy.
					shootText.GetComponent<ShootText> ().show ();
					shootText.transform.position = new Vector3 (0 , 0.05f, 0);
					// The combo label appears only when the player's streak is above zero, reading
					// for example "3 hits".
					if (gameScript.GetComponent<GameScript> ().player.continousShot > 0) {
						continousShot.GetComponent<ContinousShotText> ().show (gameScript.GetComponent<GameScript> ().player.continousShot + " hits");
						continousShot.transform.position = new Vector3 (1, 0.3f, 0);
					}
					hit = true;
				}
			}
			break;
		case EnemyController.STATE.SHOOT:
			foreach (Transform child in shootCollideCheck.transform) {
				if (child.GetComponent<PolygonCollider2D> ().OverlapPoint (Vector3.zero)) {
					bloodImage.transform.position = Vector3.zero;
					bloodImage.GetComponent<MyNGUIAnimation> ().hideObjectWhenAnimationEnd ();
					bloodImage.GetComponent<MyNGUIAnimation> ().startAnimation ();
					if (child.name.Equals ("headShot")) {
						shootText.GetComponent<UISprite> ().spriteName = "headshoot";
						takeHit (damage * 2, gameScript.GetComponent<GameScript> ().headShotScore);
						gameScript.GetComponent<GameScript> ().player.headShootCount += 1;
						Constant.addHeadShotCount (1);
					} else if (child.name.Equals ("bodyShot")) {
						shootText.GetComponent<UISprite> ().spriteName = "bodyshoot";
						takeHit (damage, gameScript.GetComponent<GameScript> ().bodyShotScore);
						gameScript.GetComponent<GameScript> ().player.bodyShootCount += 1;
					} else if (child.name.Equals ("footShot")) {
						shootText.GetComponent<UISprite> ().spriteName = "footshoot";
						takeHit (damage, gameScript.GetComponent<GameScript> ().footShotScore);
						gameScript.GetComponent<GameScript> ().player.footShootCount += 1;
					}
					shootText.GetComponent<ShootText> ().show ();
					shootText.transform.position = new Vector3 (0 , 0.05f, 0);
					if (gameScript.GetComponent<GameScript> ().player.continousShot > 0) {
						continousShot.GetComponent<ContinousShotText> ().show (gameScript.GetComponent<GameScript> ().player.continousShot + " hits");
						continousShot.transform.position = new Vector3 (1, 0.3f, 0);
					}
					hit = true;
				}
			}
			break;
		// A dead enemy takes no hits, so hit stays false.
		case EnemyController.STATE.DEAD:
			break;
		case EnemyController.STATE.MOVING:
			foreach (Transform child in movingCollideCheck.transform) {
				if (child.GetComponent<PolygonCollider2D> ().OverlapPoint (Vector3.zero)) {
					bloodImage.transform.position = Vector3.zero;
					bloodImage.GetComponent<MyNGUIAnimation> ().hideObjectWhenAnimationEnd ();
					bloodImage.GetComponent<MyNGUIAnimation> ().startAnimation ();
					if (child.name.Equals ("headShot")) {
						shootText.GetComponent<UISprite> ().spriteName = "headshoot";
						takeHit (damage * 2, gameScript.GetComponent<GameScript> ().headShotScore);
						gameScript.GetComponent<GameScript> ().player.headShootCount += 1;
						Constant.addHeadShotCount (1);
					} else if (child.name.Equals ("bodyShot")) {
						shootText.GetComponent<UISprite> ().spriteName = "bodyshoot";
						takeHit (damage, gameScript.GetComponent<GameScript> ().bodyShotScore);
						gameScript.GetComponent<GameScript> ().player.bodyShootCount += 1;
					} else if (child.name.Equals ("footShot")) {
						shootText.GetComponent<UISprite> ().spriteName = "footshoot";
						takeHit (damage, gameScript.GetComponent<GameScript> ().footShotScore);
						gameScript.GetComponent<GameScript> ().player.footShootCount += 1;
					}
					shootText.GetComponent<ShootText> ().show ();
					shootText.transform.position = new Vector3 (0 , 0.05f, 0);
					if (gameScript.GetComponent<GameScript> ().player.continousShot > 0) {
						continousShot.GetComponent<ContinousShotText> ().show (gameScript.GetComponent<GameScript> ().player.continousShot + " hits");
						continousShot.transform.position = new Vector3 (1, 0.3f, 0);
					}
					hit = true;
				}
			}
			break;
		}
		return hit;
	}

	/// <summary>
	/// Brings an inactive enemy back at full health in IDLE with all counters cleared. Sections 3
	/// to 6 raise health and attack by 10 to 40 percent of the values set before the first
	/// appear(), for example maxhealth 100 in section 4 becomes 120 at every appear().
	/// </summary>
	public void appear(){
		selectedSection = PlayerPrefs.GetInt (Constant.LAST_SELECTED_SECTION, 0);
		selectedLevel = PlayerPrefs.GetInt (Constant.LAST_SELECTED_LEVEL, 1);
		// -1 marks the base values as not yet captured, so only the first call stores them and
		// later calls never compound the raise.
		if (baseMaxhealth < 0) {
			baseMaxhealth = maxhealth;
			baseAttack = attack;
		}
		maxhealth = baseMaxhealth;
		attack = baseAttack;

		// Section 0, which is the default, and sections 1, 2 or above 6 keep the base values; for
		// example, attack 10 in section 6 becomes 14.
		if (selectedSection == 3) {
			maxhealth = maxhealth + ((maxhealth * 10) / 100);
			attack = attack + ((attack * 10) / 100);
		} else if (selectedSection == 4) {
			maxhealth = maxhealth + ((maxhealth * 20) / 100);
			attack = attack + ((attack * 20) / 100);
		} else if (selectedSection == 5) {
			maxhealth = maxhealth + ((maxhealth * 30) / 100);
			attack = attack + ((attack * 30) / 100);
		} else if (selectedSection == 6) {
			maxhealth = maxhealth + ((maxhealth * 40) / 100);
			attack = attack + ((attack * 40) / 100);
		}
		countTime = 0;
		frameCount = 0;
		actionTimeCount = 0;
		countMove = 0;
		allowMove = false;
		isDead = false;
		enemyState = EnemyController.STATE.IDLE;
		// currentHealth is set only here, so it is zero until the first appear().
		currentHealth = maxhealth;
		gameObject.SetActive (true);
		// Rewinding and then disabling the alpha tween undoes the fade left by disappear().
		GetComponent<TweenAlpha> ().ResetToBeginning ();
		GetComponent<TweenAlpha> ().enabled = false;
	}

	public void disappear(){
		// Setting the tween from 1 to 0 and playing it forward fades the enemy out; clearing
		// isDead stops Update from starting the fade again on the next frame.
		GetComponent<TweenAlpha> ().enabled = true;
		GetComponent<TweenAlpha> ().from = 1;
		GetComponent<TweenAlpha> ().to = 0;
		GetComponent<TweenAlpha> ().PlayForward ();
		isDead = false;
	}

	public void hidden(){
		gameObject.SetActive (false);
	}

	/// <summary>
	/// The scale tween is set to start at the current scale and aim 0.15 larger, then rewound and
	/// disabled so it does not play until it is enabled again.
	/// </summary>
	public void resetScaleTween(){
		GetComponent<TweenScale> ().from = gameObject.transform.localScale;
		GetComponent<TweenScale> ().to = gameObject.transform.localScale + new Vector3 (0.15f, 0.15f, 0);
		GetComponent<TweenScale> ().ResetToBeginning ();
		GetComponent<TweenScale> ().enabled = false;
	}

	void Update () {
		actionTimeCount += Time.deltaTime;
		// A new Random.Range value is drawn every frame, so the action fires on the first frame
		// the timer passes a fresh draw between timeToShoot and timeToShoot + 2; with timeToShoot
		// 3 it can fire anywhere from 3 to 5 seconds. A DEAD enemy never acts.
		if (actionTimeCount >= Random.Range (timeToShoot, timeToShoot + 2f) && enemyState != EnemyController.STATE.DEAD) {
			actionTimeCount = 0;
			if (countMove >= maxMoving) {
				allowMove = false;
			}
			if (!allowMove) {
				numberOfShoot++;
				enemyState = EnemyController.STATE.SHOOT;
				// The player takes the damage at the decision, before any shoot frame plays.
				gameScript.GetComponent<GameScript> ().playerTakeHit (attack);
				// An enemy with id 6 alternates, so after each shot its next action is a move,
				// until maxMoving moves are used up.
				if (id == 6) {
					allowMove = true;
				}
			} else {
				countMove++;
				enemyState = EnemyController.STATE.MOVING;
				// Clearing allowMove after a move makes the next action a shot.
				allowMove = false;
			}

		}
		switch (enemyState) {
		case EnemyController.STATE.IDLE:
			currentSprite.spriteName = idleSpriteName;
			idleCollideCheck.SetActive (true);
			shootCollideCheck.SetActive (false);
			if (movingCollideCheck != null) {
				movingCollideCheck.SetActive (false);
			}
			break;
		case EnemyController.STATE.SHOOT:
			idleCollideCheck.SetActive (false);
			shootCollideCheck.SetActive (true);
			if (movingCollideCheck != null) {
				movingCollideCheck.SetActive (false);
			}
			// Frame 0 is shown at once together with the gunshot sound, and each later frame waits
			// frameRate seconds. After the last frame the enemy waits one more frameRate before
			// returning to IDLE. With three frames and frameRate 0.1, frames change at about 0,
			// 0.1 and 0.2 seconds, and IDLE returns at about 0.3.
			if (frameCount == 0) {
				currentSprite.spriteName = shootSpriteName [frameCount];
				frameCount++;
				// ids 1, 6 and 9 play the pistol sound, and every other id plays the AK sound.
				if (id == 1 || id == 6 || id == 9) {
					SoundManager.instance.PlaySound (soundPistol);
				} else {
					SoundManager.instance.PlaySound (soundAk);
				}
			} else if (frameCount < shootSpriteName.Length) {
				countTime += Time.deltaTime;
				if (countTime >= frameRate) {
					currentSprite.spriteName = shootSpriteName [frameCount];
					countTime = 0;
					frameCount++;
				}
			} else {
				countTime += Time.deltaTime;
				if (countTime >= frameRate) {
					currentSprite.spriteName = idleSpriteName;
					enemyState = EnemyController.STATE.IDLE;
					frameCount = 0;
					countTime = 0;
				}
			}
			break;
		case EnemyController.STATE.DEAD:
			idleCollideCheck.SetActive (false);
			shootCollideCheck.SetActive (false);
			if (movingCollideCheck != null) {
				movingCollideCheck.SetActive (false);
			}
			// The dead frames follow the same timing, but the last frame stays up and the enemy
			// never returns to IDLE from here.
			if (frameCount == 0) {
				currentSprite.spriteName = deadSpriteName [frameCount];
				frameCount++;
			} else if (frameCount < deadSpriteName.Length) {
				countTime += Time.deltaTime;
				if (countTime >= frameRate) {
					currentSprite.spriteName = deadSpriteName [frameCount];
					countTime = 0;
					frameCount++;
				}
			} else {
				// isDead is true only until disappear() clears it, so this branch starts the fade
				// once, although it is reached on every later frame.
				if (isDead) {
					disappear ();
				}
			}
			break;
		case EnemyController.STATE.MOVING:
			idleCollideCheck.SetActive (false);
			shootCollideCheck.SetActive (false);
			// MOVING enables movingCollideCheck directly, so any enemy that can reach MOVING needs
			// it assigned.
			movingCollideCheck.SetActive (true);
			if (frameCount == 0) {
				currentSprite.spriteName = movingSpriteName [frameCount];
				frameCount++;
				if (GetComponent<TweenScale> () != null) {
					// Each move tweens the scale toward 0.05 larger than the current scale, so the
					// target grows from wherever the previous move left it.
					GetComponent<TweenScale> ().from = gameObject.transform.localScale;
					GetComponent<TweenScale> ().to = gameObject.transform.localScale + new Vector3 (0.05f, 0.05f, 0);
					GetComponent<TweenScale> ().enabled = true;
					GetComponent<TweenScale> ().PlayForward ();
				}
			} else if (frameCount < movingSpriteName.Length) {
				countTime += Time.deltaTime;
				if (countTime >= frameRate) {
					currentSprite.spriteName = movingSpriteName [frameCount];
					countTime = 0;
					frameCount++;
				}
			} else {
				// After the last moving frame the enemy waits one frameRate and returns to IDLE,
				// as SHOOT does.
				countTime += Time.deltaTime;
				if (countTime >= frameRate) {
					currentSprite.spriteName = idleSpriteName;
					enemyState = EnemyController.STATE.IDLE;
					frameCount = 0;
					countTime = 0;
				}
			}
			break;
		}
	}
}
