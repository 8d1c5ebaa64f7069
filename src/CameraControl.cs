/*
 * Rolls the camera about its local z axis from player input during play or pause. When the game
 * returns to the menu, it turns the camera back to level. Update remembers the last
 * Globals.gameState, so AutoPilot starts once per change into the menu rather than every frame.
 * Sensitivity from Globals scales the steering, and speeds are multiplied by 60 times deltaTime,
 * so at 60 fps rotationSpeed is degrees per frame.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CameraControl : MonoBehaviour {
private bool keybControl = false;
private float rotationSpeed;
private float lerpSpeed = 0;
private bool mouseControl = false;
int oldGameState;

public IEnumerator AutoPilot(){
	        // Keeps stepping 0.5 degrees per frame until the roll is within 0.5 of 0 or 360,
	        // taking the shorter way, or until the game leaves the menu. E.g. z 170 rotates down
	        // toward 0, and z 190 rotates up toward 360.
	        while(Mathf.Abs(180-transform.localEulerAngles.z)<179.5f&&Globals.gameState==State.menu)
			{
		    transform.Rotate(new Vector3(0,0,-Mathf.Sign(180-transform.localEulerAngles.z)*0.5f));
		    yield return null;
			}
			print("HUI");
}

	public void Main () {
		
	}
	
	// Use this for initialization
	public void Start () {
		oldGameState = Globals.gameState;
	}
	
	// Update is called once per frame
	public void Update () {
		
		if(Globals.gameState==State.game||Globals.gameState==State.pause)
		{
		keybControl=false;
		mouseControl=false;
		
		if(keybControl)
		{
		  if(Input.GetKey(KeyCode.LeftArrow))
		  {
			  rotationSpeed = 6 * Mathf.Lerp(0.6f, 1.9f, Globals.sensivity);
		  }
		  else if(Input.GetKey(KeyCode.RightArrow))
		  {
			  rotationSpeed = -6 * Mathf.Lerp(0.6f, 1.9f, Globals.sensivity);
		  }
		  else
		  {
			  rotationSpeed = 0;
			  lerpSpeed=0;
		  }
		
	      lerpSpeed = Mathf.Lerp(lerpSpeed, rotationSpeed, 20*Time.deltaTime);
		
		  transform.Rotate(new Vector3(0,0,lerpSpeed*60*Time.deltaTime));
		}
		
		if(mouseControl)
		{
	       rotationSpeed = -(Input.mousePosition.x - Screen.width/2f)*0.01f * Mathf.Lerp(0.7f, 2, Globals.sensivity);
		   
		   if(Time.timeScale<1)
		   {rotationSpeed*=Time.timeScale;}
		   
		   transform.Rotate(new Vector3(0,0,rotationSpeed*60*Time.deltaTime));
		}
		
		if(keybControl == false)
		{
		
	     // Control type 0 steers by device tilt. Acceleration x of 0.5 at sensitivity 0.5 gives
	     // -0.5*8*1.35 = -5.4.
	     if(Globals.controlType==0&&Time.timeScale>0)
	     {
		  rotationSpeed = -Input.acceleration.x*8 * Mathf.Lerp(0.7f, 2, Globals.sensivity);
		
		  // In slow motion the steering is scaled down by the same factor as time.
		  if(Time.timeScale<1)
		  {rotationSpeed*=Time.timeScale;}
		
		  transform.Rotate(new Vector3(0,0,rotationSpeed*60*Time.deltaTime));
	     }
		
		 // Control type 1: holding on the left half rolls one way at 6*Lerp(0.6,1.9,s) and the
		 // right half rolls the other way, eased toward that speed. Releasing zeroes the eased
		 // speed, so the next touch starts from rest.
		 if(Globals.controlType==1)
	     {
		
	      if(Input.GetMouseButton(0)&&Time.timeScale>0)
		  {
		    rotationSpeed=0;
		    if(Input.mousePosition.x < Screen.width/2f)
		    {rotationSpeed = 6 * Mathf.Lerp(0.6f, 1.9f, Globals.sensivity);}
		    else
		    {rotationSpeed = -6 * Mathf.Lerp(0.6f, 1.9f, Globals.sensivity);}
		
		    if(Time.timeScale<1)
		    {rotationSpeed*=Time.timeScale;}
		
	        lerpSpeed = Mathf.Lerp(lerpSpeed, rotationSpeed, 20*Time.deltaTime);
		    transform.Rotate(new Vector3(0,0,lerpSpeed*60*Time.deltaTime));
		  }
		  else
		  {
		   lerpSpeed=0;
		  }
	     }
		}
		}
		
		// Compares with the previous frame's state, so the coroutine starts only on a transition
		// into the menu.
		if(Globals.gameState!=oldGameState)
		{
			if(Globals.gameState==State.menu)
			{
			StartCoroutine(AutoPilot());
			}
			
			oldGameState=Globals.gameState;
		}
	}
}
