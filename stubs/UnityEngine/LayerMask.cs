// Stand-in for Unity's LayerMask: layer names from a fixed table (Unity's built-in layers and the names the game uses).
using System;

namespace UnityEngine
{
	[Serializable]
	public struct LayerMask
	{
		static readonly string[] names = new string[32];

		static LayerMask()
		{
			names[0] = "Default";
			names[1] = "TransparentFX";
			names[2] = "Ignore Raycast";
			names[4] = "Water";
			names[5] = "UI";
			names[8] = "Player";
			names[9] = "Ground";
			names[10] = "Obstacle";
			names[11] = "IngameItem";
			names[12] = "InGameTrigger";
			names[13] = "POP_CHA_READY_LAYER";
			names[14] = "POP_CHA_INFO_LAYER";
			names[15] = "POP_CHA_GACHA_LAYER";
			names[16] = "POP_CHA_RESULT_LAYER";
		}

		[SerializeField] int m_Mask;

		public int value { get { return m_Mask; } set { m_Mask = value; } }

		public static implicit operator int(LayerMask mask) { return mask.m_Mask; }

		public static int NameToLayer(string layerName)
		{
			return Array.IndexOf(names, layerName);
		}
	}
}
