/*
 * Groups the menu's controls as serializable fields for assignment in the inspector, with no logic
 * of its own. The play button uses the triangular ButtonPlay, and the leaderboard period tabs are
 * Switcher instances. The other controls are Button instances plus one Slider and one
 * ScrollingList.
 */
using UnityEngine;

[System.Serializable]
public class ButtonsCollection
{
	public ButtonPlay play;
	
	public Button settings;
	public Button scores;
	public Button exit;
	
	public Button twitter;
	public Button facebook;
	public Button vkontakte;
	public Button siteLogo;
	public Button gameLogo;
	
	public Button tilt;
	public Button touch;
	
	public Button soundOn;
	public Button soundOff;
	public Button musicOn;
	public Button musicOff;
	
	public Button graphicsHigh;
	public Button graphicsLow;
	
	public Button ok;
	public Button cancel;
	
	public Button okWhite;
	public Button cancelWhite;
	public Button defaultBtn;
	
	public Button yes;
	public Button no;
	
	public Switcher today;
	public Switcher month;
	public Switcher allTime;
	
	public Button send;
	public Button sendDisabled;
	
	public Button back;
	
	public Button resume;
	public Button mainMenu;
	
	 public Slider sensSlider;
	 public ScrollingList scoreList;
}
