using UnityEngine;

[System.Serializable]
public class QualityMaterials
{
	public Material tube;
	/// <summary>
	/// Material slots chosen per quality level.
	/// </summary>
	public Material cube;
	public Material triangle;
}
