/*
 * Component that holds the game's assets and UI definitions as groups assigned in the inspector,
 * one field per collection. Its Unity methods are empty, so it only carries data.
 */
using UnityEngine;

[System.Serializable]
public class Data : MonoBehaviour {
public ButtonsCollection button;
public ImageCollection image;
public DesignCollection design;
public Fonts fonts;
public SoundCollection sound;
public Obstacles obstacles;
public ObstacleTextures obstacleTextures;
public ObstacleMaterials obstacleMaterials;
public QualityMaterials qualityMaterials;
public Shaders shaders;
public Other other;
public LightMaterials lightMaterials;
	public void Main () {
		
	}
	
	public void Start () 
	{
		
	}
	
	public void Update () {
		
	}
}
