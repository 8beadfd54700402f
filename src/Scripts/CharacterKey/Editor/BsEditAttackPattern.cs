/*
 * Holds the editor setup of a boss attack pattern. Spawn items sit as child objects, and an item's
 * attack time is its local z divided by speed. Load and unload calls go to the direct child items
 * in z order. The three lane points are drawn as gizmo lines and are used when new groups are
 * placed.
 */
using System.Collections.Generic;
using UnityEngine;

public class BsEditAttackPattern : MonoBehaviour {
	[System.Serializable]
	public class ATKRESITEM {
		[HideInInspector]
		public int id;

		public string name;
		public SpawnPoolType poolType;
		public GameObject prefab;
		public int preload;
		public bool bossAnim;
		public bool dropItem;
		public Vector3 offset;
		public Vector3 rotation;
		public float attach_delay;
		public float surprise_delay;
		public int surprise_dir;
        public float speed;


        public ATKRESITEM() {
			name = string.Empty;
			bossAnim = true;
			dropItem = false;
			preload = 1;
			surprise_dir = -1;
            speed = 17f;
        }
	}

	/// <summary>
	/// Lane anchors in the pattern's local space. The Left, Center and Right properties turn them
	/// into world points, so moving or rotating the pattern moves the lanes.
	/// </summary>
	public Vector3 spawnLeft = Vector3.zero;
	public Vector3 spawnCenter = Vector3.zero;
	public Vector3 spawnRight = Vector3.zero;

	[Comment("동시에 아이템이 스폰될때, 아이템 사이의 최소 딜레이.", 30f, 0f)]
	public float minSpawnDelay = 0.1f;
	public List<ATKRESITEM> resources = new List<ATKRESITEM>();

	[HideInInspector]
	public float speed = 3;

	private void Start() {
		
	}

	private void OnDrawGizmos() {
		Gizmos.color = Color.white;

		// Each lane line covers 60 seconds of timeline. With speed 3 it is 180 units long.
		float length = this.speed * 60;
		Vector3 position;
		position = this.LeftPosition;
		Gizmos.DrawLine(position, position + new Vector3(0, 0, length));
		position = this.CenterPosition;
		Gizmos.DrawLine(position, position + new Vector3(0, 0, length));
		position = this.RightPosition;
		Gizmos.DrawLine(position, position + new Vector3(0, 0, length));
	}

	public Vector3 LeftPosition {
		get { return transform.TransformPoint(spawnLeft); }
	}

	public Vector3 CenterPosition {
		get { return transform.TransformPoint(spawnCenter); }
	}

	public Vector3 RightPosition {
		get { return transform.TransformPoint(spawnRight); }
	}

	public BossAttackPattern CreateAttackPattern() {
		return null;
	}

	public void LoadResource() {
		foreach (BsEditSpawnItem s in BsEditGroupItem.GetSpawnItemsInChildren(transform)) {
			s.LoadResource();
		}
	}

	public void UnloadResource() {
		foreach (BsEditSpawnItem s in BsEditGroupItem.GetSpawnItemsInChildren(transform)) {
			s.UnloadResource();
		}
	}

	/// <summary>
	/// Local mode reads z relative to xform's parent, which for a nested item is its group, so it
	/// gives a time offset inside that group. World mode measures from the pattern root. For
	/// example, local z 6 with speed 3 gives 2 seconds.
	/// </summary>
	public float GetAttackTime(Transform xform, bool local) {
		if (local) {
			return xform.localPosition.z / speed;
		} else {
			return transform.InverseTransformPoint(xform.position).z / speed;
		}
	}

	public void SetAttackTime(Transform xform, float t, bool local) {
		Vector3 v;
		if (local) {
			v = xform.localPosition;
			v.z = speed * t;
			xform.localPosition = v;
		} else {
			// Goes through pattern space and back so that only the timeline coordinate changes and
			// the item keeps its lane x and height y.
			v = transform.InverseTransformPoint(xform.position);
			v.z = speed * t;
			xform.position = transform.TransformPoint(v);
		}
	}
}
