/*
 * Starts an async load of scene "Main02" on request and mirrors its progress in the fill of barImg
 * until the load is done.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class loading : MonoBehaviour
{
    public AsyncOperation loader;
    public Image barImg;

    public virtual void StartLoading()
    {
        loader = SceneManager.LoadSceneAsync("Main02");
    }

    public virtual void Update()
    {
        if (loader != null && !loader.isDone) {
            barImg.fillAmount = loader.progress;
        }
    }
}
