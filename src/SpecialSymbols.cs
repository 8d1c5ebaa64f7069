/*
 * Groups four key textures into one serializable object for the inspector.
 */
using System;
using UnityEngine;

[Serializable]
public class SpecialSymbols {
	public Texture space;public Texture backspace;public Texture shift;public Texture enter;
	public SpecialSymbols () {}

}
