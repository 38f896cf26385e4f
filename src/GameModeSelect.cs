// The stage's mode settings: how many skills the stage locks and the dark-stage light controller.
using UnityEngine;

public class GameModeSelect : MonoBehaviour
{
	// Number of the character's skills this stage locks (0 = none).
	public int skillLockNumber;
	// The Mode_StageLightSet object, switched on by dark zones.
	public GameObject mode_StageLightSet;

	int locksLeft;

	// Locks skillLockNumber skills of the skill bar: the shared ones first (OverDrive, Magnet,
	// Heal), then the character's own (its left-trigger skill, then its right-trigger skills).
	void Start()
	{
		locksLeft = skillLockNumber;
		if (locksLeft <= 0)
		{
			return;
		}
		Transform bar = GameObject.Find("GameManager").GetComponent<UI_Controller>().skillButtons.transform;

		foreach (Skill_OverDrive s in bar.GetComponentsInChildren<Skill_OverDrive>(true)) if (Take()) s.SkillLock();
		foreach (Skill_Magnet s in bar.GetComponentsInChildren<Skill_Magnet>(true)) if (Take()) s.SkillLock();
		foreach (Skill_Heal s in bar.GetComponentsInChildren<Skill_Heal>(true)) if (Take()) s.SkillLock();

		if (Common_CharacterDB.characterID >= 1 && Common_CharacterDB.characterID <= 100)
		{
			foreach (Skill_Mine s in bar.GetComponentsInChildren<Skill_Mine>(true)) if (Take()) s.SkillLock();
			foreach (Skill_GiantSpanner s in bar.GetComponentsInChildren<Skill_GiantSpanner>(true)) if (Take()) s.SkillLock();
		}
		if (Common_CharacterDB.characterID >= 101 && Common_CharacterDB.characterID <= 200)
		{
			foreach (Skill_Shield s in bar.GetComponentsInChildren<Skill_Shield>(true)) if (Take()) s.SkillLock();
			foreach (Skill_RemoteBotBomb s in bar.GetComponentsInChildren<Skill_RemoteBotBomb>(true)) if (Take()) s.SkillLock();
			foreach (Skill_CallRemoteBot s in bar.GetComponentsInChildren<Skill_CallRemoteBot>(true)) if (Take()) s.SkillLock();
		}
	}

	bool Take()
	{
		if (locksLeft <= 0)
		{
			return false;
		}
		locksLeft--;
		return true;
	}
}
