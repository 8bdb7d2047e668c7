/*
 * Holds the shared enums and the adventure data record used across the game. Controller stores
 * several of these enum values as plain ints, so their numeric order matters.
 */
using UnityEngine;

public static class Constants  {

	/// <summary>
	/// Nothing changes after construction through the getters, but KillCount and TargetType return
	/// the stored arrays themselves, so writing into them changes this value's data. As filled by
	/// Controller.GetAdventuresData, entry 0 of killCount goes with entry 0 of targetType.
	/// </summary>
	public struct AdventuresData
	{
		private string heading;
		private string description;
		private int[] killCount;
		private int bonusValue;
		private EnemyType[] targetType;
		private ExtraType extraType; 
		private int extraCount;

		public AdventuresData(string heading, string description, int[] killCount, int bonusValue, EnemyType[] targetType, ExtraType extraType, int extraCount)
		{
			this.heading = heading;
			this.description = description;
			this.killCount = killCount;
			this.bonusValue = bonusValue;
			this.targetType = targetType;
			this.extraType = extraType;
			this.extraCount = extraCount;
		}

		public string Heading()
		{
			return this.heading;
		}

		public string Description()
		{
			return this.description;
		}

		public int[] KillCount()
		{
			return this.killCount;
		}

		public int BonusValue()
		{
			return this.bonusValue;
		}

		public EnemyType[] TargetType()
		{
			return this.targetType;
		}

		public ExtraType Extra()
		{
			return this.extraType;
		}

		public int ExtraCount()
		{
			return this.extraCount;
		}

	}

	/// <summary>
	/// AdventuresPanel.Init treats kAdventuresPanelStart on its own and hides the play button only
	/// for kAdventuresPanelFailed.
	/// </summary>
	public enum AdventuresPanelType
	{
		kAdventuresPanelStart = 0,
		kAdventuresPanelFailed,
		kAdventuresPanelCompleted,
	}

	public enum CameraState
	{
		kCameraStarting = 0,
		kCameraBack,
		kCameraTop,
		kCameraRotating,
	}

	public enum EnemyState
	{
		kEnemyFree = 0,
		kEnemyIdle,
		kEnemyRunning,
		kEnemyDead,
		kEnemyChangingDirection,
		kEnemyAttacking,
	}

	/// <summary>
	/// Kill counts are keyed by these numbers, and Controller.GetTotalKills sums kEnemySnake
	/// through kEnemyRooster. Inserting or reordering members changes which stored counts are read.
	/// </summary>
	public enum EnemyType
	{
		kEnemyNone = 0,
		kEnemySnake,
		kEnemyCheetah,
		kEnemyWarthog,
		kEnemyChicken,
		kEnemyRabbit,
		kEnemyScorpion,
		kEnemySpider,
		kEnemyFox,
		kEnemyRooster
	}
	
	public enum ExtraType
	{
		kExtraNone = 0,
		kExtraSnakeMate,
		kExtraCount,
	}

	public enum GameState
	{
		kGameStateNotStarted = 0,
		kGameStateStarted,
		kGameStatePaused,
		kGameStateEnded,
	}
	
	
	public enum GameType
	{
		kGameTypeNormal = 0,
		kGameTypeAdventures,
		kGameTypeBattles,
	}

	public enum PlayerState
	{
		kPlayerIdle = 0,
		kPlayerWalking,
		kPlayerRunning,
		kPlayerJumpingUp,
		kPlayerJumpingDown,
		kPlayerAttacking,
		kPlayerTakingDamage,
		kPlayerDead
	}

}
