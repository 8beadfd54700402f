/*
 * Holds serializable lobby render settings for fog, ambient light, skybox material path and light
 * glow. Unity shows and saves these fields, and the initializers give the defaults.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class MULobbyRenderSetting
{
	// fog
	public Color fogColor;
	public float linearFogStart;
	public float linearFogEnd;
	
	public bool useFog = true;
	/// <summary>
	/// In Unity, Linear fog uses linearFogStart and linearFogEnd, while fogDensity applies to the
	/// exponential modes.
	/// </summary>
	public FogMode fogMode = FogMode.Linear;
	public float fogDensity = 0.01f;
	
	// ambient light
	public Color ambientLight = new Color32(51, 51, 51, 225);
	
	// skybox
	public string skyMaterialPath = "skyMapMaterials/M_skycube_";
	
	// light glow
	public float haloStrength = 0.5f;
	public float flareStrendgh = 1.0f;
	public float flareFadeSpeed = 1.0f;
	public bool useCenterLight = true;
}
