/*
 * Loads a scene asynchronously by build index while showing a loading screen whose text cycles
 * through trailing dots.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

public class LoaderScript : MonoBehaviour 
{
    public GameObject loadingScreen;
    public Text loadingTxt;

    const string load0 = "Loading";
    const string load1 = "Loading.";
    const string load2 = "Loading..";
    const string load3 = "Loading...";

    public void LoadLevel(int index)
    {
        StartCoroutine(Loading(index));
    }

    IEnumerator Loading(int index)
    {
        loadingScreen.SetActive(true);
        AsyncOperation operation = SceneManager.LoadSceneAsync(index);
        // With activation held back, progress stops at 0.9 and isDone stays false until the check
        // below allows activation.
        operation.allowSceneActivation = false;

        // Each pass takes 0.8 s of scaled time. Activation is therefore checked at most once per
        // cycle, and callers must set timeScale above 0 first.
        while (!operation.isDone)
        {
          
            loadingTxt.text = load0;
            yield return new WaitForSeconds(0.2f);

            loadingTxt.text = load1;
            yield return new WaitForSeconds(0.2f);

            loadingTxt.text = load2;
            yield return new WaitForSeconds(0.2f);

            loadingTxt.text = load3;
            yield return new WaitForSeconds(0.2f);

            if (operation.progress == 0.9f)
            {
                operation.allowSceneActivation = true;
            }
        }
    }
}
