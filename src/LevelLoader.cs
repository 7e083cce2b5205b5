/*
 * Plays a transition animation and loads the named scene one second later, which gives the Start
 * trigger's animation time to run. Exit quits the application.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelLoader : MonoBehaviour
{
    public Animator transition;
    
    public void LoadNewScene(string sceneName)
    {
        StartCoroutine(LoadScene(sceneName));
    }

    IEnumerator LoadScene(string sceneName)
    {
        transition.SetTrigger("Start");

        yield return new WaitForSeconds(1);

        SceneManager.LoadScene(sceneName);
        Debug.Log(sceneName + " load sucefull");
    }

    public void Exit()
    {
        Application.Quit();
    }
}
