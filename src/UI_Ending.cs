/*
 * Plays the ending as a series of scene objects shown one at a time, then loads the main menu.
 * Start hides the buttons and every scene, clears or swaps the loading screen, and after two
 * seconds shows the first scene and enables the buttons. Each NextConversation call reveals one
 * scene and blocks further clicks briefly. Once no scenes remain, or on skip, NextScene shows the
 * loading screen and loads the main menu.
 */
using UnityEngine;
using System.Collections;

public class UI_Ending : MonoBehaviour {

	void Start () {

		if(GameObject.Find("MasterAudio") != null)
		{
			DarkTonic.MasterAudio.MasterAudio.StartPlaylist("Ending");
		}

		conversationButton.SetActive(false);
		skipButton.SetActive(false);

		//----------Input ControllerType----------
		if(Common.Option_ControllerType == 1)
		{
			skipText.text = Localization.Get("SkipPad");
		}
		else
		{
			skipText.text = Localization.Get("SkipButton");
		}
		
		
		//ロードスクリーン表示
		for(int i = 0; i < sceneNumber.Length; i++)
		{
			sceneNumber[i].SetActive(false);
		}
		
		if(Common.Option_VR == 0)
		{
			if(GameObject.Find("Loading") != null)
			{
				loadScreen = GameObject.Find("Loading").GetComponent<Animator>();
				StartCoroutine("LoadScreenDisappear");
			}
		}
		else
		{
			loadOff.SetActive(false);
			loadOn.SetActive(true);
		}
		
		//2秒後に最初のエンディング
		Invoke("NextConversation" , 2);
		Invoke("ButtonOn" , 2);
	}
	
	void ButtonOn()
	{
		conversationButton.SetActive(true);
		skipButton.SetActive(true);
	}

	//	----------------------------------------------------------------会話----------------------------------------------------------------
	
	/// <summary>
	/// 会話ボタンの押下を記録する
	/// </summary>
	public void ConversationOK()
	{
		buttonOnCheck = true;
	}
	
	//最初のロードスクリーン消去
	IEnumerator LoadScreenDisappear()
	{
		loadScreen.SetTrigger("LoadEnd");
		yield return new WaitForSeconds(0.4f);
	}

	/// <summary>
	/// 次の会話へ移行する
	/// </summary>
	public void NextConversation()
	{		
		if(dontFastClick == false)
		{
			// With three scenes, calls show indexes 0, 1 and 2; the fourth call finds
			// endingTextNumber equal to 3 and goes to NextScene.
			if(sceneNumber.Length > endingTextNumber)
			{
				//会話
				for(int i = 0; i < sceneNumber.Length; i++)
				{
					sceneNumber[i].SetActive(false);
				}

				sceneNumber[endingTextNumber].SetActive(true);
				endingTextNumber++;
				dontFastClick = true;
				if(sceneNumber.Length == endingTextNumber)
				{
					// The last scene holds input for 2.5 seconds instead of 1 before a click can
					// leave.
					Invoke("DofastClick", 2.5f);
				}
				else
				{
					Invoke("DofastClick", 1);
				}
			}
			else
			{
				//ロードスクリーン表示
				StartCoroutine("NextScene");
			}
		}
	}

	public void SkipButton()
	{
		StartCoroutine("NextScene");
	}

	void DofastClick()
	{
		dontFastClick = false;
	}

	IEnumerator NextScene()
	{
		if(buttonTwice == false)
		{
			// Set before any yield so further skip or conversation clicks during the wait do not
			// start a second load.
			buttonTwice = true;

			if(Common.Option_VR == 0)
			{
				if(GameObject.Find("Loading") != null)
				{
					loadScreen.SetTrigger("LoadStart");
					yield return new WaitForSeconds(1);
				}
			}
			else
			{
				loadOn.SetActive(false);
				loadOff.SetActive(true);
				yield return new WaitForSeconds(1);
			}

			AsyncOperation async = Application.LoadLevelAsync("Scene_MainMenu");
			// Yields once per frame until the menu scene finishes loading.
			while (!async.isDone) {
				yield return true;
			}
		}
	}
	
	private Animator loadScreen;//ローディング画面取ってくるよ
	
	public GameObject[] sceneNumber;
	
	int endingTextNumber = 0;

	public UILabel skipText;

	public GameObject conversationButton;//おKボタンだよ
	public GameObject skipButton;

	public GameObject loadOn;
	public GameObject loadOff;
	private bool buttonOnCheck = false;

	/// <summary>
	/// Set by NextConversation and cleared by DofastClick through a delayed Invoke.
	/// </summary>
	private bool dontFastClick = false;//連続クリックを阻止するよ
	private bool buttonTwice = false;
}
