/*
 * In Awake it finds the scene's shared components by object name or path and stores them in
 * Globals. It then sets the light to red and the state to pause. Running in Awake fills Globals
 * before any Start method runs, and the Start methods of MenuBgQuad and Obstacle read from it. If
 * a named object is missing, GameObject.Find returns null and the GetComponent call throws.
 */
using UnityEngine;

[System.Serializable]
public class SetupGame : MonoBehaviour {
	
	public void Awake()
	{
		Globals.data = (Data)GameObject.Find("GameController").GetComponent(typeof(Data));
		Globals.timer = (Timer)GameObject.Find("GameController").GetComponent(typeof(Timer));
		Globals.track = (Track)GameObject.Find("Track").GetComponent(typeof(Track));
		Globals.player = (Player)GameObject.Find("Track/Motor/CameraPivot/Main Camera").GetComponent(typeof(Player));
		Globals.menu = (Menu)GameObject.Find("Menu").GetComponent(typeof(Menu));
		Globals.levelGen = (LevelGenerator)GameObject.Find("GameController").GetComponent(typeof(LevelGenerator));
		Globals.mainAudioSource = (AudioSource)Camera.main.GetComponent(typeof(AudioSource));
		Globals.gameColors = (GameColors)GameObject.Find("GameController").GetComponent(typeof(GameColors));
		Globals.musicTheme = (AudioSource)GameObject.Find("MusicTheme").GetComponent(typeof(AudioSource));
		Globals.soundtrack = (Soundtrack)GameObject.Find("MusicTheme").GetComponent(typeof(Soundtrack));
		Globals.menuBG = (MenuBG)GameObject.Find("MenuBG").GetComponent(typeof(MenuBG));
		
		Globals.lightColor = Color.red;
		Globals.gameState = State.pause;
	}
	
	public void Main () {
	}
	
	public void Start()
	{
	}
	
	public void Update()
	{
	}
}
