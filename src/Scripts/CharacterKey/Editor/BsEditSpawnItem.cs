using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif

public abstract class BsEditSpawnItem : MonoBehaviour {
	[HideInInspector]
	public bool repeat = false;

	protected virtual void OnDrawGizmos() {
		Vector3 min, size;
		if (repeat && GetItemBox(out min, out size)) {
			Gizmos.color = Color.magenta;
			Gizmos.DrawCube(min + new Vector3(size.x / 2 + 0.8f, 0f, 0f), new Vector3(0.8f, 0.1f, 0.1f));
		}
	}

	public abstract BossSpawnItem CreateAttackItem(ref float atime, BsEditAttackPattern pattern);
	public abstract void LoadResource();
	public abstract void UnloadResource();

	public abstract BsEditSpawnItem Duplicate();

	public abstract void OnLaneChanged(Vector3 left, Vector3 center, Vector3 right);

	public bool GetItemBox(out Vector3 center, out Vector3 size) {
		size = center = Vector3.zero;

		BsEditAttackPattern bap = GetComponentInParent<BsEditAttackPattern>();
		if (bap == null) return false;

		Vector3 min = this.min(bap.LeftPosition, bap.CenterPosition);
		Vector3 max = this.max(bap.LeftPosition, bap.CenterPosition);
		min = this.min(min, bap.RightPosition);
		max = this.max(max, bap.RightPosition);

		center = (min + max) / 2;
		Vector3 pos = transform.position;
		center.z = pos.z;

		size = max - min;

		if (size.x <= 0f) size.x = 1;
		if (size.y <= 0f) size.y = 1;
		if (size.z <= 0f) size.z = 1f;

		return true;
	}

	private Vector3 min(Vector3 p, Vector3 n)
	{
		if (n.x < p.x) p.x = n.x;
		if (n.y < p.y) p.y = n.y;
		if (n.z < p.z) p.z = n.z;
		return p;
	}

	private Vector3 max(Vector3 p, Vector3 n)
	{
		if (n.x > p.x) p.x = n.x;
		if (n.y > p.y) p.y = n.y;
		if (n.z > p.z) p.z = n.z;
		return p;
	}

	protected virtual void OnDuplicated(BsEditSpawnItem dst) {
		dst.repeat = repeat;

		dst.transform.position = transform.position;
		dst.transform.rotation = transform.rotation;
	}
}
