using UnityEngine;

/// <summary>
/// An animal that the player hunts. Its type and health are set on its prefab.
/// </summary>
public class Enemy : MonoBehaviour {

	public Constants.EnemyType	type;
	public int					health;
	public Constants.EnemyState	state;

	/// <summary>
	/// At no health left the enemy dies, hides and tells GameController.
	/// </summary>
	public void TakeDamage(int damage)
	{
		health -= damage;
		if(health <= 0 && state != Constants.EnemyState.kEnemyDead)
		{
			state = Constants.EnemyState.kEnemyDead;
			gameObject.SetActive(false);
			GameController.SharedController().EnemyKilled(this);
		}
	}
}
