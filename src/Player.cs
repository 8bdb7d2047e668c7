using UnityEngine;

/// <summary>
/// The player's animal.
/// </summary>
public class Player : MonoBehaviour {

	/// <summary>
	/// Hits the nearest live enemy with the player's strength.
	/// </summary>
	public void Attack()
	{
		Enemy nearest = null;
		foreach(Enemy enemy in GameController.SharedController().enemies)
		{
			if(enemy.state != Constants.EnemyState.kEnemyDead && (nearest == null || Distance(enemy) < Distance(nearest)))
			{
				nearest = enemy;
			}
		}
		if(nearest != null)
		{
			nearest.TakeDamage(Controller.GetStrength());
		}
	}

	float Distance(Enemy enemy)
	{
		return Vector3.Distance(transform.localPosition, enemy.transform.localPosition);
	}
}
