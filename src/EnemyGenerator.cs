using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Spawns enemies by reactivating random inactive children of the EnemyGroup object, keeping at
/// most maxEnemyCount active.
/// </summary>
public class EnemyGenerator : MonoBehaviour {
	public float timeAddNewEnemy;
	public int maxEnemyCount;
	float countTimeAddNewEnemy;
	int randomNumber;
	GameObject enemyGroup;
	// Use this for initialization
	void Start () {
		countTimeAddNewEnemy = 0;
		enemyGroup = GameObject.FindGameObjectWithTag ("EnemyGroup");
		StartCoroutine ("addNewEnemy");
	}

	private int countNumberOfEnemy(){
		int count = 0;
		foreach (Transform child in enemyGroup.transform) {
			if (child.gameObject.activeSelf) {
				count++;
			}
		}
		return count;
	}

	public List<GameObject> getVisibleEnemy(){
		List<GameObject> list = new List<GameObject> ();
		foreach (Transform child in enemyGroup.transform) {
			if (child.gameObject.activeSelf) {
				list.Add (child.gameObject);
			}
		}
		return list;
	}

	/// <summary>
	/// Redraws until it hits an inactive child; when every child is active there is none to bring
	/// back, and it adds nothing.
	/// </summary>
	IEnumerator addNewEnemy(){
		if (countNumberOfEnemy () == enemyGroup.transform.childCount) {
			yield break;
		}
		randomNumber = Random.Range (0, enemyGroup.transform.childCount);
		while(enemyGroup.transform.GetChild(randomNumber).gameObject.activeSelf == true){
			randomNumber = Random.Range (0, enemyGroup.transform.childCount);
		}
		enemyGroup.transform.GetChild (randomNumber).gameObject.GetComponent<EnemyController> ().appear ();
		StopCoroutine ("addNewEnemy");
		yield return null;
	}

	// Update is called once per frame
	void Update () {
		countTimeAddNewEnemy += Time.deltaTime;
		// The threshold is redrawn each frame between timeAddNewEnemy and timeAddNewEnemy + 2
		// seconds.
		if (countTimeAddNewEnemy >= Random.Range (timeAddNewEnemy, timeAddNewEnemy + 2f)) {
			countTimeAddNewEnemy = 0;
			if (countNumberOfEnemy () < maxEnemyCount) {
				StartCoroutine ("addNewEnemy");
			}
		}
	}
}
