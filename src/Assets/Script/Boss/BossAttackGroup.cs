/*
 * Runs a list of boss spawn items, either one after another or one picked at random, behind a
 * shared start delay. StartSpawn picks the first item and sets how much of the delay is left. Each
 * SpawnItem call waits out the delay, then forwards the leftover frame time to the current child.
 * When a child finishes, the next one starts, or the group completes. With randomPick set, only
 * the one chosen child runs.
 */
using UnityEngine;
using System.Collections.Generic;

public class BossAttackGroup : BossSpawnItem
{
	public override ItemType        itemType { get { return ItemType.AttackGroup; } }

	public bool                     randomPick;
	private float           elapsed;
	private List<BossSpawnItem>     spawnItems;
	/// <summary>
	/// Index into spawnItems of the child that is running now; StartSpawn needs at least one item,
	/// since it indexes the list without a count check.
	/// </summary>
	private int             curItem;

	public BossAttackGroup()
	{
		spawnItems = new List<BossSpawnItem>();
	}

	public void SetParam( bool randPick, float delay, bool repeat )
	{
		SetParam( delay, repeat );
		
		randomPick   = randPick;
	}

	public void Add( BossSpawnItem item )
	{
		spawnItems.Add( item );
	}

	public override void StartSpawn( float forceDelay = 0.0f )
	{
		base.StartSpawn( 0.0f );
		
		// Random.Range with integer bounds excludes the upper bound, so with 3 items this picks 0,
		// 1 or 2.
		curItem = ( randomPick ? Random.Range( 0, spawnItems.Count ) : 0 );
		spawnItems[ curItem ].StartSpawn( 0.0f );
		
		// A positive forceDelay means that much of the delay is left, so elapsed starts part way:
		// delay 2.0 and forceDelay 0.5 give elapsed 1.5.
		elapsed = ( forceDelay <= 0.0f ? 0.0f : delay - forceDelay );
	}

	public override SPAWNITEM? SpawnItem( ref float deltaTime )
	{
		if ( Completed )
			return null;

		// Once elapsed reaches delay it is no longer increased, so later frames skip the wait and
		// go straight to the child.
		if ( elapsed < delay )
		{
			elapsed += deltaTime;
			if ( elapsed < delay )
			{
				deltaTime = 0.0f;
				return null;
			}
			// Passes on only the time beyond the delay: elapsed 0.9, deltaTime 0.3 and delay 1.0
			// leave 0.2 for the child.
			deltaTime = ( elapsed - delay );
		}
		SPAWNITEM? item = spawnItems[ curItem ].SpawnItem( ref deltaTime );
		
		if ( spawnItems[ curItem ].Completed )
		{
			++curItem;
			// After a random pick the group ends with its single chosen child; in sequence it ends
			// after the last index.
			if ( true == randomPick || curItem >= spawnItems.Count )
				Completed = true;
			else
				spawnItems[ curItem ].StartSpawn( 0.0f );
		}

		return item;
	}

	protected override void Deserialize( SimpleTreeFileReader reader )
	{
		base.Deserialize( reader );
		
		randomPick   = reader.GetBoolAttr( "randompick" );
		
		// Clearing first keeps repeated loads from adding to a list that was already filled; one
		// child is read for each child node of "items".
		spawnItems.Clear();
		reader.OpenNode( "items" );
		for ( int index = 0; index < reader.GetChildCount(); ++index )
			spawnItems.Add( DeserializeSpawnItem( reader ) );
		reader.CloseNode();
	}

}
