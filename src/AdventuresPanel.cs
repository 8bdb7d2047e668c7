/*
 * Fills an adventure panel in one of three modes from Constants.AdventuresPanelType. Start mode
 * shows the heading and play button only. Failed and completed modes show stars, home and restart,
 * and failed mode also hides play.
 */
using UnityEngine;

public class AdventuresPanel : MonoBehaviour {

	public UILabel			titleLabel;
	public UILabel			headingLabel;
	public UILabel			descriptionLabel;
	public UISprite[]		stars;
	public UIButton 		restartButton;
	public UIButton 		homeButton;
	public UIButton			playButton;
	
	// Use this for initialization
	void Start () {
	
	}

	public void Init(Constants.AdventuresPanelType type, string title, string heading, string desc, int totalStars)
	{
		gameObject.SetActive(true);
		titleLabel.text = title;
		descriptionLabel.text = desc;
		// Play is reactivated on every call because an earlier failed-mode call may have hidden
		// it.
		playButton.gameObject.SetActive(true);
		if(type == Constants.AdventuresPanelType.kAdventuresPanelStart)
		{
			homeButton.gameObject.SetActive(false);
			restartButton.gameObject.SetActive(false);
			headingLabel.gameObject.SetActive(true);
			for(int i = 0; i < stars.Length; i++)
			{
				stars[i].gameObject.SetActive(false);
			}
			headingLabel.text = heading;
		} else {
			homeButton.gameObject.SetActive(true);
			restartButton.gameObject.SetActive(true);
			if(type == Constants.AdventuresPanelType.kAdventuresPanelFailed)
			{
				playButton.gameObject.SetActive(false);
			}
			for(int i = 0; i < stars.Length; i++)
			{
				stars[i].gameObject.SetActive(true);
			}
			headingLabel.gameObject.SetActive(false);
			for(int i = 0; i < stars.Length; i++)
			{
				// Stripping the suffix before choosing keeps repeated calls correct. With three
				// stars and totalStars 2, stars 0 and 1 use the plain sprite and star 2 gets the
				// "_Background" name.
				string spriteName = stars[i].spriteName.Replace("_Background", "");
				if((i+1) > totalStars)
				{
					spriteName += "_Background";
				}
				stars[i].spriteName = spriteName;
			}
		}

	}
}
