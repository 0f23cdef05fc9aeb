/*
 * Spawns enemies into a top and a bottom section from a pool of inactive instances, and makes the
 * game harder as the score grows. Three score-ordered tables drive unlocks, enemy speed and spawn
 * interval. Each table is read through an enumerator whose Current is the next threshold, and
 * ScoreControl polls the matching Update methods. Enemies handed to ReturnEnemyToPool rejoin the
 * pool after a one-second audio fade. Reset rebuilds the pool and rewinds all three enumerators.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EnemyManager : MonoSingleton<EnemyManager> {

	public Transform parent;

	/// <summary>
	/// Holds only inactive enemies. Each type has a single instance, so at most one of each type is
	/// in play at a time.
	/// </summary>
	private List<GameObject> pool = new List<GameObject>();
	private static Dictionary<string, int> kd;
	/// <summary>
	/// The current spawn interval range in seconds; entries from respawnTimes replace it as the
	/// score rises.
	/// </summary>
	private FRange respawnTime = new FRange(5f, 5.5f);

	private List<Pair<int, string>> unlocks = new List<Pair<int, string>>();
	private List<Pair<int, float>> speedRates = new List<Pair<int, float>>();
	private List<Pair<int, FRange>> respawnTimes = new List<Pair<int, FRange>>();

	private IEnumerator<Pair<int, string>> nextUnlock;
	private IEnumerator<Pair<int, float>> nextSpeedRate;
	private IEnumerator<Pair<int, FRange>> nextRespawnTime;

	public float speedRate {
		get;
		private set;
	}

	public EnemyManager() {
		speedRate = 1f;
	}

	public void Awake() {
		InitPool();
		InitUnlockConfig();
		InitSpeedRateConfig();
		InitRespawnTimeConfig();
	}

	public void Start() {
		ScoreControl.instance.Run();

		MainScene.instance.StartCoroutine(ResetEnemyRepeat(respawnTime.Rand(), Define.RESPAWN_SECTION_TOP));
		MainScene.instance.StartCoroutine(ResetEnemyRepeat(respawnTime.Rand(), Define.RESPAWN_SECTION_BOTTOM));
	}
	
	/// <summary>
	/// Only instances currently in the pool are destroyed. Unlocked types are not rebuilt here;
	/// they are created again as the rewound unlock table is passed.
	/// </summary>
	private void InitPool() {
		foreach (var item in pool) {
			DestroyImmediate(item);
		}
		pool.Clear();
		
		CreateEnemy("Prickle");
		CreateEnemy("Electro");
		CreateEnemy("Jellee");
		CreateEnemy("BoneSword");
		CreateEnemy("Sharkoo");
	}
	
	private void CreateEnemy(string type) {
		GameObject enemyPrefab = GetPrefab(type);
		var enemy = Instantiate(enemyPrefab) as GameObject;
		enemy.transform.parent = parent;
		enemy.SetActive(false);
		pool.Add(enemy);
	}

	private GameObject GetPrefab(string type) {
		return Prefab.instance.get("Prefabs/Main/Enemies/" + type);
	}

	private void InitUnlockConfig() {
		unlocks.Add(new Pair<int, string>(250, "BlueBeauty"));
		unlocks.Add(new Pair<int, string>(350, "Burst"));
		unlocks.Add(new Pair<int, string>(500, "Twin"));
		unlocks.Add(new Pair<int, string>(750, "Pirah"));
		unlocks.Add(new Pair<int, string>(1000, "Helixcloud"));
		unlocks.Add(new Pair<int, string>(1300, "Invisibleh"));
		unlocks.Add(new Pair<int, string>(1700, "Lobsto"));
		unlocks.Add(new Pair<int, string>(2200, "Fatopus"));
		unlocks.Add(new Pair<int, string>(2800, "Bulbee"));
		unlocks.Add(new Pair<int, string>(3500, "Krojaw"));
		// The int.MaxValue entry keeps Current valid after the last real unlock, so UpdateUnlock
		// still has a threshold to compare against instead of running off the list.
		unlocks.Add(new Pair<int, string>(int.MaxValue, null));

		nextUnlock = unlocks.GetEnumerator();
		// One MoveNext is needed so that Current points at the first entry.
		nextUnlock.MoveNext();
	}

	private void InitSpeedRateConfig() {
		speedRates.Add(new Pair<int, float>(1000, 1.05f));
		speedRates.Add(new Pair<int, float>(1500, 1.1f));
		speedRates.Add(new Pair<int, float>(2000, 1.15f));
		speedRates.Add(new Pair<int, float>(2500, 1.2f));
		speedRates.Add(new Pair<int, float>(3000, 1.25f));
		speedRates.Add(new Pair<int, float>(int.MaxValue, 1f));

		nextSpeedRate = speedRates.GetEnumerator();
		nextSpeedRate.MoveNext();
	}

	private void InitRespawnTimeConfig() {
		respawnTimes.Add(new Pair<int, FRange>(200, new FRange(3.5f, 5f)));
		respawnTimes.Add(new Pair<int, FRange>(500, new FRange(3.5f, 4.5f)));
		respawnTimes.Add(new Pair<int, FRange>(1000, new FRange(3f, 4.5f)));
		respawnTimes.Add(new Pair<int, FRange>(1500, new FRange(3f, 4f)));
		respawnTimes.Add(new Pair<int, FRange>(2000, new FRange(3f, 3.5f)));
		respawnTimes.Add(new Pair<int, FRange>(2500, new FRange(3f, 3f)));
		respawnTimes.Add(new Pair<int, FRange>(3000, new FRange(2.5f, 3f)));
		respawnTimes.Add(new Pair<int, FRange>(int.MaxValue, null));

		nextRespawnTime = respawnTimes.GetEnumerator();
		nextRespawnTime.MoveNext();
	}

	public void Reset() {
		InitPool();
		speedRate = 1f;
		respawnTime = new FRange(5f, 5.5f);

		nextUnlock = unlocks.GetEnumerator();
		nextUnlock.MoveNext();

		nextSpeedRate = speedRates.GetEnumerator();
		nextSpeedRate.MoveNext();

		nextRespawnTime = respawnTimes.GetEnumerator();
		nextRespawnTime.MoveNext();
	}

	public void UpdateUnlock() {
		// Advances at most one entry per call. If several thresholds are crossed at once, the rest
		// follow on later score ticks.
		if ((int)ScoreControl.instance.score < nextUnlock.Current.val1) {
			return;
		}

		var type = nextUnlock.Current.val2;
		EnemyWarningUI.instance.Show(type);
		CreateEnemy(type);
		nextUnlock.MoveNext();
	}

	public void UpdateSpeedRate() {
		if ((int)ScoreControl.instance.score < nextSpeedRate.Current.val1) {
			return;
		}
		
		speedRate = nextSpeedRate.Current.val2;
		MoveAll();
		nextSpeedRate.MoveNext();
	}

	public void UpdateRespawnTime() {
		if ((int)ScoreControl.instance.score < nextRespawnTime.Current.val1) {
			return;
		}

		respawnTime = nextRespawnTime.Current.val2;
		nextRespawnTime.MoveNext();
	}

	/// <summary>
	/// Started on MainScene, so the loop lives as long as that object does. Spawns are skipped
	/// while the cat is dead, but the timing keeps running.
	/// </summary>
	private IEnumerator ResetEnemyRepeat(float initalDelay, int section) {
		yield return new WaitForSeconds(initalDelay);
		while (true) {
			if (!CatControl.instance.isDied) {
				RespawnEnemy(section);
			}
			float sleepTime = 0f;
			switch (section) {
				case Define.RESPAWN_SECTION_TOP:
					sleepTime = respawnTime.Rand();
					break;
				case Define.RESPAWN_SECTION_BOTTOM:
					// The bottom section waits less than the top. With the starting range of 5 to
					// 5.5 s it draws from 4 to 5 s.
					sleepTime = Random.Range(respawnTime.min - 1f, respawnTime.max - 0.5f);
					break;
			}
			// The ten short waits read the cat's speedRate each time, so a wait already under way
			// still speeds up or slows down.
			for (int i = 0; i < 10; i++) {
				yield return new WaitForSeconds(sleepTime / CatControl.instance.speedRate / 10f);
			}
		}
	}

	private void RespawnEnemy(int section) {
		var enemy = GetRandomEnemyFromPool();
		// An empty pool means every enemy is on screen or fading out, so this tick spawns nothing.
		if (enemy == null) {
			return;
		}
		switch (enemy.tag) {
			case "Enemy":
				enemy.GetComponent<EnemyControl>().Reset();
				enemy.GetComponent<EnemyControl>().RandomPos(section);
				break;
			case "EnemyGroup":
				enemy.GetComponent<EnemyGroupControl>().Reset();
				enemy.GetComponent<EnemyGroupControl>().RandomPos(section);
				break;
		}
	}

	private GameObject GetRandomEnemyFromPool() {
		if (pool.Count == 0) {
			return null;
		}

		var index = Random.Range(0, pool.Count);
		var enemy = pool[index];
		// Activated here, before RespawnEnemy calls the tagged control's Reset and RandomPos.
		enemy.SetActive(true);
		pool.RemoveAt(index);
		return enemy;
	}

	public void ReturnEnemyToPool(GameObject enemy) {
		StartCoroutine(ReturnEnemyToPoolTimeout(enemy));
	}

	/// <summary>
	/// Lowers the volume by 0.1 ten times over about one second, then deactivates the object,
	/// restores full volume and makes it spawnable again.
	/// </summary>
	private IEnumerator ReturnEnemyToPoolTimeout(GameObject enemy) {
		for (int i = 0; i < 10; i++) {
			enemy.audio.volume -= 0.1f;
			yield return new WaitForSeconds(0.1f);
		}
		enemy.SetActive(false);
		enemy.audio.volume = 1f;
		pool.Add(enemy);
	}

	public void MoveAll() {
		var enemies = FindObjectsOfType<EnemyControl>();
		foreach (var enemy in enemies) {
			enemy.Move();
		}
	}
}
