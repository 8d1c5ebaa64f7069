/*
 * Inspector-assigned regular and semi-bold fonts for UI text.
 */
using UnityEngine;

[System.Serializable]
public class Fonts
{
	public Font normal;
	public Font semiBold;
}
