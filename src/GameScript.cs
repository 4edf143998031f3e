using UnityEngine;

/// <summary>
/// Game-play hub on the object tagged GameScript, beside PlayerProperties and EnemyGenerator: the
/// aim and zoom state the stage works on, the player's score and damage, and the fire button.
/// </summary>
public class GameScript : MonoBehaviour {
	// Read by StageControl; set from the saved settings when the game starts.
	public static bool isUseAccSensivity;
	public static float currentAimSensivity;

	public bool isAim;
	public GameObject currentStage;
	public GameObject playerHand;
	public GameObject aimImage;
	public UIRoot root;
	public float zoomLevelX;
	//Left, Right, Top, Bot
	public float[] boundaryLeftRighTopBot;
	public Vector2 aimPoint;
	public int headShotScore, bodyShotScore, footShotScore;
	public PlayerProperties player;

	void Awake () {
		player = GetComponent<PlayerProperties> ();
		isUseAccSensivity = Constant.isUseAccSensivity () == 1;
		currentAimSensivity = isUseAccSensivity ? Constant.getAccSensivity () : Constant.getTouchSensivity ();
	}

	public void addScore (int score) {
		player.score += score;
	}

	/// <summary>
	/// An enemy's shot: the damage comes off the player's health and the stage shakes.
	/// </summary>
	public void playerTakeHit (float damage) {
		player.health -= damage;
		currentStage.GetComponent<StageControl> ().shakeScreen = true;
	}

	/// <summary>
	/// Fire button: the hand shoots, every visible enemy is tested for a hit, and the streak grows
	/// by one when any was hit or starts over on a miss.
	/// </summary>
	public void fire () {
		playerHand.GetComponent<HandController> ().shoot ();
		bool hit = false;
		foreach (GameObject enemy in GetComponent<EnemyGenerator> ().getVisibleEnemy ()) {
			if (enemy.GetComponent<EnemyController> ().checkHit (player.attackDamage)) {
				hit = true;
			}
		}
		if (hit) {
			player.continousShot += 1;
		} else {
			player.continousShot = 0;
		}
	}
}
