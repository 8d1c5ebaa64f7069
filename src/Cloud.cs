/*
 * Turns a cloud to face away from the player and fades it with horizontal distance. It also shows
 * or hides the renderer from a static flag shared by every cloud. TurnOn and TurnOff set that
 * flag. Each instance applies it in its next Update whenever it differs from the state it last
 * applied.
 */
using UnityEngine;

[System.Serializable]
public class Cloud : MonoBehaviour {
private Transform player;
bool oldVisibleState;
[System.NonSerialized]
public static bool visibleState;
	
	public void Main () 
	{
		
	}
	
	// Use this for initialization
	public void Start () 
	{
		player = Globals.player.transform;
		visibleState = Sys.IntToBool(Globals.graphics);
		// Starts as the opposite of the flag so the first Update applies it.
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
	
	// Update is called once per frame
	public void Update () 
	{
		Vector3 directionToPlayer = player.position-transform.position;
		// Uses the reversed direction so the forward axis points away from the player.
		Quaternion rotation = Quaternion.LookRotation(-directionToPlayer);
		transform.rotation = rotation;
		
		
		// Alpha grows with distance in the xz plane, clamped by Lerp: 25 units gives 0.35, and 50
		// or more gives 0.7.
		float fadePower = Mathf.Lerp(0, 0.7f, Vector2.Distance(new Vector2(player.position.x, player.position.z), new Vector2(transform.position.x, transform.position.z))/50);
		Color newColor = renderer.material.color;
		newColor.a = fadePower;
		renderer.material.color = newColor;
		
		if(oldVisibleState!=visibleState)
		{
			renderer.enabled = visibleState;
			oldVisibleState=visibleState;
		}
	}
	
	
}
