/*
 * Holds one boss attack: three lane spawn offsets, a minimum delay between lane spawns, a table of
 * spawnable resources looked up by id, and an ordered list of spawn items played in sequence.
 * Deserialize reads all of these from a tree file and registers each resource prefab with the
 * object pool. StartAttack must then be called before Update. Each Update call advances the
 * current spawn item by the given time and returns a spawn description when one fires. Once the
 * current item reports Completed it moves to the next, and after the last it jumps to a randomly
 * chosen repeatable item.
 */
#define COMMON_DEBUG_LOG
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class BossAttackPattern
{
	public Vector3 spawnLeft { get; private set; }
	public Vector3 spawnCenter { get; private set; }
	public Vector3 spawnRight { get; private set; }
	public float minSpawnDelay { get; private set; }

	private List<RESITEM> resources;
	private List<BossSpawnItem> spawnItems;
	/// <summary>
	/// Index into spawnItems of the item currently being played; Update returns nothing while it is
	/// at or past spawnItems.Count.
	/// </summary>
	private int curIndex;

	public BossAttackPattern() {
		this.resources = new List<RESITEM>();
		this.spawnItems = new List<BossSpawnItem>();
	}

	public void StartAttack() {
		// Restarts from the first spawn item; element 0 is indexed directly, so the list must not
		// be empty here.
		this.curIndex = 0;
		this.spawnItems[curIndex].StartSpawn();
	}

	public void StopAttack() {
	}

	/// <summary>
	/// deltaTime is passed by ref so the current spawn item can use up part of it and leave the
	/// rest for the caller's loop; null means nothing fired.
	/// </summary>
	public BossSpawnItem.SPAWNITEM? Update(ref float deltaTime) {
		if (curIndex >= this.spawnItems.Count) { return null; }
		BossSpawnItem.SPAWNITEM? item = this.spawnItems[curIndex].SpawnItem(ref deltaTime);
		if (item == null) { return null; }
		// Completion is checked only in a call that produced an item, so the switch happens right
		// after an item's final spawn.
		if (this.spawnItems[curIndex].Completed) {
			++curIndex;
			if (curIndex < this.spawnItems.Count) {
				this.spawnItems[curIndex].StartSpawn();
			} else {
				
				int repeats = 0;
				for (int j = 0; j < this.spawnItems.Count; ++j) {
					if (this.spawnItems[j].repeat) { ++repeats; }
				}
				if (repeats > 0) {
					// Picks the n-th repeatable item with n uniform in 1..repeats; e.g. with
					// repeatable items at indices 1, 4 and 6 and n = 2, the loop below stops at
					// index 4.
					repeats = UnityEngine.Random.Range(1, repeats + 1);
					for (int j = 0; j < this.spawnItems.Count; ++j) {
						if (this.spawnItems[j].repeat) {
							--repeats;
							if (repeats == 0) {
								curIndex = j;
								// The replayed item is restarted with a forced delay drawn between
								// 2 and 3 seconds.
								this.spawnItems[curIndex].StartSpawn(UnityEngine.Random.Range(2.0f, 3.0f));
								break;
							}
						}
					}
				} else {
					curIndex = 0;
				}
			}
		}
		return item;
	}

	public RESITEM FindResource(int resid) {
		// RESITEM is a struct, so an unknown id yields a default value (id 0, null prefab, all
		// flags false) rather than null.
		return this.resources.Find(a => { return a.id == resid; });
	}

	public void SetPatternInfo(Vector3 l, Vector3 c, Vector3 r, float min_delay) {
		this.spawnLeft = l;
		this.spawnCenter = c;
		this.spawnRight = r;
		this.minSpawnDelay = min_delay;
	}

	public void SetResource(IEnumerable<RESITEM> items) {
		this.resources.Clear();
		this.resources.AddRange(items);
	}

	public void SetSpawnItems(IEnumerable<BossSpawnItem> items) {
		this.spawnItems.Clear();
		this.spawnItems.AddRange(items);
	}

	public struct RESITEM {
		public int id;
		public SpawnPoolType poolType;
		public GameObject prefab;
		public bool bossAnim;
		public bool dropItem;
		public int preload;
		public float attach_delay;
		public float surprise_delay;
		public int surprise_dir;
		public float speed;
	}

	public void Deserialize(SimpleTreeFileReader reader) {
		// The reader is positioned by matched OpenNode/CloseNode pairs, so the attributes, then
		// resources, then items must be read in this order.
		reader.OpenNode("BossAttack");

		this.spawnLeft = reader.GetVector3Attr("left");
		this.spawnCenter = reader.GetVector3Attr("center");
		this.spawnRight = reader.GetVector3Attr("right");
		this.minSpawnDelay = reader.GetFloatAttr("mindelay");

		this.DeserializeResource(reader);

		reader.OpenNode("items");
		int childcount = reader.GetChildCount();
		for (int j = 0; j < childcount; ++j) {
			this.spawnItems.Add(BossSpawnItem.DeserializeSpawnItem(reader));
		}
		reader.CloseNode();

		reader.CloseNode();

		// Each resource prefab is registered under the name of its poolType and preloaded with its
		// preload count.
		foreach (var item in this.resources) {
			ObjectPoolManager.AddPrefab(item.poolType.ToString(), item.prefab, item.preload);
		}
	}

	public void DeserializeResource(SimpleTreeFileReader reader) {
		reader.OpenNode("resources");
		int childcount = reader.GetChildCount();
		for (int j = 0; j < childcount; ++j) {
			reader.OpenNode("res");

			RESITEM item = new RESITEM();
			item.id = reader.GetIntAttr("id");
			// The pool attribute is read as a byte and cast to SpawnPoolType.
			item.poolType = (SpawnPoolType)reader.GetByteAttr("pool");
			// The prefab is loaded by path; the as cast gives null if the loaded asset is not a
			// GameObject.
			item.prefab = AssetBundleManager.ResourcesLoad(reader.GetStringAttr("prefab")) as GameObject;
			item.bossAnim = reader.GetBoolAttr("bossanim");
			item.dropItem = reader.GetBoolAttr("dropitem");
			item.preload = reader.GetIntAttr("preload");
			item.attach_delay = reader.GetFloatAttr("attach");
			item.surprise_delay = reader.GetFloatAttr("surprise");
			item.surprise_dir = reader.GetIntAttr("surprise_dir");
			item.speed = reader.GetFloatAttr("speed");

			reader.CloseNode();
			this.resources.Add(item);
		}
		reader.CloseNode();
	}
}
