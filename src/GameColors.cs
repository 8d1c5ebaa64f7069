/*
 * During play, fades the track to the next color in colorList each time the score passes a
 * threshold. The thresholds go 10000, 25000, 50000, 100000, then every further 100000. Start
 * resets the thresholds and the track's colors.
 */
using UnityEngine;

[System.Serializable]
public class GameColors : MonoBehaviour {
public float nextChangeDistance;
public float nextColorPoint;
public Color[] colorList;
	public void Main () {
		
	}
	
	// Use this for initialization
	public void Start () {
		nextChangeDistance = 10000;
		nextColorPoint = 0;
		Globals.track.SetDefaultColors();
	}
	
	// Update is called once per frame
	public void Update () {
		if(Globals.gameState == State.game&&Globals.score>nextChangeDistance)
		{
			nextColorPoint++;
			// The index wraps at 200 and the first change uses index 1, so colorList must hold
			// enough entries for every index reached, up to 199.
			nextColorPoint = Mathf.Repeat(nextColorPoint, 200);
			
			if(nextChangeDistance<25000)
			{
				nextChangeDistance = 25000;
			}
			else if(nextChangeDistance<50000)
			{
				nextChangeDistance = 50000;
			}
			else if(nextChangeDistance<100000)
			{
				nextChangeDistance = 100000;
			}
			else
			{
				nextChangeDistance+=100000;
			}
			
			Color newColor = colorList[(int)nextColorPoint];
			// Runs the coroutine on the track's own component, passing 0.9 as SetColor's second
			// argument.
			Globals.track.StartCoroutine(Globals.track.SetColor(newColor, 0.9f));
		}
	}
}
