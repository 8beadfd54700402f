/*
 * Runs a boss attack in the scene: each frame it feeds elapsed time to the active
 * BossAttackPattern and starts a coroutine for every spawn description it returns. Each
 * description first raises the normal or special callback. It then spawns the resources of the
 * left, center and right lanes in a chosen order, waiting minSpawnDelay after each lane group that
 * spawned something. Each resource is taken from the object pool and placed under its lane
 * transform. It may be animated in from a rotating start point, and is handed off after its attach
 * delay. Spawned obstacles are tracked in spawnedObject, kept in sync by the pool despawn callback
 * that StartAttack registers and StopAttack removes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BossAttackSpawner : MonoBehaviour
{
	/// <summary>
	/// Extra wait before every resource is taken from the pool; zero or less skips it.
	/// </summary>
	public float spawnDelay;
	public Transform spawnLeft;
	public Transform spawnCenter;
	public Transform spawnRight;
	public Action<bool> OnNormalItemSpawned;
	public Action<eSpawnPatternSpecialType, int> OnSpecialItemSpawned;

	/// <summary>
	/// Points that spawned obstacles appear from, used in turn; spawnSpecialStart is used instead
	/// for special items.
	/// </summary>
	public Transform[] spawnStart;
	public Transform[] spawnSpecialStart;

	/// <summary>
	/// Obstacles still in play; OnDespawnObject removes entries when the pool despawns them, and
	/// StopAttack clears the list.
	/// </summary>
	private List<ObstacleBase> spawnedObject = new List<ObstacleBase>();

	/// <summary>
	/// One lane's resource list paired with its lane transform; with rand set, a single randomly
	/// chosen resource is yielded per enumeration instead of all of them.
	/// </summary>
	struct SPAWNINFO
	{
		public Transform parent;
		BossSpawnItem.SPAWNRES[] ress;
		bool rand;

		public SPAWNINFO(BossSpawnItem.SPAWNRES[] ress, bool rand, Transform parent) {
			this.ress = ress;
			this.rand = rand;
			this.parent = parent;
		}

		public IEnumerable<BossSpawnItem.SPAWNRES> EnumRes() {
			if (this.ress != null) {
				if (this.rand) {
					yield return this.ress[UnityEngine.Random.Range(0, this.ress.Length)];
				} else {
					foreach (var res in this.ress) {
						yield return res;
					}
				}
			}
		}
	}

	/// <summary>
	/// Seconds left in which resources flagged dropItem may spawn; Update counts it down and
	/// EnableDropItem extends it.
	/// </summary>
	private float dropItemDuration;
	private CtrlBossBase bossCtrl;
	private BossAttackPattern attackPattern;

	/// <summary>
	/// The orders a Random spawn order is replaced with, each picked with equal chance.
	/// </summary>
	static BossSpawnItem.SPAWNORDER[] RAND_SPAWNORDER = {
		BossSpawnItem.SPAWNORDER.FromLeft,
		BossSpawnItem.SPAWNORDER.FromRight,
		BossSpawnItem.SPAWNORDER.FromCenter,
		BossSpawnItem.SPAWNORDER.FromSide,
		BossSpawnItem.SPAWNORDER.NoDelay,
	};

	/// <summary>
	/// Cursor into whichever start array is used; normal and special items share it.
	/// </summary>
	private int spawnStartIndex;

	void Start() {
		this.bossCtrl = GetComponentInParent<CtrlBossBase>();
	}

	void Update() {
		if (this.attackPattern == null) { return; }
		if (this.dropItemDuration > 0.0f) {
			this.dropItemDuration -= Time.deltaTime;
		}

		float deltatime = Time.deltaTime;
		// One frame's time can cover several spawns: each pattern Update takes what it used from
		// deltatime, and the loop ends when the time is spent or nothing fires.
		while (deltatime > 0.0f) {
			BossSpawnItem.SPAWNITEM? item = this.attackPattern.Update(ref deltatime);
			if (item == null) { break; }

			StartCoroutine(this.SpawnItem(item.Value));
		}

		// Culls obstacles that lie behind the camera on the horizontal plane (dot product with the
		// camera's forward at or below zero) and more than 25 units from it.
		Vector2 pdir2d = new Vector2(CameraSelector.MainCamera.transform.forward.x, CameraSelector.MainCamera.transform.forward.z);
		for (int j = 0; j < this.spawnedObject.Count; ++j) {
			ObstacleBase item = this.spawnedObject[j];
			Vector2 odir2d = new Vector2(item.transform.position.x - CameraSelector.MainCamera.transform.position.x,
				item.transform.position.z - CameraSelector.MainCamera.transform.position.z);

			if (0.0f >= Vector2.Dot(odir2d, pdir2d) && odir2d.magnitude > 25.0f) {
				if (item.isActiveAndEnabled) {
					item.DespawnMySelf(0.0f);
				} else {
					CommonDebugLog.LogWarning("DESPAWN ALREADY BY PLAYER CRASH");
				}
			}
		}
	}

	/// <summary>
	/// In the editor, draws a 300-unit line along +Z from each lane point while an attack is
	/// active.
	/// </summary>
	void OnDrawGizmos() {
		if (this.attackPattern == null) { return; }

		Gizmos.color = Color.white;
		const float length = 300.0f;
		Vector3 start;
		if (this.spawnLeft != null) {
			start = this.spawnLeft.position;
			Gizmos.DrawLine(start, start + new Vector3(0.0f, 0.0f, length));
		}
		if (this.spawnCenter != null) {
			start = this.spawnCenter.position;
			Gizmos.DrawLine(start, start + new Vector3(0.0f, 0.0f, length));
		}
		if (this.spawnRight != null) {
			start = this.spawnRight.position;
			Gizmos.DrawLine(start, start + new Vector3(0.0f, 0.0f, length));
		}
	}

	public void StartAttack(BossAttackPattern pattern) {
		this.enabled = true;
		SimplePoolManager.RegisterDespawnDelegate(this.OnDespawnObject);
		this.spawnStartIndex = 0;
		this.dropItemDuration = 0.0f;
		this.attackPattern = pattern;
		// Lane transforms are moved to the pattern's local offsets before the pattern starts, so
		// the first spawn already uses them.
		this.spawnLeft.localPosition = this.attackPattern.spawnLeft;
		this.spawnCenter.localPosition = this.attackPattern.spawnCenter;
		this.spawnRight.localPosition = this.attackPattern.spawnRight;
		this.attackPattern.StartAttack();
	}

	public void StopAttack(bool despawnAll) {
		if (this.attackPattern == null) { return; }
		despawnAll = true;
		// Pending spawn coroutines read attackPattern, so they are stopped before it is set to
		// null.
		StopAllCoroutines();
		this.attackPattern.StopAttack();
		SimplePoolManager.UnregisterDespawnDelegate(this.OnDespawnObject);
		this.enabled = false;
		this.attackPattern = null;

		if (despawnAll) {
			foreach (var item in this.spawnedObject) {
				item.DespawnMySelf(0.0f);
			}
			this.spawnedObject.Clear();	
		}
	}

	public void EnableDropItem(float duration) {
		// Only lengthens the window; a duration shorter than what remains is ignored.
		if (duration > this.dropItemDuration) {
			this.dropItemDuration = duration;
		}
	}

	/// <summary>
	/// True if any resource in the lane has bossAnim set; a null lane counts as false.
	/// </summary>
	private bool GetBossAnim(BossSpawnItem.SPAWNRES[] ress) {
		if (ress == null) { return false; }

		foreach (var item in ress) {
			if (this.attackPattern.FindResource(item.resid).bossAnim) {
				return true;
			}
		}
		return false;
	}

	IEnumerator SpawnItem(BossSpawnItem.SPAWNITEM item) {
		if (item.specialType == eSpawnPatternSpecialType.TYPE_NONE) {
			// When a callback is set, spawning is put off by one frame after it runs.
			if (this.OnNormalItemSpawned != null) {
				this.OnNormalItemSpawned(
					GetBossAnim(item.left) || GetBossAnim(item.center) || GetBossAnim(item.right));
				yield return null;
			}
		} else {
			if (this.OnSpecialItemSpawned != null) {
				this.OnSpecialItemSpawned(item.specialType, item.special2);
				yield return null;
			}
		}

		//SELECT start POSITION
		Transform startPos = GetStartPosition(item.specialType != eSpawnPatternSpecialType.TYPE_NONE);

		// item is a local copy of the struct, so replacing its order does not change the pattern's
		// data.
		if (item.spawnOrder == BossSpawnItem.SPAWNORDER.Random) {
			item.spawnOrder = RAND_SPAWNORDER[UnityEngine.Random.Range(0, RAND_SPAWNORDER.Length)];
		}

		// E.g. FromCenter spawns the center lane, waits minSpawnDelay, then spawns left and right
		// together; each wait happens only if that group spawned something.
		switch (item.spawnOrder) {
		case BossSpawnItem.SPAWNORDER.FromLeft:
			if (SpawnItems(startPos, new SPAWNINFO(item.left, item.randSpawn, this.spawnLeft))) {
				yield return new WaitForSeconds(this.attackPattern.minSpawnDelay);
			}
			if (SpawnItems(startPos, new SPAWNINFO(item.center, item.randSpawn, this.spawnCenter))) {
				yield return new WaitForSeconds(this.attackPattern.minSpawnDelay);
			}
			if (SpawnItems(startPos, new SPAWNINFO(item.right, item.randSpawn, this.spawnRight))) {
				yield return new WaitForSeconds(this.attackPattern.minSpawnDelay);
			}
			break;
		case BossSpawnItem.SPAWNORDER.FromRight:
			if (SpawnItems(startPos, new SPAWNINFO(item.right, item.randSpawn, this.spawnRight))) {
				yield return new WaitForSeconds(this.attackPattern.minSpawnDelay);
			}
			if (SpawnItems(startPos, new SPAWNINFO(item.center, item.randSpawn, this.spawnCenter))) {
				yield return new WaitForSeconds(this.attackPattern.minSpawnDelay);
			}
			if (SpawnItems(startPos, new SPAWNINFO(item.left, item.randSpawn, this.spawnLeft))) {
				yield return new WaitForSeconds(this.attackPattern.minSpawnDelay);
			}
			break;
		case BossSpawnItem.SPAWNORDER.FromCenter:
			if (SpawnItems(startPos, new SPAWNINFO(item.center, item.randSpawn, this.spawnCenter))) {
				yield return new WaitForSeconds(this.attackPattern.minSpawnDelay);
			}
			if (SpawnItems(startPos, new SPAWNINFO(item.left, item.randSpawn, this.spawnLeft), new SPAWNINFO(item.right, item.randSpawn, this.spawnRight))) {
				yield return new WaitForSeconds(this.attackPattern.minSpawnDelay);
			}
			break;
		case BossSpawnItem.SPAWNORDER.FromSide:
			if (SpawnItems(startPos, new SPAWNINFO(item.left, item.randSpawn, this.spawnLeft), new SPAWNINFO(item.right, item.randSpawn, this.spawnRight))) {
				yield return new WaitForSeconds(this.attackPattern.minSpawnDelay);
			}
			if (SpawnItems(startPos, new SPAWNINFO(item.center, item.randSpawn, this.spawnCenter))) {
				yield return new WaitForSeconds(this.attackPattern.minSpawnDelay);
			}
			break;
		case BossSpawnItem.SPAWNORDER.NoDelay:
			if (SpawnItems(startPos, new SPAWNINFO(item.left, item.randSpawn, this.spawnLeft), new SPAWNINFO(item.center, item.randSpawn, this.spawnCenter), new SPAWNINFO(item.right, item.randSpawn, this.spawnRight))) {
				yield return new WaitForSeconds(this.attackPattern.minSpawnDelay);
			}
			break;
		default:
			CommonDebugLog.LogError("Not supported spawn order " + item.spawnOrder.ToString());
			break;
		}
	}

	private Transform GetStartPosition(bool specialPos) {
		Transform[] startConatiner = specialPos ? this.spawnSpecialStart : this.spawnStart;

		if (startConatiner == null || startConatiner.Length == 0) { return null; }
		// Advances before reading, so the first point used is index 1; e.g. with 3 points the
		// order is 1, 2, 0, 1, and with one point it is always 0.
		this.spawnStartIndex = (this.spawnStartIndex + 1) % startConatiner.Length;
		return startConatiner[this.spawnStartIndex];
	}

	private bool SpawnItems(Transform startpos, params SPAWNINFO[] sinfos) {
		bool spawnedSomething = false;
		foreach (var sinfo in sinfos) {
			foreach (var ress in sinfo.EnumRes()) {
				// A negative resid marks an empty slot; it is skipped and does not count as a
				// spawn.
				if (ress.resid < 0) { continue; }
				StartCoroutine(SpawnItem(ress, sinfo.parent, startpos));
				spawnedSomething = true;
			}
		}
		return spawnedSomething;
	}

	IEnumerator SpawnItem(BossSpawnItem.SPAWNRES res, Transform parent, Transform startpos) {
		var item = this.attackPattern.FindResource(res.resid);

		// Resources flagged dropItem spawn only while an EnableDropItem window is open.
		if (item.dropItem && this.dropItemDuration <= 0.0f) {
			yield break;
		}

		if (this.spawnDelay > 0.0f) {
			yield return new WaitForSeconds(this.spawnDelay);
		}

		Transform xform = ObjectPoolManager.SpawnObject(item.poolType, item.prefab.transform, parent: parent);
		xform.localPosition = res.position;
		xform.localRotation = Quaternion.Euler(res.rotation);
		BossSpawnPrefabData.SetPrefabData(xform.gameObject, res.resdata);

		ObstacleBase obstacle = xform.GetComponent<ObstacleBase>();
		// Pooled objects without an ObstacleBase are not tracked; they go back to the pool after
		// attach_delay.
		if (obstacle == null) {
			if (item.attach_delay > 0.0f) {
				yield return new WaitForSeconds(item.attach_delay);
			}
			ObjectPoolManager.Despawn(xform);
			yield break;
		}
		this.spawnedObject.Add(obstacle);

		if (startpos != null) {
			// The start point is converted into the lane's local space so it matches
			// xform.localPosition.
			obstacle.StartAppear(parent.InverseTransformPoint(startpos.position), xform.localPosition, item.speed, this.bossCtrl);
		}

		if (item.attach_delay > 0.0f) {
			yield return new WaitForSeconds(item.attach_delay);
		}

		ObstacleBossSpawn bossSpawn = xform.GetComponent<ObstacleBossSpawn>();
		if (bossSpawn != null) {
			bossSpawn.SetBossCtrl(bossCtrl);
		}

		// Movement and the surprise action start only if the object is still active after the
		// attach delay.
		if (bossSpawn != null && bossSpawn.gameObject.activeSelf) {
			if (bossSpawn.IsSurpriseObstacle) {
				StartCoroutine(SurpriseItem(bossSpawn, item.surprise_delay, item.surprise_dir));
			}
			bossSpawn.DoMoveStart();
		}

		//REMOVE FROM BOSS SPAWNER
		obstacle.DetachedFromSpawnSystem();
	}

	/// <summary>
	/// Waits delay seconds, then triggers the surprise action in direction dir.
	/// </summary>
	IEnumerator SurpriseItem(ObstacleBossSpawn item, float delay, int dir) {
		yield return new WaitForSeconds(delay);

		item.DoSurpriseAction(dir);
	}

	/// <summary>
	/// Called for every pool despawn; objects without an ObstacleBase are ignored, and Remove does
	/// nothing for obstacles not in the list.
	/// </summary>
	private void OnDespawnObject(string poolName, Transform xform) {
		ObstacleBase obstacle = xform.GetComponent<ObstacleBase>();
		if (obstacle != null) {
			this.spawnedObject.Remove(obstacle);
		}
	}
}
