/*
 * Forwards menu button presses to the Menu component. Each battle button maps to a fixed enemy
 * type, and each level button to an adventure number read from its name.
 */
using UnityEngine;

public class MenuClickHandler : MonoBehaviour {

	public Menu menu;

	// Use this for initialization
	void Start () {
	}
	public void WildPlayClicked()
	{
		menu.StartWildPlay();
	}

	public void AdventuresClicked()
	{
		menu.ShowAdventuresMenu();
	}

	public void UpgradesClicked()
	{
		menu.ShowUpgradesMenu(false);
	}

	public void KillsClicked()
	{
		menu.ShowKillsMenu();
	}

	public void BattlesClicked()
	{
		menu.ShowBattlesMenu();
	}

	public void BattlesBackClicked()
	{
		menu.HideBattlesMenu();
	}
	
	
	public void KillsBackClicked()
	{
		menu.HideKillsMenu();
	}

	public void AdventuresBackClicked()
	{
		menu.HideAdventuresMenu();
	}

	public void UpgradesBackClicked()
	{
		menu.HideUpgradesMenu();
	}

	public void StrengthUpgradeClicked()
	{
		menu.UpgradeStength();
	}

	public void SpeedUpgradeClicked()
	{
		menu.UpgradeSpeed();
	}

	public void StaminaUpgradeClicked()
	{
		menu.UpgradeStamina();
	}

	public void LevelButtonClicked()
	{
		// UIButton.current is the button that raised this click, so one handler serves every level
		// button.
		string name =  UIButton.current.name;
		int level = 0;
		string substr = string.Empty;
		// A 14-character name ends in a two-digit level; any other length ends in a single digit.
		// So a 14-character name ending in "12" loads level 12. If parsing fails, level stays 0
		// and 0 is passed on.
		if(name.Length == 14)
		{
			substr = name.Substring(name.Length  - 2, 2);
		} else {
			substr = name.Substring(name.Length  - 1, 1);
		}
		int.TryParse(substr, out level);
		menu.LoadAdventure(level);

	}

	/// <summary>
	/// Battles 1 to 6 map to rooster, warthog, fox, scorpion, snake and cheetah.
	/// </summary>
	public void Battle1Clicked()
	{
		menu.StartBattle(Constants.EnemyType.kEnemyRooster);
	}

	public void Battle2Clicked()
	{
		menu.StartBattle(Constants.EnemyType.kEnemyWarthog);
	}

	public void Battle3Clicked()
	{
		menu.StartBattle(Constants.EnemyType.kEnemyFox);
	}

	public void Battle4Clicked()
	{
		menu.StartBattle(Constants.EnemyType.kEnemyScorpion);
	}

	public void Battle5Clicked()
	{
		menu.StartBattle(Constants.EnemyType.kEnemySnake);
	}

	public void Battle6Clicked()
	{
		menu.StartBattle(Constants.EnemyType.kEnemyCheetah);
	}

	public void UpgradesPopupClicked()
	{
		menu.HideUpgradesPopup();
	}

	public void ShowRewardedVideo()
	{
		menu.ShowRewardedVideo();
	}
}
