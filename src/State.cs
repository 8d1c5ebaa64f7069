/*
 * Integer game-state codes that are compared with Globals.gameState; menu is left unset, so it is
 * 0.
 */
using System;

[Serializable]
public class State {
	[NonSerialized]
	public static int animation = 4;[NonSerialized]
	public static int game = 1;[NonSerialized]
	public static int gameOver = 3;[NonSerialized]
	public static int menu;[NonSerialized]
	public static int pause = 2;
	public State () {}

}
