// Stand-in for NGUI's UIToggle: a check box / radio button. Keeps its checked state, shows or hides
// its check mark, unchecks the other toggles of its group, and sets UIToggle.current while its
// change handlers run (the scripts' handlers read UIToggle.current.value).
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	// The toggle whose change handlers are running; null otherwise.
	public static UIToggle current;

	// Every toggle made, for the radio groups.
	static readonly List<UIToggle> all = new List<UIToggle>();

	static UIToggle()
	{
		Engine.OnReset += () => { current = null; all.Clear(); };
	}

	public UIToggle()
	{
		all.RemoveAll(t => t == null);
		all.Add(this);
	}

	// Radio group: among the toggles with the same non-zero group, at most one is checked.
	public int group;
	// The check mark, shown while checked.
	public UIWidget activeSprite;
	// Change handlers (what the inspector wires to "On Value Change"); run by Set.
	public List<Action> onChange = new List<Action>();

	bool mValue;

	// Checked state. Setting it updates the check mark and the group, without running the handlers.
	public bool value
	{
		get { return mValue; }
		set
		{
			mValue = value;
			if (activeSprite != null) activeSprite.alpha = value ? 1f : 0f;
			if (value && group != 0)
				foreach (UIToggle other in all.ToArray())
					if (other != this && other != null && other.group == group && other.mValue) other.value = false;
		}
	}

	// What a click does (the host's `toggle OBJECT on|off`): sets the state, then runs the change
	// handlers with UIToggle.current set to this toggle.
	public void Set(bool state)
	{
		value = state;
		UIToggle previous = current;
		current = this;
		try
		{
			foreach (Action handler in onChange.ToArray()) handler();
		}
		finally
		{
			current = previous;
		}
	}
}
