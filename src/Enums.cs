// The game's enums: the states of the enemies, enemy bots and the remote bot.

// Imported by the upgrade screens; nothing is taken from it.
namespace Common_Define
{
}

public enum EnemyState
{
	Idle,
	Run,
	Attack,
	RoundAttack,
	RunAway,
	HitStuck,
	HitStuck_Down,
	HitStuck_Stuck,
	Die
}

public enum EnemyBotState
{
	Idle,
	Attack
}

public enum RemoteBotState
{
	Idle,
	Run,
	Attack,
	HitStuck,
	Die
}
