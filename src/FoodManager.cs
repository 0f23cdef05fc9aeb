/*
 * Spawns pickups from a pool holding one instance of each food type. It picks one at random every
 * two seconds, scaled by the cat's speedRate, after a five-second start, and only while the cat is
 * alive. A taken item stays out of the pool until ReturnFoodToPool puts it back, so each type
 * appears at most once at a time.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class FoodManager : MonoSingleton<FoodManager> {

	public Transform parent;

	private List<GameObject> pool = new List<GameObject>();

	public FoodManager() {

	}

	public void Awake() {
		InitPool();
	}

	public void Start() {
		// Run on MainScene, so the loop follows that object's lifetime.
		MainScene.instance.StartCoroutine(ResetFoodRepeat(5f, 2f));
	}

	private void InitPool() {
		CreateFood("Fish");
		CreateFood("Squid");
		CreateFood("MilkBottle");
		CreateFood("GoldenDonut");
	}

	private void CreateFood(string type) {
		GameObject prefab = GetPrefab(type);
		var item = Instantiate(prefab) as GameObject;
		item.transform.parent = parent;
		item.SetActive(false);
		pool.Add(item);
	}

	private GameObject GetPrefab(string type) {
		return Prefab.instance.get("Prefabs/Main/Foods/" + type);
	}

	private IEnumerator ResetFoodRepeat(float initalDelay, float repeatRate) {
		yield return new WaitForSeconds(initalDelay);
		while (true) {
			if (!CatControl.instance.isDied) {
				RespawnFood();
			}
			for (int i = 0; i < 10; i++) {
				yield return new WaitForSeconds(repeatRate / CatControl.instance.speedRate / 10f);
			}
		}
	}
	
	private void RespawnFood() {
		var item = GetRandomFoodFromPool();
		if (item != null) {
			item.GetComponent<FoodControl>().Reset();
		}
	}

	private GameObject GetRandomFoodFromPool() {
		// The pool is empty when all four foods are in play, and the tick then spawns nothing.
		if (pool.Count == 0) {
			return null;
		}

		var index = UnityEngine.Random.Range(0, pool.Count);
		var item = pool[index];
		item.SetActive(true);
		pool.RemoveAt(index);
		return item;
	}

	public void ReturnFoodToPool(GameObject food) {
		food.SetActive(false);
		pool.Add(food);
	}

	public void MoveAll() {
		var items = FindObjectsOfType<FoodControl>();
		foreach (var item in items) {
			item.Move();
		}
	}
}
