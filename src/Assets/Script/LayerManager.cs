/*
 * Computes single-bit masks for the Ground, Obstacle and IngameItem layers once, in the static
 * constructor, and exposes them through read-only static properties.
 */
using UnityEngine;

public class LayerManager
{
	private static int ms_GroundLayerMask;
	private static int ms_ObstacleLayerMask;
	private static int ms_IngameItemLayerMask;

	public static int groundLayerMask { get {  return ms_GroundLayerMask; } }
	public static int obstacleLayerMask { get { return ms_ObstacleLayerMask; } }
	public static int ingameItemLayerMask { get { return ms_IngameItemLayerMask; } }

	static LayerManager()
	{
		// Shifting 1 by the layer index sets only that layer's bit, so layer 8 gives mask 256.
		ms_GroundLayerMask = 1 << LayerMask.NameToLayer ( "Ground" );
		ms_ObstacleLayerMask = 1 << LayerMask.NameToLayer( "Obstacle" );
		ms_IngameItemLayerMask = 1 << LayerMask.NameToLayer ( "IngameItem" );
	}
}
