// Stand-in for Stan's Assets Ultimate Mobile's game service (UM_GameServiceManager, UM_ConnectionState):
// sign-in and achievements. Connect signs a local player in at once, prints `signin: NAME` and raises OnPlayerConnected;
// UnlockAchievement prints `achievement: ID` for a signed-in player.
using System;
using UnityEngine;
using SA.Common.Pattern;

public enum UM_ConnectionState { UNKNOWN, CONNECTED, DISCONNECTED }

// The signed-in player.
public class UM_PlayerTemplate
{
	public readonly string PlayerId;
	public readonly string Name;

	public UM_PlayerTemplate(string playerId, string name) { PlayerId = playerId; Name = name; }
}

public class UM_GameServiceManager : Singleton<UM_GameServiceManager>
{
	public static event Action OnPlayerConnected;
	public static event Action OnPlayerDisconnected;

	static UM_GameServiceManager()
	{
		Engine.OnReset += () => { OnPlayerConnected = null; OnPlayerDisconnected = null; };
	}

	UM_ConnectionState mState = UM_ConnectionState.UNKNOWN;
	UM_PlayerTemplate mPlayer;

	// (sic, the package's spelling) The sign-in state; it lives on a kept object, so it outlasts scene loads.
	public UM_ConnectionState ConnectionSate { get { return mState; } }

	// The signed-in player; null when nobody is signed in.
	public UM_PlayerTemplate player { get { return mPlayer; } }

	// Signs the local player in (no-op when already signed in), prints it, then raises OnPlayerConnected.
	public void Connect()
	{
		if (mState == UM_ConnectionState.CONNECTED) return;
		mState = UM_ConnectionState.CONNECTED;
		mPlayer = new UM_PlayerTemplate("local", "Player");
		Engine.Print("signin: " + mPlayer.Name);
		if (OnPlayerConnected != null) OnPlayerConnected();
	}

	// Unlocks the achievement ID for the signed-in player.
	public void UnlockAchievement(string id)
	{
		if (mState != UM_ConnectionState.CONNECTED) return;
		Engine.Print("achievement: " + id);
	}
}
