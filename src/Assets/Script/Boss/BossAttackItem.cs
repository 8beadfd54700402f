/*
 * Holds one boss spawn: resource arrays for the left, center and right lanes, plus order,
 * random-spawn and special settings. After its delay it emits a single SPAWNITEM and completes.
 * SpawnItem uses up the frame time until the delay passes, then hands back the overshoot to the
 * caller. CreateSpawnItem may move a lone lane array into an empty lane at random. Deserialize
 * reads the same fields from a tree file.
 */
using UnityEngine;

public class BossAttackItem : BossSpawnItem
{
	public override ItemType        itemType { get { return ItemType.AttackItem; } }
	
	/// <summary>
	/// Holds the special type as an int; a negative value means no special, and CreateSpawnItem
	/// then writes TYPE_NONE.
	/// </summary>
	private int            spawn_special1;
	private int            spawn_special2;
	private SPAWNRES[]     spawn_l;
	private SPAWNRES[]     spawn_c;
	private SPAWNRES[]     spawn_r;
	private SPAWNORDER     spawnOrder;
	private bool           randSpawn;
	
	private float          elapsed;
	
	public BossAttackItem()
	{
		spawn_l = spawn_c = spawn_r = null;
		spawn_special1 = spawn_special2 = -1;
	}
	
	public void SetParam( SPAWNRES[] spawn_l, SPAWNRES[] spawn_c, SPAWNRES[] spawn_r, bool randSpawn, SPAWNORDER spawnOrder, 
						  eSpawnPatternSpecialType special_type, int special2, float delay, bool repeat )
	{
		SetParam( delay, repeat );
		
		this.spawn_l    = spawn_l;
		this.spawn_c    = spawn_c;
		this.spawn_r    = spawn_r;
		this.randSpawn  = randSpawn;
		this.spawnOrder = spawnOrder;
		
		spawn_special1 = (int)special_type;
		spawn_special2 = special2;
	}

	public override void StartSpawn( float forceDelay = 0.0f )
	{
		base.StartSpawn( forceDelay );
		
		// A positive forceDelay leaves only that much of the delay to wait: delay 1.5 and
		// forceDelay 0.5 give elapsed 1.0.
		elapsed = ( forceDelay <= 0.0f ? 0.0f : delay - forceDelay );
	}
	
	public override SPAWNITEM? SpawnItem( ref float deltaTime )
	{
		elapsed += deltaTime;
		// The caller's time is fully used up unless the item fires on this call, in which case the
		// overshoot is handed back.
		deltaTime = 0.0f;
		if ( true == Completed || elapsed < delay )
			return null;
		
		// Example: delay 1.0, elapsed 0.8 and deltaTime 0.5 give elapsed 1.3, so 0.3 is returned
		// and the item completes.
		deltaTime = ( elapsed - delay );
		Completed = true;
		
		return CreateSpawnItem();
	}
	
	private SPAWNITEM CreateSpawnItem()
	{
		SPAWNITEM		data = new SPAWNITEM();
		
		data.right = null;
		data.left = data.center = null;
		data.specialType = eSpawnPatternSpecialType.TYPE_NONE;
		data.special2 = -1;
		if ( spawn_special1 >= 0 )
		{
			data.specialType = (eSpawnPatternSpecialType)spawn_special1;
			data.special2 = spawn_special2;
		}
		
		data.randSpawn = randSpawn;
		
		data.left = spawn_l;
		// Random.Range(0, 100) returns 0 to 99, so "% 2 == 1" is a 50% chance of moving the left
		// array into an empty center.
		if ( null != spawn_c )
			data.center = spawn_c;
		else if ( Random.Range( 0, 100 ) % 2 == 1 )
		{
			data.center = data.left;
			data.left = null;
		}

		// When only left is set, the two coin flips place it at left 1/4, center 1/4 and right 1/2
		// of the time.
		if ( null != spawn_r )
			data.right = spawn_r;
		else if ( Random.Range( 0, 100 ) % 2 == 1 )
		{
			// The right lane takes center before left, so each shift moves just one array.
			if ( null != data.center )
			{
				data.right = data.center;
				data.center = null;
			}
			else if ( null != data.left )
			{
				data.right = data.left;
				data.left = null;
			}
		}
		
		data.spawnOrder = spawnOrder;
		
		return data;
	}
	
	protected override void Deserialize( SimpleTreeFileReader reader )
	{
		base.Deserialize( reader );
		
		spawnOrder   = ( SPAWNORDER )reader.GetByteAttr( "order" );
		randSpawn = reader.GetBoolAttr( "rand" );
		
		spawn_l = DeserializeRes( "left", reader );
		spawn_c = DeserializeRes( "center", reader );
		spawn_r = DeserializeRes( "right", reader );
		// Read as plain ints; a negative special1 turns off the special in CreateSpawnItem.
		spawn_special1 = reader.GetInt( "special1" );
		spawn_special2 = reader.GetInt( "special2" );
	}
	
	private SPAWNRES[] DeserializeRes( string name, SimpleTreeFileReader reader )
	{
		SPAWNRES data;
		data = new SPAWNRES();

		reader.OpenNode( name );
		
		// Sized to the child count of the named node, with one entry filled per "res" child; a
		// node with no children gives an empty array.
		SPAWNRES[] item = new SPAWNRES[ reader.GetChildCount() ];
		for ( int index = 0; index < reader.GetChildCount(); ++index )
		{
			reader.OpenNode( "res" );
			data.resid = reader.GetIntAttr( "id" );
			data.position = reader.GetVector3Attr( "position" );
			data.rotation = reader.GetVector3Attr( "rotation" );
			data.resdata = reader.GetStringAttr( "resdata" );
			reader.CloseNode();
			
			item[ index ] = data;
		}
		reader.CloseNode();
		
		return item;
	}
}
