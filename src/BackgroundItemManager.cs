/*
 * Keeps scrolling scenery (clouds, a ship and three mountain layers) supplied from per-type pools
 * of reused objects. Start places an initial set across the view, then starts one respawn loop per
 * type on MainScene, each with its own first delay and repeat period. Items are fetched by reusing
 * the first inactive object of a type, and a new one is created only when all of that type are
 * active. PauseAll and MoveAll set isPausing, which the respawn loops and the score ticker read,
 * and call Pause or Move on every item in the scene.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class BackgroundItemManager : MonoSingleton<BackgroundItemManager> {

	public Transform parent;
	public bool isPausing {
		get;
		private set;
	}
	
	/// <summary>
	/// Keyed by type name. A list only grows, so its size is the largest number of items of that
	/// type ever visible at once.
	/// </summary>
	private Dictionary<string, List<GameObject>> pools = new Dictionary<string, List<GameObject>>();

	public BackgroundItemManager() {
		isPausing = false;
	}

	public void Start() {
		InitFirstView("Cloud", 2);
		InitFirstView("HiveShip", 1);
		InitFirstView("FrontMoutain", 1);
		InitFirstView("MiddleMoutain", 1);
		InitFirstView("BackMoutain", 1);

		var main = MainScene.instance;
		main.StartCoroutine(ResetBackgroundItemRepeat("Cloud", 1f, 2f));
		main.StartCoroutine(ResetBackgroundItemRepeat("HiveShip", 4f, 8f));
		main.StartCoroutine(ResetBackgroundItemRepeat("FrontMoutain", 2.5f, 5f));
		main.StartCoroutine(ResetBackgroundItemRepeat("MiddleMoutain", 1.5f, 2f));
		main.StartCoroutine(ResetBackgroundItemRepeat("BackMoutain", 1.25f, 2f));
	}

	private void InitFirstView(string type, int quantity) {
		for (int i = 0; i < quantity; i++) {
			// Even indexes go to the right half and odd ones to the left, so the two clouds start
			// one on each side of centre. Only x is replaced; y keeps whatever it has after Reset.
			float x = i % 2 == 1 ? UnityEngine.Random.Range(-Constant.VIEW_HALF_WIDTH, 0) : UnityEngine.Random.Range(0, Constant.VIEW_HALF_WIDTH);
			var item = GetFirstInactive(type);
			item.GetComponent<BackgroundItemControl>().Reset();
			item.transform.position = new Vector2(x, item.transform.position.y);
		}
	}

	private IEnumerator ResetBackgroundItemRepeat(string type, float initalDelay, float repeatRate) {
		yield return new WaitForSeconds(initalDelay);
		while (true) {
			if (!isPausing) {
				RespawnBackgroundItem(type);
			}
			// Splitting the wait into ten parts lets a change in the cat's speedRate take effect
			// within a tenth of the period. For example, a rate of 2 at speedRate 1 waits ten
			// steps of 0.2 s.
			for (int i = 0; i < 10; i++) {
				yield return new WaitForSeconds(repeatRate / CatControl.instance.speedRate / 10f);
			}
		}
	}
	
	private void RespawnBackgroundItem(string type) {
		var item = GetFirstInactive(type);
		item.GetComponent<BackgroundItemControl>().Reset();
	}

	private GameObject GetFirstInactive(string type) {
		if (pools.ContainsKey(type)) {
			foreach (var item in pools[type]) {
				if (!item.activeSelf) {
					return item;
				}
			}
		}
		return CreateBackgroundItem(type);
	}

	private GameObject CreateBackgroundItem(string type) {
		if (!pools.ContainsKey(type)) {
			pools[type] = new List<GameObject>();
		}

		GameObject itemPrefab = GetPrefab(type);
		var item = Instantiate(itemPrefab) as GameObject;
		item.transform.parent = parent;
		item.SetActive(false);
		pools[type].Add(item);
		return item;
	}

	private GameObject GetPrefab(string type) {
		return Prefab.instance.get("Prefabs/Main/BackgroundItems/" + type);
	}

	public void MoveAll() {
		isPausing = false;
		var items = FindObjectsOfType<BackgroundItemControl>();
		foreach (var item in items) {
			item.Move();
		}
	}

	public void PauseAll() {
		isPausing = true;
		var items = FindObjectsOfType<BackgroundItemControl>();
		foreach (var item in items) {
			item.Pause();
		}
	}
}
