/*
 * Switches this Projector off when it points within 90° of the camera's up while its reverse lies
 * within 90° of the camera's forward. It switches on when it points 90° or more from up and
 * otherwise leaves it as is.
 */
using UnityEngine;

[System.Serializable]
public class ShadowOptimizer : MonoBehaviour
{
	private Projector projector; //Кастер Теней
	
	
	public void Main () {
	}
	
	public void Start()
	{
		projector = (Projector)GetComponent(typeof(Projector));
	}
	
	public void Update()
	{
		if(Vector3.Angle(transform.forward, Camera.main.transform.up) < 90)
		{
			if(Vector3.Angle(transform.forward * -1, Camera.main.transform.forward) < 90 && projector.enabled)
			{projector.enabled = false;}
		}
		else if(!projector.enabled)
		{projector.enabled = true;}
	}
}
