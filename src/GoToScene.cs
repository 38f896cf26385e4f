/*
 * Loads the scene named in sceneName when a button calls GoToSceneMove, first playing a loading
 * animation if an object named "Loading" exists. GoToSceneMove plays the select sound, starts the
 * NextScene coroutine, and clears the shared pause and progress flags on Common when a "PoolBoss"
 * object is present. NextScene acts only once per instance, because buttonTwice is never cleared.
 */
using System.Collections;
using DarkTonic.MasterAudio;
using UnityEngine;

public class GoToScene : MonoBehaviour
{
    public string sceneName;
    Animator loadScreen;
    bool buttonTwice;

    void Start()
    {
        if (GameObject.Find("Loading") != null)
        {
            // The animator is cached here, so "Loading" must already exist at Start for NextScene
            // to trigger it.
            loadScreen = GameObject.Find("Loading").GetComponent<Animator>();
        }
    }

    public void GoToSceneMove()
    {
        MyU3dCallJava.JavaEvent(551);

        StartCoroutine(NextScene(sceneName));
        MasterAudio.PlaySoundAndForget("UI_Select");

        if (GameObject.Find("PoolBoss") != null)
        {
            Time.timeScale = 1;
            Common.GameProgress = false;
            Common.GameProgressPlayer = false;
            Common.startConversation = false;
            Common.startEndConversation = false;
            Common.startEndConversationResult = false;
            Common.GamePause = false;
            Common.buttonTwice = true;
        }
    }

    IEnumerator NextScene(string sceneName)
    {
        if (!buttonTwice)
        {
            buttonTwice = true;
            if (GameObject.Find("Loading") != null)
            {
                loadScreen.SetTrigger("LoadStart");
                // The one-second wait gives the LoadStart animation time to play before loading
                // begins.
                yield return new WaitForSeconds(1);
            }

            AsyncOperation async = Application.LoadLevelAsync(sceneName);
            while (!async.isDone)
            {
                Debug.Log(Mathf.RoundToInt(async.progress * 100) * 0.01f);
                yield return true;
            }
            async = null;
        }
    }
}
