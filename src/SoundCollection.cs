/*
 * Groups three audio clips into one serializable object for the inspector.
 */
using System;
using UnityEngine;

[Serializable]
public class SoundCollection {
	public AudioClip crash;public AudioClip menuSwoosh;public AudioClip stormTheme01;
	public SoundCollection () {}

}
