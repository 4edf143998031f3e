/*
 * Holds player health, damage, score and shot counters; Awake scales health by player level, then
 * Start zeroes the shot counters.
 */
using UnityEngine;

public class PlayerProperties : MonoBehaviour {
	public float maxHealth;
	public float health;
	public int attackDamage;
	public int score;
	public int headShootCount, bodyShootCount, footShootCount;
	public int totalStageKill;
	public int continousShot;
	int playerLevel;


	void Awake () {
		playerLevel = Constant.getPlayerLevel();
		// Each level above 1 adds 500, so level 3 gets base plus 1000.
		maxHealth = Constant.PLAYER_BASE_HEALTH + 500 * (playerLevel - 1);
		health = maxHealth;
	}

	void Start() {
		headShootCount = 0;
		bodyShootCount = 0;
		footShootCount = 0;
		continousShot = 0;
	}


	void Update () {
		
	}
}
