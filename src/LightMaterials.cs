using UnityEngine;

/// <summary>
/// Materials whose light colour Track fades, one array per theme.
/// </summary>
[System.Serializable]
public class LightMaterials
{
	public Material[] themeStorm;
	public Material[] themeChristmas;
	public Material[] themeBlackMetal;
	public Material[] themeWhitePlastic;
	public Material sequenceMaterial;
	public Material oldSequenceMaterial;
}
