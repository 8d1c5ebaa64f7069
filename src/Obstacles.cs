/*
 * Serializable holder for eleven obstacle prefab slots, type01 to type11; nothing in it picks
 * between them.
 */
using UnityEngine;

[System.Serializable]
public class Obstacles
{	
	public GameObject type01;
	public GameObject type02;
	public GameObject type03;
	public GameObject type04;
	public GameObject type05;
	public GameObject type06;
	public GameObject type07;
	public GameObject type08;
	public GameObject type09;
	public GameObject type10;
	public GameObject type11;
}
