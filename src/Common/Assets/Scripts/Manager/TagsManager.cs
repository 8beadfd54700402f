/*
 * Shared Unity tag strings; each must exactly match a tag defined in the project, and NPCs use the
 * "Enemy" tag.
 */
using UnityEngine;

public class TagsManager
{
	public static string ThemeRootTag	 = "ThemeRoot";
	public static string PlayerTag		 = "Player";
	public static string ObstacleTag	 = "Obstacle";
	public static string MagnetTag		 = "Magnet";
	public static string WalkObstacleTag = "WalkObstacle";
	public static string TiltRoadTag	 = "TiltRoad";
	public static string NpcTag			 = "Enemy";
	public static string NpcCheckerTag	 = "NpcChecker";
	public static string GroundTag	 = "Ground";
}
