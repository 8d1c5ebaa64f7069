/*
 * Shows or hides this renderer by a static flag shared by all instances, set by TurnOn and
 * TurnOff. Start reads the flag from the graphics setting and stores its opposite as the old
 * state, so the first Update always applies it.
 */
using UnityEngine;

[System.Serializable]
public class ShadowPlane : MonoBehaviour
{
	private bool oldVisibleState;
	[System.NonSerialized]
	public static bool visibleState;
	
	
	public void Main () {
	}
	
	public void Start()
	{
		visibleState = Sys.IntToBool(Globals.graphics);
		oldVisibleState = !visibleState;
	}
	
	public static void TurnOff()
	{
		visibleState = false;
	}
	
	public static void TurnOn()
	{
		visibleState = true;
	}
	
	public void Update()
	{
		if(oldVisibleState != visibleState)
		{
			renderer.enabled = visibleState;
			oldVisibleState = visibleState;
		}
	}
}
