/*
 * On scene start, increments a stored run counter and turns on one randomly chosen rain effect
 * every fifth time.
 */
using UnityEngine;

public class EffectsHandler : MonoBehaviour {

	public GameObject[] rainEffects;

	// Use this for initialization
	void Start () {
		PlaceRain();
	}

	void PlaceRain()
	{
		int val = Controller.GetRainCount();
		Controller.SetRainCount();
		// Tests the count read before the increment; 0 is excluded, so rain appears at counts 5,
		// 10, 15 and so on.
		if(val % 5 == 0 && val > 1)
		{
			GameObject effect = rainEffects[Random.Range(0, rainEffects.Length)];
			effect.SetActive(true);
		}
	}
}
