/*
 * Copies layerID into the renderer's sorting order whenever it changes, in edit mode as well as in
 * play.
 */
using UnityEngine;

[ExecuteInEditMode]
[System.Serializable]
public class MeshSorting : MonoBehaviour
{
	public int layerID;
	private int oldValue;
	
	public void Main () {
	}
	
	public void Update()
	{
		if(layerID != oldValue)
		{
			oldValue = layerID;
			renderer.sortingOrder = layerID;
		}
	}
}
