/*
 * Forwards in-game button presses to the GameController singleton and to the main camera's
 * KTCamera. Attack, pause and resume are gated on interaction and game state; the other buttons
 * pass straight through.
 */
using UnityEngine;

public class GameplayClickHandler : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}

	public void AttackClicked()
	{
		// Attack and pause need both CanInteract and a started game.
		if(GameController.SharedController().CanInteract && GameController.SharedController().HasGameStarted)
		{
			GameController.SharedController().player.Attack();
		}
	}

	public void PauseClicked()
	{
		if(GameController.SharedController().CanInteract && GameController.SharedController().HasGameStarted)
		{
			GameController.SharedController().PauseGame(true);
		}
	}

	public void HomeClicked()
	{
			GameController.SharedController().HomePressed();
	}

	public void RestartClicked()
	{
			GameController.SharedController().RestartPressed();
	}

	public void ResumeClicked()
	{
		// Resume uses the opposite CanInteract check, so it acts only while interaction is blocked
		// in a started game.
		if(!GameController.SharedController().CanInteract && GameController.SharedController().HasGameStarted)
		{
			GameController.SharedController().PauseGame(false);
		}
	}

	public void AdventuresPlayClicked()
	{
			GameController.SharedController().AdventuresPlayClicked();
	}

	public void UpgradesClicked()
	{
			GameController.SharedController().UpgradesPressed();
	}

	public void CameraClicked()
	{
		Camera.main.GetComponent<KTCamera>().SwitchCamera();
	}
}
