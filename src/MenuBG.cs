/*
 * Counts the menu background quads still visible; each quad adds one on start and removes one
 * after fading out, and faded turns true at zero.
 */
using UnityEngine;

[System.Serializable]
public class MenuBG : MonoBehaviour
{
	public int visibleQuads;
	public bool faded;
	
	public void FadeIn()
	{
	}
	
	public void FadeOut()
	{
	}
	
	public void Main () {
	}
	
	public void Start()
	{
	}
	
	public void Update()
	{
		if(visibleQuads == 0)
		{
			faded = true;
		}
	}
}
