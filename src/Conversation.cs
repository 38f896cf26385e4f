/*
 * Drives the on-screen dialogue by showing one spoken line at a time in a left, right or center
 * balloon. Each speaker's chat method swaps that speaker's portrait texture according to an
 * expression string and picks a balloon background. It then restarts the text effect, fills the
 * name and text labels from Localization using the shared textLine field, hides the other
 * portraits on the same side, and plays the entry tweens. The left and right sides are handled
 * independently, so one speaker can stay visible opposite another. The coroutines open
 * conversationPanel, wait, call NextConversation for the first line and only then enable the next
 * and skip buttons, while SetClose hides every portrait.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public partial class Conversation : MonoBehaviour
{	
	/// <summary>
	/// Shows one line for this speaker in the left balloon; the same sequence of portrait texture,
	/// balloon background, text effect restart, labels, hiding other portraits and tweens is
	/// repeated by every speaker method below, so a change to the order here usually belongs in all
	/// of them.
	/// </summary>
	void HammerGirl_L_Chat(string text, string expression, string ballonType)
	{
		// Deactivating the balloon first means the SetActive(true) at the end reactivates it, so
		// its components get a fresh OnEnable for every line even when the balloon was already
		// showing.
		chat_L.SetActive(false);
		
		// The expression checks are separate ifs on exact, case-sensitive strings; a value
		// matching none of them, such as "Cry" for this speaker, leaves the texture from the
		// previous line on the portrait.
		if(expression == "Normal"){
			// When Common.extraCostume equals 81 the plain texture set is used and any other value
			// selects the _Cut set; for example extraCostume 0 with expression "Talk" assigns
			// hammerGirl_Cut_Talk.
			if(Common.extraCostume == 81){
				hammerGirl_L_Texture.GetComponent<Renderer>().material.mainTexture = hammerGirl_Normal;
			}else{
				hammerGirl_L_Texture.GetComponent<Renderer>().material.mainTexture = hammerGirl_Cut_Normal;
			}
		}
		if(expression == "Talk"){
			if(Common.extraCostume == 81){
				hammerGirl_L_Texture.GetComponent<Renderer>().material.mainTexture = hammerGirl_Talk;
			}else{
				hammerGirl_L_Texture.GetComponent<Renderer>().material.mainTexture = hammerGirl_Cut_Talk;
			}
		}
		if(expression == "Smile"){
			if(Common.extraCostume == 81){
				hammerGirl_L_Texture.GetComponent<Renderer>().material.mainTexture = hammerGirl_Smile;
			}else{
				hammerGirl_L_Texture.GetComponent<Renderer>().material.mainTexture = hammerGirl_Cut_Smile;
			}
		}
		if(expression == "Angry"){
			if(Common.extraCostume == 81){
				hammerGirl_L_Texture.GetComponent<Renderer>().material.mainTexture = hammerGirl_Angry;
			}else{
				hammerGirl_L_Texture.GetComponent<Renderer>().material.mainTexture = hammerGirl_Cut_Angry;
			}
		}
		if(expression == "Embarrass"){
			if(Common.extraCostume == 81){
				hammerGirl_L_Texture.GetComponent<Renderer>().material.mainTexture = hammerGirl_Embarrass;
			}else{
				hammerGirl_L_Texture.GetComponent<Renderer>().material.mainTexture = hammerGirl_Cut_Embarrass;
			}
		}
		if(expression == "Serious"){
			if(Common.extraCostume == 81){
				hammerGirl_L_Texture.GetComponent<Renderer>().material.mainTexture = hammerGirl_Serious;
			}else{
				hammerGirl_L_Texture.GetComponent<Renderer>().material.mainTexture = hammerGirl_Cut_Serious;
			}
		}

		// textLine is read below as the localization key for the text label, after TextLineCheck
		// has run, so this call has to stay ahead of that read.
		TextLineCheck();
		// An unrecognised balloon type changes nothing, so the background from the previous line
		// stays visible.
		Chat_L_BgSelect(ballonType);
		// Rewinding the effect and toggling it off and on around clearing the label restarts it
		// from the beginning on empty text, before the new line is assigned two lines further
		// down.
		chat_L_Effect.ResetToBeginning();
		chat_L_Effect.enabled = false;
		chat_L_Text.text = string.Empty;
		chat_L_Effect.enabled = true;
		// The name label comes from a fixed localization key per speaker, and this speaker uses
		// "Player2Name".
		chat_L_Name.text = Localization.Get("Player2Name");
		chat_L_Text.text = Localization.Get(textLine);

		// Hides every other left-side portrait so only this speaker stands on the left; nothing on
		// the right side is touched.
		operator_L.SetActive(false);
		battleGirl_L.SetActive(false);
		ivan_L.SetActive(false);
		kate_L.SetActive(false);
		kate_Cap_L.SetActive(false);
		battleGirl_Prologue_L.SetActive(false);
		
		// Each tween is started just before its object is activated, so the portrait slides in and
		// the balloon fades in as they appear.
		hammerGirl_L.GetComponent<TweenPosition>().PlayForward();
		hammerGirl_L.SetActive(true);
		chat_L.GetComponent<TweenAlpha>().PlayForward();
		chat_L.SetActive(true);
	}
	
	/// <summary>
	/// Right-side counterpart of HammerGirl_L_Chat, using chat_R, hammerGirl_R_Texture and
	/// Chat_R_BgSelect with the same costume rule and name key.
	/// </summary>
	void HammerGirl_R_Chat(string text, string expression, string ballonType)
	{
		chat_R.SetActive(false);
		
		if(expression == "Normal"){
			// The costume rule matches the left side: 81 gives the plain set and anything else the
			// _Cut set, so both sides always show the same variant.
			if(Common.extraCostume == 81){
				hammerGirl_R_Texture.GetComponent<Renderer>().material.mainTexture = hammerGirl_Normal;
			}else{
				hammerGirl_R_Texture.GetComponent<Renderer>().material.mainTexture = hammerGirl_Cut_Normal;
			}
		}
		if(expression == "Talk"){
			if(Common.extraCostume == 81){
				hammerGirl_R_Texture.GetComponent<Renderer>().material.mainTexture = hammerGirl_Talk;
			}else{
				hammerGirl_R_Texture.GetComponent<Renderer>().material.mainTexture = hammerGirl_Cut_Talk;
			}
		}
		if(expression == "Smile"){
			if(Common.extraCostume == 81){
				hammerGirl_R_Texture.GetComponent<Renderer>().material.mainTexture = hammerGirl_Smile;
			}else{
				hammerGirl_R_Texture.GetComponent<Renderer>().material.mainTexture = hammerGirl_Cut_Smile;
			}
		}
		if(expression == "Angry"){
			if(Common.extraCostume == 81){
				hammerGirl_R_Texture.GetComponent<Renderer>().material.mainTexture = hammerGirl_Angry;
			}else{
				hammerGirl_R_Texture.GetComponent<Renderer>().material.mainTexture = hammerGirl_Cut_Angry;
			}
		}
		if(expression == "Embarrass"){
			if(Common.extraCostume == 81){
				hammerGirl_R_Texture.GetComponent<Renderer>().material.mainTexture = hammerGirl_Embarrass;
			}else{
				hammerGirl_R_Texture.GetComponent<Renderer>().material.mainTexture = hammerGirl_Cut_Embarrass;
			}
		}
		if(expression == "Serious"){
			if(Common.extraCostume == 81){
				hammerGirl_R_Texture.GetComponent<Renderer>().material.mainTexture = hammerGirl_Serious;
			}else{
				hammerGirl_R_Texture.GetComponent<Renderer>().material.mainTexture = hammerGirl_Cut_Serious;
			}
		}

		// textLine is read after this call, just as on the left side.
		TextLineCheck();
		Chat_R_BgSelect(ballonType);
		chat_R_Effect.ResetToBeginning();
		chat_R_Effect.enabled = false;
		chat_R_Text.text = string.Empty;
		chat_R_Effect.enabled = true;
		chat_R_Name.text = Localization.Get("Player2Name");
		chat_R_Text.text = Localization.Get(textLine);
		
		// worker_R is not in this list, so a worker portrait shown earlier by Worker_R_Chat stays
		// active when this speaker appears on the right.
		operator_R.SetActive(false);
		battleGirl_R.SetActive(false);
		ivan_R.SetActive(false);
		kate_R.SetActive(false);
		kate_Cap_R.SetActive(false);
		battleGirl_Prologue_R.SetActive(false);
		
		hammerGirl_R.GetComponent<TweenPosition>().PlayForward();
		hammerGirl_R.SetActive(true);
		chat_R.GetComponent<TweenAlpha>().PlayForward();
		chat_R.SetActive(true);
	}
	
	/// <summary>
	/// This speaker has no costume branch and accepts "Cry" and "Sad" besides Normal, Talk, Smile,
	/// Angry and Embarrass; "Serious" matches nothing here and keeps the earlier texture.
	/// </summary>
	void Operator_L_Chat(string text, string expression, string ballonType)
	{
		chat_L.SetActive(false);
		
		if(expression == "Normal"){
			operator_L_Texture.GetComponent<Renderer>().material.mainTexture = operator_Normal;
		}
		if(expression == "Talk"){
			operator_L_Texture.GetComponent<Renderer>().material.mainTexture = operator_Talk;
		}
		if(expression == "Smile"){
			operator_L_Texture.GetComponent<Renderer>().material.mainTexture = operator_Smile;
		}
		if(expression == "Angry"){
			operator_L_Texture.GetComponent<Renderer>().material.mainTexture = operator_Angry;
		}
		if(expression == "Embarrass"){
			operator_L_Texture.GetComponent<Renderer>().material.mainTexture = operator_Embarrass;
		}
		if(expression == "Cry"){
			operator_L_Texture.GetComponent<Renderer>().material.mainTexture = operator_Cry;
		}
		if(expression == "Sad"){
			operator_L_Texture.GetComponent<Renderer>().material.mainTexture = operator_Sad;
		}
		
		TextLineCheck();
		Chat_L_BgSelect(ballonType);
		chat_L_Effect.ResetToBeginning();
		chat_L_Effect.enabled = false;
		chat_L_Text.text = string.Empty;
		chat_L_Effect.enabled = true;
		// The name label uses the "OperatorName" key.
		chat_L_Name.text = Localization.Get("OperatorName");
		chat_L_Text.text = Localization.Get(textLine);
		
		hammerGirl_L.SetActive(false);
		battleGirl_L.SetActive(false);
		ivan_L.SetActive(false);
		kate_L.SetActive(false);
		kate_Cap_L.SetActive(false);
		battleGirl_Prologue_L.SetActive(false);
		
		operator_L.GetComponent<TweenPosition>().PlayForward();
		operator_L.SetActive(true);
		chat_L.GetComponent<TweenAlpha>().PlayForward();
		chat_L.SetActive(true);
	}
	
	/// <summary>
	/// Right-side counterpart of Operator_L_Chat, with the same seven expressions and the same name
	/// key.
	/// </summary>
	void Operator_R_Chat(string text, string expression, string ballonType)
	{
		chat_R.SetActive(false);
		
		if(expression == "Normal"){
			operator_R_Texture.GetComponent<Renderer>().material.mainTexture = operator_Normal;
		}
		if(expression == "Talk"){
			operator_R_Texture.GetComponent<Renderer>().material.mainTexture = operator_Talk;
		}
		if(expression == "Smile"){
			operator_R_Texture.GetComponent<Renderer>().material.mainTexture = operator_Smile;
		}
		if(expression == "Angry"){
			operator_R_Texture.GetComponent<Renderer>().material.mainTexture = operator_Angry;
		}
		if(expression == "Embarrass"){
			operator_R_Texture.GetComponent<Renderer>().material.mainTexture = operator_Embarrass;
		}
		if(expression == "Cry"){
			operator_R_Texture.GetComponent<Renderer>().material.mainTexture = operator_Cry;
		}
		if(expression == "Sad"){
			operator_R_Texture.GetComponent<Renderer>().material.mainTexture = operator_Sad;
		}

		TextLineCheck();
		Chat_R_BgSelect(ballonType);
		chat_R_Effect.ResetToBeginning();
		chat_R_Effect.enabled = false;
		chat_R_Text.text = string.Empty;
		chat_R_Effect.enabled = true;
		chat_R_Name.text = Localization.Get("OperatorName");
		chat_R_Text.text = Localization.Get(textLine);
		
		battleGirl_R.SetActive(false);
		hammerGirl_R.SetActive(false);
		ivan_R.SetActive(false);
		kate_R.SetActive(false);
		kate_Cap_R.SetActive(false);
		battleGirl_Prologue_R.SetActive(false);
		
		operator_R.GetComponent<TweenPosition>().PlayForward();
		operator_R.SetActive(true);
		chat_R.GetComponent<TweenAlpha>().PlayForward();
		chat_R.SetActive(true);
	}

	/// <summary>
	/// Accepts five expressions: Normal, Talk, Smile, Angry and Embarrass; any other string leaves
	/// the portrait's previous texture.
	/// </summary>
	void Ivan_L_Chat(string text, string expression, string ballonType)
	{
		chat_L.SetActive(false);
		
		if(expression == "Normal"){
			ivan_L_Texture.GetComponent<Renderer>().material.mainTexture = ivan_Normal;
		}
		if(expression == "Talk"){
			ivan_L_Texture.GetComponent<Renderer>().material.mainTexture = ivan_Talk;
		}
		if(expression == "Smile"){
			ivan_L_Texture.GetComponent<Renderer>().material.mainTexture = ivan_Smile;
		}
		if(expression == "Angry"){
			ivan_L_Texture.GetComponent<Renderer>().material.mainTexture = ivan_Angry;
		}
		if(expression == "Embarrass"){
			ivan_L_Texture.GetComponent<Renderer>().material.mainTexture = ivan_Embarrass;
		}

		TextLineCheck();
		Chat_L_BgSelect(ballonType);
		chat_L_Effect.ResetToBeginning();
		chat_L_Effect.enabled = false;
		chat_L_Text.text = string.Empty;
		chat_L_Effect.enabled = true;
		// The name label uses the "NpcIvanName" key.
		chat_L_Name.text = Localization.Get("NpcIvanName");
		chat_L_Text.text = Localization.Get(textLine);
		
		hammerGirl_L.SetActive(false);
		battleGirl_L.SetActive(false);
		operator_L.SetActive(false);
		kate_L.SetActive(false);
		kate_Cap_L.SetActive(false);
		battleGirl_Prologue_L.SetActive(false);
		
		ivan_L.GetComponent<TweenPosition>().PlayForward();
		ivan_L.SetActive(true);
		chat_L.GetComponent<TweenAlpha>().PlayForward();
		chat_L.SetActive(true);
	}
	
	/// <summary>
	/// Right-side counterpart of Ivan_L_Chat with the same five expressions.
	/// </summary>
	void Ivan_R_Chat(string text, string expression, string ballonType)
	{
		chat_R.SetActive(false);
		
		if(expression == "Normal"){
			ivan_R_Texture.GetComponent<Renderer>().material.mainTexture = ivan_Normal;
		}
		if(expression == "Talk"){
			ivan_R_Texture.GetComponent<Renderer>().material.mainTexture = ivan_Talk;
		}
		if(expression == "Smile"){
			ivan_R_Texture.GetComponent<Renderer>().material.mainTexture = ivan_Smile;
		}
		if(expression == "Angry"){
			ivan_R_Texture.GetComponent<Renderer>().material.mainTexture = ivan_Angry;
		}
		if(expression == "Embarrass"){
			ivan_R_Texture.GetComponent<Renderer>().material.mainTexture = ivan_Embarrass;
		}

		TextLineCheck();
		Chat_R_BgSelect(ballonType);
		chat_R_Effect.ResetToBeginning();
		chat_R_Effect.enabled = false;
		chat_R_Text.text = string.Empty;
		chat_R_Effect.enabled = true;
		chat_R_Name.text = Localization.Get("NpcIvanName");
		chat_R_Text.text = Localization.Get(textLine);
		
		battleGirl_R.SetActive(false);
		hammerGirl_R.SetActive(false);
		operator_R.SetActive(false);
		kate_R.SetActive(false);
		kate_Cap_R.SetActive(false);
		battleGirl_Prologue_R.SetActive(false);
		
		ivan_R.GetComponent<TweenPosition>().PlayForward();
		ivan_R.SetActive(true);
		chat_R.GetComponent<TweenAlpha>().PlayForward();
		chat_R.SetActive(true);
	}
	
	/// <summary>
	/// Accepts Normal, Talk, Smile, Angry and Cry; there is no Embarrass texture for this speaker,
	/// so that string keeps the previous one.
	/// </summary>
	void Kate_L_Chat(string text, string expression, string ballonType)
	{
		chat_L.SetActive(false);
		
		if(expression == "Normal"){
			kate_L_Texture.GetComponent<Renderer>().material.mainTexture = kate_Normal;
		}
		if(expression == "Talk"){
			kate_L_Texture.GetComponent<Renderer>().material.mainTexture = kate_Talk;
		}
		if(expression == "Smile"){
			kate_L_Texture.GetComponent<Renderer>().material.mainTexture = kate_Smile;
		}
		if(expression == "Angry"){
			kate_L_Texture.GetComponent<Renderer>().material.mainTexture = kate_Angry;
		}
		if(expression == "Cry"){
			kate_L_Texture.GetComponent<Renderer>().material.mainTexture = kate_Cry;
		}

		TextLineCheck();
		Chat_L_BgSelect(ballonType);
		chat_L_Effect.ResetToBeginning();
		chat_L_Effect.enabled = false;
		chat_L_Text.text = string.Empty;
		chat_L_Effect.enabled = true;
		// This method and the cap variant share the "NpcKateName" key, so both show the same name
		// and differ only in portrait.
		chat_L_Name.text = Localization.Get("NpcKateName");
		chat_L_Text.text = Localization.Get(textLine);

		hammerGirl_L.SetActive(false);
		battleGirl_L.SetActive(false);
		operator_L.SetActive(false);
		ivan_L.SetActive(false);
		// kate_Cap_L is hidden here and kate_L is hidden by Kate_Cap_L_Chat, so at most one of the
		// two portraits is active on the left after either call.
		kate_Cap_L.SetActive(false);
		battleGirl_Prologue_L.SetActive(false);
		
		kate_L.GetComponent<TweenPosition>().PlayForward();
		kate_L.SetActive(true);
		chat_L.GetComponent<TweenAlpha>().PlayForward();
		chat_L.SetActive(true);
	}
	
	/// <summary>
	/// Right-side counterpart of Kate_L_Chat with the same five expressions and name key.
	/// </summary>
	void Kate_R_Chat(string text, string expression, string ballonType)
	{
		chat_R.SetActive(false);
		
		if(expression == "Normal"){
			kate_R_Texture.GetComponent<Renderer>().material.mainTexture = kate_Normal;
		}
		if(expression == "Talk"){
			kate_R_Texture.GetComponent<Renderer>().material.mainTexture = kate_Talk;
		}
		if(expression == "Smile"){
			kate_R_Texture.GetComponent<Renderer>().material.mainTexture = kate_Smile;
		}
		if(expression == "Angry"){
			kate_R_Texture.GetComponent<Renderer>().material.mainTexture = kate_Angry;
		}
		if(expression == "Cry"){
			kate_R_Texture.GetComponent<Renderer>().material.mainTexture = kate_Cry;
		}

		TextLineCheck();
		Chat_R_BgSelect(ballonType);
		chat_R_Effect.ResetToBeginning();
		chat_R_Effect.enabled = false;
		chat_R_Text.text = string.Empty;
		chat_R_Effect.enabled = true;
		chat_R_Name.text = Localization.Get("NpcKateName");
		chat_R_Text.text = Localization.Get(textLine);
		
		battleGirl_R.SetActive(false);
		hammerGirl_R.SetActive(false);
		operator_R.SetActive(false);
		ivan_R.SetActive(false);
		kate_Cap_R.SetActive(false);
		battleGirl_Prologue_R.SetActive(false);
		
		kate_R.GetComponent<TweenPosition>().PlayForward();
		kate_R.SetActive(true);
		chat_R.GetComponent<TweenAlpha>().PlayForward();
		chat_R.SetActive(true);
	}

	/// <summary>
	/// The cap portrait accepts only Normal, Talk, Smile and Angry; "Cry" is not handled and keeps
	/// the previous texture.
	/// </summary>
	void Kate_Cap_L_Chat(string text, string expression, string ballonType)
	{
		chat_L.SetActive(false);
		
		if(expression == "Normal"){
			kate_Cap_L_Texture.GetComponent<Renderer>().material.mainTexture = kate_Cap_Normal;
		}
		if(expression == "Talk"){
			kate_Cap_L_Texture.GetComponent<Renderer>().material.mainTexture = kate_Cap_Talk;
		}
		if(expression == "Smile"){
			kate_Cap_L_Texture.GetComponent<Renderer>().material.mainTexture = kate_Cap_Smile;
		}
		if(expression == "Angry"){
			kate_Cap_L_Texture.GetComponent<Renderer>().material.mainTexture = kate_Cap_Angry;
		}

		TextLineCheck();
		Chat_L_BgSelect(ballonType);
		chat_L_Effect.ResetToBeginning();
		chat_L_Effect.enabled = false;
		chat_L_Text.text = string.Empty;
		chat_L_Effect.enabled = true;
		chat_L_Name.text = Localization.Get("NpcKateName");
		chat_L_Text.text = Localization.Get(textLine);

		hammerGirl_L.SetActive(false);
		battleGirl_L.SetActive(false);
		operator_L.SetActive(false);
		ivan_L.SetActive(false);
		kate_L.SetActive(false);
		battleGirl_Prologue_L.SetActive(false);
		
		kate_Cap_L.GetComponent<TweenPosition>().PlayForward();
		kate_Cap_L.SetActive(true);
		chat_L.GetComponent<TweenAlpha>().PlayForward();
		chat_L.SetActive(true);
	}
	
	/// <summary>
	/// Right-side counterpart of Kate_Cap_L_Chat with the same four expressions.
	/// </summary>
	void Kate_Cap_R_Chat(string text, string expression, string ballonType)
	{
		chat_R.SetActive(false);
		
		if(expression == "Normal"){
			kate_Cap_R_Texture.GetComponent<Renderer>().material.mainTexture = kate_Cap_Normal;
		}
		if(expression == "Talk"){
			kate_Cap_R_Texture.GetComponent<Renderer>().material.mainTexture = kate_Cap_Talk;
		}
		if(expression == "Smile"){
			kate_Cap_R_Texture.GetComponent<Renderer>().material.mainTexture = kate_Cap_Smile;
		}
		if(expression == "Angry"){
			kate_Cap_R_Texture.GetComponent<Renderer>().material.mainTexture = kate_Cap_Angry;
		}

		TextLineCheck();
		Chat_R_BgSelect(ballonType);
		chat_R_Effect.ResetToBeginning();
		chat_R_Effect.enabled = false;
		chat_R_Text.text = string.Empty;
		chat_R_Effect.enabled = true;
		chat_R_Name.text = Localization.Get("NpcKateName");
		chat_R_Text.text = Localization.Get(textLine);
		
		battleGirl_R.SetActive(false);
		hammerGirl_R.SetActive(false);
		operator_R.SetActive(false);
		ivan_R.SetActive(false);
		kate_R.SetActive(false);
		battleGirl_Prologue_R.SetActive(false);
		
		// Unlike the other right-side speakers, this one also hides worker_R, so it replaces a
		// worker portrait on the right.
		worker_R.SetActive(false);
		kate_Cap_R.GetComponent<TweenPosition>().PlayForward();
		kate_Cap_R.SetActive(true);
		chat_R.GetComponent<TweenAlpha>().PlayForward();
		chat_R.SetActive(true);
	}
	
	/// <summary>
	/// This speaker exists only on the right and has no expression parameter, so no texture is
	/// swapped. TextLineCheck runs after the effect restart here, but it still comes before
	/// textLine is read for the text label.
	/// </summary>
	void Worker_R_Chat(string text, string ballonType)
	{
		chat_R.SetActive(false);

		Chat_R_BgSelect(ballonType);
		chat_R_Effect.ResetToBeginning();
		chat_R_Effect.enabled = false;
		chat_R_Text.text = string.Empty;
		chat_R_Effect.enabled = true;
		TextLineCheck();
		// The name label uses the "NpcWorkerName" key.
		chat_R_Name.text = Localization.Get("NpcWorkerName");
		chat_R_Text.text = Localization.Get(textLine);
		
		battleGirl_R.SetActive(false);
		hammerGirl_R.SetActive(false);
		operator_R.SetActive(false);
		ivan_R.SetActive(false);
		kate_R.SetActive(false);
		kate_Cap_R.SetActive(false);
		battleGirl_Prologue_R.SetActive(false);
		
		worker_R.GetComponent<TweenPosition>().PlayForward();
		worker_R.SetActive(true);
		chat_R.GetComponent<TweenAlpha>().PlayForward();
		chat_R.SetActive(true);
	}

	/// <summary>
	/// Shows a line in the center balloon with no name label, balloon type or portrait change, so
	/// portraits on either side stay exactly as the last speaker methods left them.
	/// </summary>
	void Image_C_Chat(string text)
	{
		// The same off, reset and on sequence as the side balloons restarts the center text effect
		// and its fade for every line.
		chat_C.SetActive(false);
		chat_C_Effect.ResetToBeginning();
		chat_C_Effect.enabled = false;
		chat_C_Text.text = string.Empty;
		chat_C_Effect.enabled = true;
		TextLineCheck();
		chat_C_Text.text = Localization.Get(textLine);
		
		chat_C.GetComponent<TweenAlpha>().PlayForward();
		chat_C.SetActive(true);
	}

	/// <summary>
	/// Deactivates all fifteen portrait objects on both sides, including worker_R. The balloons,
	/// panel and buttons are left as they are.
	/// </summary>
	void SetClose()
	{
		battleGirl_L.SetActive(false);
		battleGirl_R.SetActive(false);
		battleGirl_Prologue_L.SetActive(false);
		battleGirl_Prologue_R.SetActive(false);
		hammerGirl_L.SetActive(false);
		hammerGirl_R.SetActive(false);
		operator_L.SetActive(false);
		operator_R.SetActive(false);
		ivan_L.SetActive(false);
		ivan_R.SetActive(false);
		kate_L.SetActive(false);
		kate_R.SetActive(false);
		kate_Cap_L.SetActive(false);
		kate_Cap_R.SetActive(false);
		worker_R.SetActive(false);
	}
	
	/// <summary>
	/// StartCoroutine with a string looks up the method by name at runtime, so renaming
	/// StartConversation2 means changing this string as well.
	/// </summary>
	public void StartPrologue()
	{
		StartCoroutine("StartConversation2");
	}
	
	/// <summary>
	/// Opens the panel at once, then shows the first line after half a second. The next and skip
	/// buttons are enabled only after NextConversation, so the player cannot advance or skip before
	/// the first line is on screen.
	/// </summary>
	IEnumerator StartConversation2()
	{
		conversationPanel.SetActive(true);
		
		// WaitForSeconds counts scaled time, so with Time.timeScale at 0 the coroutine does not
		// resume.
		yield return new WaitForSeconds(0.5f);
		
		NextConversation();
		buttonNextConversation.SetActive(true);
		buttonSkip.SetActive(true);
	}
	
	/// <summary>
	/// Same flow as StartConversation2 with an extra 3 second wait before the panel opens; at a
	/// time scale of 1 the first line appears 3.0 + 0.5 = 3.5 seconds after the start.
	/// </summary>
	IEnumerator StartConversation()
	{
		yield return new WaitForSeconds(3.0f);
		
		conversationPanel.SetActive(true);
		
		yield return new WaitForSeconds(0.5f);
		
		NextConversation();
		buttonNextConversation.SetActive(true);
		buttonSkip.SetActive(true);
	}
	
	/// <summary>
	/// Same steps and timing as StartConversation2: the panel opens immediately and the first line
	/// follows after 0.5 seconds.
	/// </summary>
	IEnumerator StartEndConversation()
	{
		conversationPanel.SetActive(true);
		
		yield return new WaitForSeconds(0.5f);
		
		NextConversation();
		buttonNextConversation.SetActive(true);
		buttonSkip.SetActive(true);
	}
	
	/// <summary>
	/// Activates exactly one of the three left backgrounds for "Normal", "Shout" or "Mono" (not
	/// "Monologue"). Any other string, including null, matches no branch and leaves the current
	/// background unchanged; for example "Shout" leaves only chat_L_Shout active.
	/// </summary>
	private void Chat_L_BgSelect(string ballonType)
	{
		if(ballonType == "Normal"){
			chat_L_Normal.SetActive(true);
			chat_L_Shout.SetActive(false);
			chat_L_Monologue.SetActive(false);
		}
		if(ballonType == "Shout"){
			chat_L_Normal.SetActive(false);
			chat_L_Shout.SetActive(true);
			chat_L_Monologue.SetActive(false);
		}
		if(ballonType == "Mono"){
			chat_L_Normal.SetActive(false);
			chat_L_Shout.SetActive(false);
			chat_L_Monologue.SetActive(true);
		}
	}

	/// <summary>
	/// Right-side counterpart of Chat_L_BgSelect with the same three strings; unmatched values
	/// likewise leave the previous right background showing.
	/// </summary>
	private void Chat_R_BgSelect(string ballonType)
	{
		if(ballonType == "Normal"){
			chat_R_Normal.SetActive(true);
			chat_R_Shout.SetActive(false);
			chat_R_Monologue.SetActive(false);
		}
		if(ballonType == "Shout"){
			chat_R_Normal.SetActive(false);
			chat_R_Shout.SetActive(true);
			chat_R_Monologue.SetActive(false);
		}
		if(ballonType == "Mono"){
			chat_R_Normal.SetActive(false);
			chat_R_Shout.SetActive(false);
			chat_R_Monologue.SetActive(true);
		}
	}
}
