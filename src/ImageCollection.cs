/*
 * Groups the menu's static UI pieces as inspector-assigned fields with no logic. Most are Image
 * instances, alongside a Pixel, text labels, a player name field and a rotating Indicator.
 */
using UnityEngine;

[System.Serializable]
public class ImageCollection
{
	public Pixel whitePix;
	public Image blackPix;
	public Image screenGrad;
	
	public Image controls;
	public Image audio;
	public Image graphics;
	public Image sensivity;
	
	public Image gameLogo;
	public Image siteLogo;
	
	public Image scoreListBorder;
	public Image scoreHeader;
	public Image yourBestScore;
	public Image share;
	
	public TextLable mainScore;
	
	public Image bestScore;
	public TextLable mainBest;
	
	public PlayerNameField scorePlayerName;
	
	public TextLable label;
	public Image sendDisabled;
	
	public Image nameConfirm;
	public Image nameConfirmBg;
	public Indicator sendIndicator;
	
	public Image uploadingWindow;
	public Image uploading;
	
	public Image uploadingComp;
	public Image uploadingFail;
	
	public Image yourScore;
	public Image score;
	public Image name;
	public Image best;
	public Image last;
	public Image followUs;
	
	public Image pause;
	public Image quitMainMenu;
	public Image exit;
	public Image exitBlur;
	public Image exitLine;
	

}
