using UnityEngine;

/// <summary>
/// Fills the track points ahead of the motor with random obstacles while a round runs.
/// </summary>
[System.Serializable]
public class LevelGenerator : MonoBehaviour
{
	public int safeDistance = 10; // Points between the motor and the first obstacle of a round
	public int viewDistance = 30; // Points ahead of the motor that are kept filled
	public int interval = 3; // Points from one obstacle to the next
	
	private int nextPoint;
	
	public void Main () {
	}
	
	/// <summary>
	/// The first obstacle of a round stands safeDistance points ahead of the motor.
	/// </summary>
	public void StartLevel()
	{
		nextPoint = (Globals.track.nearestPointNumber + safeDistance) % 165;
	}
	
	public void Update()
	{
		if(Globals.gameState == State.game)
		{
			// Points ahead of the motor up to the next free point, wrapping at 165.
			int ahead = nextPoint - Globals.track.nearestPointNumber;
			if(ahead < 0)
			{ahead += 165;}
			
			while(ahead < viewDistance)
			{
				GameObject[] prefabs = {Globals.data.obstacles.type01, Globals.data.obstacles.type02, Globals.data.obstacles.type03, Globals.data.obstacles.type04, Globals.data.obstacles.type05, Globals.data.obstacles.type06, Globals.data.obstacles.type07, Globals.data.obstacles.type08, Globals.data.obstacles.type09, Globals.data.obstacles.type10, Globals.data.obstacles.type11};
				Transform point = Globals.track.points[nextPoint];
				GameObject obstacle = (GameObject)Instantiate(prefabs[Random.Range(0, prefabs.Length)], point.position, point.rotation);
				obstacle.transform.parent = point;
				obstacle.transform.localPosition = Vector3.zero;
				obstacle.transform.localEulerAngles = new Vector3(0, 0, Random.Range(0f, 360f));
				((Obstacle)obstacle.GetComponent(typeof(Obstacle))).num = nextPoint;
				
				nextPoint = (nextPoint + interval) % 165;
				ahead += interval;
			}
		}
	}
}
