/*
 * Serializable class with no members, held as a field of Data.
 */
using UnityEngine;

[System.Serializable]
public class DesignCollection
{
	
	
}
