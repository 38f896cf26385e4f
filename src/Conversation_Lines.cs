// The game's own code: the other half of partial class Conversation (Conversation.cs holds the
// speaker methods and the coroutines that open a talk). Here: the inspector fields, the driver
// (next and skip buttons, NextConversation, TextLineCheck, ChatRestart, BeginConversation) and the
// talks as plain data.
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class Conversation : MonoBehaviour
{
	#region Inspector: panel, buttons, balloons
	public GameObject conversationPanel;
	public GameObject buttonNextConversation;
	public GameObject buttonSkip;

	public GameObject chat_L;
	public GameObject chat_R;
	public GameObject chat_C;
	public GameObject chat_L_Normal;
	public GameObject chat_L_Shout;
	public GameObject chat_L_Monologue;
	public GameObject chat_R_Normal;
	public GameObject chat_R_Shout;
	public GameObject chat_R_Monologue;

	public TypewriterEffect chat_L_Effect;
	public TypewriterEffect chat_R_Effect;
	public TypewriterEffect chat_C_Effect;
	public UILabel chat_L_Text;
	public UILabel chat_R_Text;
	public UILabel chat_C_Text;
	public UILabel chat_L_Name;
	public UILabel chat_R_Name;
	#endregion

	#region Inspector: portraits (each slides in with its TweenPosition)
	public GameObject battleGirl_L;
	public GameObject battleGirl_R;
	public GameObject battleGirl_Prologue_L;
	public GameObject battleGirl_Prologue_R;
	public GameObject hammerGirl_L;
	public GameObject hammerGirl_R;
	public GameObject operator_L;
	public GameObject operator_R;
	public GameObject ivan_L;
	public GameObject ivan_R;
	public GameObject kate_L;
	public GameObject kate_R;
	public GameObject kate_Cap_L;
	public GameObject kate_Cap_R;
	public GameObject worker_R;

	// the objects whose Renderer shows the portrait's face
	public GameObject hammerGirl_L_Texture;
	public GameObject hammerGirl_R_Texture;
	public GameObject operator_L_Texture;
	public GameObject operator_R_Texture;
	public GameObject ivan_L_Texture;
	public GameObject ivan_R_Texture;
	public GameObject kate_L_Texture;
	public GameObject kate_R_Texture;
	public GameObject kate_Cap_L_Texture;
	public GameObject kate_Cap_R_Texture;
	#endregion

	#region Inspector: faces by expression
	public Texture hammerGirl_Normal;
	public Texture hammerGirl_Talk;
	public Texture hammerGirl_Smile;
	public Texture hammerGirl_Angry;
	public Texture hammerGirl_Embarrass;
	public Texture hammerGirl_Serious;
	public Texture hammerGirl_Cut_Normal;
	public Texture hammerGirl_Cut_Talk;
	public Texture hammerGirl_Cut_Smile;
	public Texture hammerGirl_Cut_Angry;
	public Texture hammerGirl_Cut_Embarrass;
	public Texture hammerGirl_Cut_Serious;

	public Texture operator_Normal;
	public Texture operator_Talk;
	public Texture operator_Smile;
	public Texture operator_Angry;
	public Texture operator_Embarrass;
	public Texture operator_Cry;
	public Texture operator_Sad;

	public Texture ivan_Normal;
	public Texture ivan_Talk;
	public Texture ivan_Smile;
	public Texture ivan_Angry;
	public Texture ivan_Embarrass;

	public Texture kate_Normal;
	public Texture kate_Talk;
	public Texture kate_Smile;
	public Texture kate_Angry;
	public Texture kate_Cry;

	public Texture kate_Cap_Normal;
	public Texture kate_Cap_Talk;
	public Texture kate_Cap_Smile;
	public Texture kate_Cap_Angry;
	#endregion

	#region The talks
	// A line: { speaker method, expression, balloon ("Normal", "Shout", "Mono"), table key }.
	// Worker_R_Chat has no expression and Image_C_Chat neither expression nor balloon: those stay "".
	// A prologue event: { "EVENT", name of the UI_Prologue coroutine }; the talk waits until that
	// coroutine calls ChatRestart.
	static readonly string[][] PrologueLines = {
		new[] { "Image_C_Chat",      "",          "",       "Prologue_01" },
		new[] { "Operator_L_Chat",   "Normal",    "Normal", "Prologue_02" },
		new[] { "HammerGirl_R_Chat", "Smile",     "Normal", "Prologue_03" },
		new[] { "Operator_L_Chat",   "Angry",     "Shout",  "Prologue_04" },
		new[] { "EVENT", "EnemyAppear" },
		new[] { "HammerGirl_R_Chat", "Angry",     "Shout",  "Prologue_05" },
		new[] { "Operator_L_Chat",   "Talk",      "Normal", "Prologue_06" },
		new[] { "EVENT", "EMP" },
		new[] { "HammerGirl_R_Chat", "Embarrass", "Mono",   "Prologue_07" },
		new[] { "Operator_L_Chat",   "Smile",     "Normal", "Prologue_08" },
		new[] { "EVENT", "Move" },
		new[] { "Ivan_R_Chat",       "Normal",    "Normal", "Prologue_09" },
		new[] { "HammerGirl_L_Chat", "Talk",      "Normal", "Prologue_10" },
		new[] { "Worker_R_Chat",     "",          "Normal", "Prologue_11" },
		new[] { "Kate_Cap_R_Chat",   "Smile",     "Normal", "Prologue_12" },
		new[] { "Ivan_R_Chat",       "Angry",     "Shout",  "Prologue_13" },
		new[] { "HammerGirl_L_Chat", "Serious",   "Shout",  "Prologue_14" },
		new[] { "EVENT", "WhiteOut" },
		new[] { "Image_C_Chat",      "",          "",       "Prologue_15" },
	};

	// A stage's opening talk (before the battle) by Common.gameMode: floor 21 of each episode.
	static readonly Dictionary<int, string[][]> OpeningTalks = new Dictionary<int, string[][]> {
		{ 21, new[] {
			new[] { "Operator_R_Chat",   "Talk",    "Normal", "Stage21_Start_01" },
			new[] { "Kate_Cap_L_Chat",   "Smile",   "Normal", "Stage21_Start_02" },
			new[] { "Operator_R_Chat",   "Angry",   "Shout",  "Stage21_Start_03" },
		} },
		{ 121, new[] {
			new[] { "HammerGirl_L_Chat", "Serious", "Normal", "Stage121_Start_01" },
			new[] { "Ivan_R_Chat",       "Talk",    "Normal", "Stage121_Start_02" },
			new[] { "HammerGirl_L_Chat", "Smile",   "Shout",  "Stage121_Start_03" },
		} },
	};

	// A stage's closing talk (after a win, before the result screen) by Common.gameMode.
	static readonly Dictionary<int, string[][]> ClosingTalks = new Dictionary<int, string[][]> {
		{ 21, new[] {
			new[] { "Operator_R_Chat",   "Smile",     "Normal", "Stage21_End_01" },
			new[] { "Kate_L_Chat",       "Smile",     "Normal", "Stage21_End_02" },
			new[] { "Worker_R_Chat",     "",          "Shout",  "Stage21_End_03" },
		} },
		{ 121, new[] {
			new[] { "Kate_R_Chat",       "Smile",     "Normal", "Stage121_End_01" },
			new[] { "HammerGirl_L_Chat", "Embarrass", "Mono",   "Stage121_End_02" },
			new[] { "Ivan_L_Chat",       "Smile",     "Normal", "Stage121_End_03" },
		} },
	};
	#endregion

	// the table key of the line on screen, read by the speaker methods right after TextLineCheck
	string textLine;

	string[][] lines;        // the talk playing
	int lineIndex;           // its step on screen or about to be
	bool talking;            // between the start of a talk and its end
	bool waitingEvent;       // a prologue event plays; ChatRestart resumes
	bool closingTalk;        // the talk after a win (BeginConversation)

	UI_Prologue prologue;        // on "GameManager" in the prologue scene
	UI_Controller uiController;  // on "GameManager" in a battle scene

	void Awake()
	{
		// A battle scene plays a talk when its stage has one; UI_Controller.Start reads these flags.
		int mode = Common.gameMode;
		Common.startConversation = OpeningTalks.ContainsKey(mode);
		Common.startEndConversation = ClosingTalks.ContainsKey(mode);
	}

	void Start()
	{
		GameObject manager = GameObject.Find("GameManager");
		if(manager != null)
		{
			prologue = manager.GetComponent<UI_Prologue>();
			uiController = manager.GetComponent<UI_Controller>();
		}

		// Closed until a talk opens.
		conversationPanel.SetActive(false);
		buttonNextConversation.SetActive(false);
		buttonSkip.SetActive(false);
		chat_L.SetActive(false);
		chat_R.SetActive(false);
		chat_C.SetActive(false);
		SetClose();

		if(prologue != null)
		{
			Open(PrologueLines);
			StartPrologue();
		}
		else if(Common.startConversation)
		{
			Open(OpeningTalks[Common.gameMode]);
			StartCoroutine("StartConversation");
		}
	}

	/// <summary>After a win, when the stage has a closing talk (UI_Controller.GameResult).</summary>
	public void BeginConversation()
	{
		closingTalk = true;
		if(!ClosingTalks.ContainsKey(Common.gameMode))
		{
			EndConversation();
			return;
		}
		Open(ClosingTalks[Common.gameMode]);
		StartCoroutine("StartEndConversation");
	}

	void Open(string[][] talk)
	{
		lines = talk;
		lineIndex = 0;
		talking = true;
		waitingEvent = false;
	}

	/// <summary>The next button: one step on.</summary>
	public void Button_NextConversation()
	{
		// Nothing before the first line, and nothing while a prologue event plays.
		if(!talking || waitingEvent || lineIndex == 0)
		{
			return;
		}
		NextConversation();
	}

	/// <summary>The skip button: the talk ends at once and hands back as if it had run out.</summary>
	public void Button_Skip()
	{
		if(!talking)
		{
			return;
		}
		EndConversation();
	}

	/// <summary>Shows the next step of the talk: a line, or a prologue event; past the last, ends.</summary>
	void NextConversation()
	{
		if(!talking)
		{
			return;
		}
		if(lineIndex >= lines.Length)
		{
			EndConversation();
			return;
		}

		string[] line = lines[lineIndex];
		if(line[0] == "EVENT")
		{
			lineIndex++;
			waitingEvent = true;
			buttonNextConversation.SetActive(false);
			prologue.StartCoroutine(line[1]);
			return;
		}

		string key = line[3];
		if(line[0] == "Image_C_Chat")
		{
			// Narration: the centre balloon alone.
			chat_L.SetActive(false);
			chat_R.SetActive(false);
			SetClose();
		}
		else
		{
			chat_C.SetActive(false);
		}

		switch(line[0])
		{
		case "HammerGirl_L_Chat": HammerGirl_L_Chat(key, line[1], line[2]); break;
		case "HammerGirl_R_Chat": HammerGirl_R_Chat(key, line[1], line[2]); break;
		case "Operator_L_Chat":   Operator_L_Chat(key, line[1], line[2]); break;
		case "Operator_R_Chat":   Operator_R_Chat(key, line[1], line[2]); break;
		case "Ivan_L_Chat":       Ivan_L_Chat(key, line[1], line[2]); break;
		case "Ivan_R_Chat":       Ivan_R_Chat(key, line[1], line[2]); break;
		case "Kate_L_Chat":       Kate_L_Chat(key, line[1], line[2]); break;
		case "Kate_R_Chat":       Kate_R_Chat(key, line[1], line[2]); break;
		case "Kate_Cap_L_Chat":   Kate_Cap_L_Chat(key, line[1], line[2]); break;
		case "Kate_Cap_R_Chat":   Kate_Cap_R_Chat(key, line[1], line[2]); break;
		case "Worker_R_Chat":     Worker_R_Chat(key, line[2]); break;
		case "Image_C_Chat":      Image_C_Chat(key); break;
		default: Debug.Log("Conversation: no speaker " + line[0]); break;
		}
		lineIndex++;
	}

	/// <summary>Sets textLine to the table key of the line being shown.</summary>
	void TextLineCheck()
	{
		textLine = lines[lineIndex][3];
	}

	/// <summary>A prologue event (UI_Prologue EnemyAppear, EMP, Move, WhiteOut) has ended: the talk goes on.</summary>
	public void ChatRestart()
	{
		if(!talking)
		{
			return;
		}
		waitingEvent = false;
		buttonNextConversation.SetActive(true);
		NextConversation();
	}

	/// <summary>Closes the panel and hands back: prologue to its next scene, opening talk to the battle,
	/// closing talk to the result screen.</summary>
	void EndConversation()
	{
		talking = false;
		waitingEvent = false;
		buttonNextConversation.SetActive(false);
		buttonSkip.SetActive(false);
		chat_L.SetActive(false);
		chat_R.SetActive(false);
		chat_C.SetActive(false);
		SetClose();
		conversationPanel.SetActive(false);

		if(prologue != null)
		{
			prologue.StartCoroutine(prologue.NextScene());
		}
		else if(closingTalk)
		{
			uiController.EndConversationGameResultUI();
		}
		else
		{
			uiController.ConversationEndGameStart();
		}
	}
}
