/*
 * Base for the entries of a boss attack sequence. Each entry has a delay and a repeat flag and
 * reports Completed. When advanced with SpawnItem, an entry returns a SPAWNITEM describing what to
 * put in the left, center and right lanes. DeserializeSpawnItem opens an item node, creates the
 * concrete subclass named by its type attribute, lets it read its data, and closes the node.
 */
using System;
using UnityEngine;

public abstract class BossSpawnItem
{
	public float delay;
	/// <summary>
	/// Marks the entry as a candidate to be replayed after the pattern's last entry completes.
	/// </summary>
	public bool repeat;
	public bool Completed { get; protected set; }

	public abstract ItemType itemType { get; }

	#region COMMON TYPE

	public enum ItemType
	{
		AttackItem = 0,
		AttackGroup = 100,
	}

	public enum SPAWNORDER
	{
		FromLeft,
		FromRight,
		FromCenter,
		FromSide,
		NoDelay,
		/// <summary>
		/// The spawner replaces Random with one of the five fixed orders at spawn time.
		/// </summary>
		Random = 100,
	}

	public struct SPAWNRES
	{
		/// <summary>
		/// A negative value marks an empty slot that the spawner skips.
		/// </summary>
		public int resid;
		public Vector3 position;
		public Vector3 rotation;
		public string resdata;
	}

	public struct SPAWNITEM
	{
		public bool randSpawn;
		public SPAWNRES[] left;
		public SPAWNRES[] center;
		public SPAWNRES[] right;
		public SPAWNORDER spawnOrder;
		public eSpawnPatternSpecialType specialType;
		public int special2;
	}

	#endregion

	public static BossSpawnItem DeserializeSpawnItem(SimpleTreeFileReader reader) {
		BossSpawnItem item = null;

		reader.OpenNode("item");
		// The type attribute holds the numeric ItemType value, 0 or 100.
		ItemType type = (ItemType)reader.GetIntAttr("type");
		
		switch (type) {
		case ItemType.AttackItem:
			item = new BossAttackItem();
			break;
		case ItemType.AttackGroup:
			item = new BossAttackGroup();
			break;
		default:
			item = null;
			break;
		}

		item.Deserialize(reader);
		reader.CloseNode();

		return item;
	}

	public virtual void StartSpawn(float forceDelay = 0.0f) {
		// Clears Completed; the base ignores forceDelay.
		this.Completed = false;
	}

	/**
	 * INPUT: float variable in/out
	 * return if new item spawned.
	 * if empty, return null
	 */
	public abstract SPAWNITEM? SpawnItem(ref float deltaTime);

	protected void SetParam(float delay, bool repeat) {
		this.delay = delay;
		this.repeat = repeat;
	}

	/// <summary>
	/// Reads only the shared delay and repeat attributes of the open item node.
	/// </summary>
	protected virtual void Deserialize(SimpleTreeFileReader reader) {
		this.delay = reader.GetFloatAttr("delay");
		this.repeat = reader.GetBoolAttr("repeat");
	}
}
