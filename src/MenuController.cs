/*
 * Slides the main menu along Y between -0.4 (shown) and 6.0 (hidden) and the levels menu along X
 * between 0 (shown) and 10 (hidden), with a springy ease when a menu appears.
 */
using UnityEngine;

public class MenuController : MonoBehaviour {

	public GameObject mainMenuGroup;
	public GameObject levelsMenuGroup;
	
	public void ShowMainMenu() {
		LeanTween.moveLocalY(mainMenuGroup, -0.4f, 0.7f).setEase(LeanTweenType.easeSpring);
		LeanTween.moveLocalX(levelsMenuGroup, 10.0f, 0.6f);
	}
	
	public void ShowLevelsMenu() {
		LeanTween.moveLocalY(mainMenuGroup, 6.0f, 0.6f);
		LeanTween.moveLocalX(levelsMenuGroup, 0.0f, 0.7f).setEase(LeanTweenType.easeSpring);
	}
	
	public void HideLevelsMenu() {
		LeanTween.moveLocalX(levelsMenuGroup, 10.0f, 0.6f);
	}
	
	public void HideMainMenu() {
		LeanTween.moveLocalY(mainMenuGroup, 6.0f, 0.6f);
	}
}
