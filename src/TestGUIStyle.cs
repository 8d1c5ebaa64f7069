/*
 * Component holding a single public GUIStyle field; its Start and Update do nothing.
 */
using UnityEngine;

public class TestGUIStyle : MonoBehaviour
{
	public GUIStyle style;
	
	private void Start()
	{	
	}
	
	private void Update()
	{
		
	}
}
