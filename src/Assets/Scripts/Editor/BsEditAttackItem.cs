/*
 * Keeps three lane child objects for one editor attack item and turns them into a runtime
 * BossAttackItem. Create builds the item and its Left, Center and Right children and moves them to
 * the pattern's lane positions. Duplicate and OnDuplicated copy the settings and clone each lane
 * under the copy. CreateAttackItem checks a running end time against this item's time and then
 * advances it. OnDrawGizmos draws the lanes in the scene view as cubes coloured by the special
 * attack type.
 */
using UnityEngine;

public class BsEditAttackItem : BsEditSpawnItem
{
	public enum ATTACKLANE
	{
		Left, 
		Center, 
		Right
	}
	public BsEditAttackLane leftLane;
	public BsEditAttackLane centerLane;
	public BsEditAttackLane rightLane;
    /// <summary>
    /// Picks the gizmo colour and height in OnDrawGizmos and is passed on to the runtime item with
    /// special_attack_par.
    /// </summary>
    public eSpawnPatternSpecialType special_attack = eSpawnPatternSpecialType.TYPE_NONE;
    public int special_attack_par = -1;
	/// <summary>
	/// Copied into the runtime item together with randomSpawn; this class only stores and
	/// duplicates both values.
	/// </summary>
	public BossSpawnItem.SPAWNORDER spawnOrder = BossSpawnItem.SPAWNORDER.NoDelay;
	public bool randomSpawn = true;
	
	void Start()
	{
	}

	#region EditorGizmos
	/// <summary>
	/// Draws nothing until all three lane references are set.
	/// </summary>
	protected override void OnDrawGizmos()
	{
		if( leftLane == null || centerLane == null || rightLane == null )
			return;

        float height;
        // The three special attack types draw as taller coloured cubes (0.4). Every other value
        // draws as a flat gray cube (0.2).
        switch( special_attack ) {
            case eSpawnPatternSpecialType.TYPE_ATTACK_0: Gizmos.color = Color.cyan; height = 0.4f; break;
            case eSpawnPatternSpecialType.TYPE_ATTACK_1: Gizmos.color = Color.blue; height = 0.4f; break;
            case eSpawnPatternSpecialType.TYPE_ATTACK_2: Gizmos.color = Color.green; height = 0.4f; break;
            default: Gizmos.color = Color.gray; height = 0.2f; break;
        }
		
        // dst marks where the current block starts and src where it ends. An active center or
        // right lane closes the current block and starts a new one at its own position. An
        // inactive lane only stretches the current block to its x. Example: with center inactive
        // and right active, one cube spans left to center (width center.x - left.x + 0.8), and a
        // second 0.8-wide cube sits at right. The left lane's own activeLane flag is never read
        // here.
        Vector3 src, dst;
        src = dst = leftLane.transform.position;
        if( centerLane.activeLane )
        {
            Gizmos.DrawCube( ( dst + src ) / 2, new Vector3( src.x - dst.x + 0.8f, height, 0.8f ) );
            src = dst = centerLane.transform.position;
        }
        else
            src = centerLane.transform.position;
        if( rightLane.activeLane )
        {
            Gizmos.DrawCube( ( dst + src ) / 2, new Vector3( src.x - dst.x + 0.8f, height, 0.8f ) );
            src = dst = rightLane.transform.position;
        }
        else
            src = rightLane.transform.position;
        Gizmos.DrawCube( ( dst + src ) / 2, new Vector3( src.x - dst.x + 0.8f, height, 0.8f ) );

        base.OnDrawGizmos();
	}
	#endregion
	
    /// <summary>
    /// atime is the end time of the previously built item, passed by ref so consecutive calls
    /// chain. The new item's delay is attack_time - atime. Example: atime 2.0 and attack_time 3.5
    /// give a delay of 1.5, and atime becomes 3.5 for the next item.
    /// </summary>
    public override BossSpawnItem CreateAttackItem( ref float atime, BsEditAttackPattern pattern )
	{
        float attack_time = pattern.GetAttackTime( transform, true );
		// An item whose time is earlier than the running end time is rejected with null, and atime
		// is left unchanged.
		if( atime > attack_time )
		{
			Debug.LogError( transform.name + "'s attack time is less than before's end", gameObject );
			return null;
		}

		if( leftLane == null )
		{
			return null;
		}
		
        // Inactive lanes pass null instead of a resource array.
        BossSpawnItem.SPAWNRES[] leftAttackResIds = leftLane.activeLane ? leftLane.GetAttackResIds( pattern ) : null;
        BossSpawnItem.SPAWNRES[] centerAttackResIds = centerLane.activeLane ? centerLane.GetAttackResIds( pattern ) : null;
        BossSpawnItem.SPAWNRES[] rightAttackResIds = rightLane.activeLane ? rightLane.GetAttackResIds( pattern ) : null;
		
		BossAttackItem attack = new BossAttackItem();
        attack.SetParam( leftAttackResIds, centerAttackResIds, rightAttackResIds, randomSpawn, spawnOrder, special_attack, special_attack_par, attack_time - atime, repeat );

        atime = attack_time;
		
		return attack;
	}
	
	#region Resource
	public override void LoadResource()
	{
		leftLane.LoadResource();
		centerLane.LoadResource();
		rightLane.LoadResource();	
	}
	
	public override void UnloadResource()
	{
		leftLane.UnloadResource();
		centerLane.UnloadResource();
		rightLane.UnloadResource();
	}
	#endregion

    /// <summary>
    /// The copy gets a new GameObject with the same name but no parent; OnDuplicated fills in the
    /// settings and the lanes.
    /// </summary>
    public override BsEditSpawnItem Duplicate()
    {
        BsEditAttackItem dup = new GameObject( name ).AddComponent<BsEditAttackItem>();
        OnDuplicated( dup );
        return dup;
    }
	
	/// <summary>
	/// Each lane keeps its own current z, so only x and y follow the pattern's lane positions.
	/// </summary>
	public override void OnLaneChanged( Vector3 left, Vector3 center, Vector3 right )
	{
		left.z = leftLane.transform.position.z;
		leftLane.transform.position = left;
		center.z = centerLane.transform.position.z;  
		centerLane.transform.position = center;
		right.z = rightLane.transform.position.z;
		rightLane.transform.position = right;
	}
	
	public BsEditAttackLane GetAttackLane( ATTACKLANE lane )
	{
		switch( lane )
		{
		case ATTACKLANE.Left: return leftLane;
		case ATTACKLANE.Center: return centerLane;
		case ATTACKLANE.Right: return rightLane;
		}
		// Only reached for a value outside the three enum members.
		return null;
	}
		
	/// <summary>
	/// The item sits at its parent's origin, and the three lanes start at the item's origin before
	/// OnLaneChanged moves them onto the pattern's left, center and right positions.
	/// </summary>
	public static BsEditAttackItem Create( Transform parent, BsEditAttackPattern pattern )
	{
		GameObject item = new GameObject( "Attack Item" );
		
		item.transform.parent = parent;
		item.transform.localPosition = Vector3.zero;

		BsEditAttackItem attackItem = item.AddComponent<BsEditAttackItem>();

		attackItem.leftLane = new GameObject( BsEditAttackItem.ATTACKLANE.Left.ToString() ).AddComponent<BsEditAttackLane>();
		Transform tr = attackItem.leftLane.transform;
		tr.parent = item.transform;
		tr.localPosition = Vector3.zero;
			
		attackItem.centerLane = new GameObject( BsEditAttackItem.ATTACKLANE.Center.ToString() ).AddComponent<BsEditAttackLane>();
		tr = attackItem.centerLane.transform;
		tr.parent = item.transform;
		tr.localPosition = Vector3.zero;
			
		attackItem.rightLane = new GameObject( BsEditAttackItem.ATTACKLANE.Right.ToString() ).AddComponent<BsEditAttackLane>();
		tr = attackItem.rightLane.transform;
		tr.parent = item.transform;
		tr.localPosition = Vector3.zero;
		
		attackItem.OnLaneChanged( pattern.LeftPosition, pattern.CenterPosition, pattern.RightPosition );
		
		return attackItem;
	}

    /// <summary>
    /// Each lane is cloned through its own Duplicate and reparented under the copy, so the copy
    /// does not share lane objects with the source.
    /// </summary>
    protected override void OnDuplicated( BsEditSpawnItem dst ) {
        base.OnDuplicated( dst );
        BsEditAttackItem item = dst as BsEditAttackItem;
        item.special_attack = special_attack;
        item.special_attack_par = special_attack_par;
		item.spawnOrder = spawnOrder;
		item.randomSpawn = randomSpawn;
		item.leftLane = leftLane.Duplicate();
		item.leftLane.transform.parent = item.transform;
		item.centerLane = centerLane.Duplicate();
		item.centerLane.transform.parent = item.transform;
		item.rightLane = rightLane.Duplicate();
		item.rightLane.transform.parent = item.transform;
    }
}
