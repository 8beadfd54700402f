using UnityEngine;
using System.Collections.Generic;

#if UNITY_EDITOR
using UnityEditor;
#endif
public class BsEditAttackLane : MonoBehaviour {
	[System.Serializable]
	public struct PREFABITEM {
		public string name;
		public GameObject prefab;

		public Vector3 position;
		public Vector3 rotation;

		public GameObject prefabRef;
		public string prefabData;

		public PREFABITEM(string n, GameObject o, Vector3 p, Vector3 r) {
			name = n;
			prefab = o;
			position = p;
			rotation = r;
			prefabRef = null;
			prefabData = BossSpawnPrefabData.GetPrefabData(o);
		}

		public GameObject gameObject {
			get { return prefabRef == null ? null : prefabRef; }
			set { prefabRef = value; }
		}

		public void Load(Transform parent, int index = -1) {
			if (gameObject != null) return;

			GameObject go = Instantiate(prefab) as GameObject;
			go.name = name;
			go.transform.parent = parent;
			go.transform.localPosition = position;
			go.transform.localEulerAngles = rotation;
			if (index >= 0) go.transform.SetSiblingIndex(index);

			prefabRef = go;

			BossSpawnPrefabData.SetPrefabData(go, prefabData);
		}

		public void Unload() {
			GameObject go = gameObject;
			if (go == null) return;

			prefabRef = null;

			prefabData = BossSpawnPrefabData.GetPrefabData(go);
			Destroy(go);
		}

		public void Update() {
			GameObject go = gameObject;
			if (go == null) return;

			prefabData = BossSpawnPrefabData.GetPrefabData(go);
		}
	}

	public List<PREFABITEM> attacks = new List<PREFABITEM>();

	public bool activeLane {
		get { return gameObject.activeSelf; }
		set { gameObject.SetActive(value); }
	}

	public int attackCount {
		get { return attacks.Count; }
	}

	public string GetAttackName(int index) {
		return attacks[index].name;
	}

	public void InsertAttack(int index, GameObject add_atk, string add_atk_name, Vector3? position, Vector3? rotation) {
		PREFABITEM pi = new PREFABITEM(add_atk_name, add_atk, position.Value, rotation.Value);
		pi.Load(transform, index);
		attacks.Insert(index, pi);
	}

	public void RemoveAttack(int index) {
		if (index >= attacks.Count) return;

		attacks[index].Unload();
		attacks.RemoveAt(index);
	}

	public void SetAttack(GameObject old_prefab, string old_name, GameObject new_prefab, string new_name) {
		for (int i = 0; i < attacks.Count; i++) {
			PREFABITEM pi = attacks[i];
			if (object.ReferenceEquals(pi.prefab, old_prefab) && pi.name.CompareTo(old_name) == 0) {
				bool loaded = pi.gameObject != null;
				pi.Unload();

				if (new_name != null) pi.name = new_name;
				if (new_prefab != null) pi = new PREFABITEM(pi.name, new_prefab, pi.position, pi.rotation);
				if (loaded) pi.Load(transform, i);

				attacks[i] = pi;
			}
		}
	}

	public void LoadResource() {
		for (int i = 0; i < attacks.Count; i++) {
			PREFABITEM pi = attacks[i];
			pi.Load(transform);
			attacks[i] = pi;
		}
	}

	public void UnloadResource() {
		for (int i = 0; i < attacks.Count; i++) {
			PREFABITEM pi = attacks[i];
			pi.Unload();
			attacks[i] = pi;
		}
	}

	public BsEditAttackLane Duplicate() {
		return null;
	}

	public BossSpawnItem.SPAWNRES[] GetAttackResIds(BsEditAttackPattern pattern) {
		UpdatePrefabData();

		BossSpawnItem.SPAWNRES spr = new BossSpawnItem.SPAWNRES();

		BsEditAttackPattern.ATKRESITEM rs;

		List<BossSpawnItem.SPAWNRES> l = new List<BossSpawnItem.SPAWNRES>();

		foreach (PREFABITEM pi in attacks) {
			rs = pattern.resources.Find((BsEditAttackPattern.ATKRESITEM a) => {
				return object.ReferenceEquals(a.prefab, pi.prefab) && a.name.CompareTo(pi.name) == 0;
			});
			if (rs == null) continue;

			spr.resid = rs.id;
			spr.position = pi.position;
			spr.rotation = pi.rotation;
			spr.resdata = pi.prefabData;

			l.Add(spr);
		}

		if (l.Count == 0) {
			spr.resid = -1;
			spr.position = spr.rotation = Vector3.zero;
			spr.resdata = string.Empty;

			return new BossSpawnItem.SPAWNRES[] { spr };
		}

		return l.ToArray();
	}

	private void UpdatePrefabData() {
		for (int i = 0; i < attacks.Count; i++) {
			PREFABITEM pi = attacks[i];
			pi.Update();
			attacks[i] = pi;
		}
	}
}
