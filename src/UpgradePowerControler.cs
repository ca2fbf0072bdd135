using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using TMPro;
using MoreMountains.NiceVibrations;
using UnityEngine.SceneManagement;

public class UpgradePowerControler : MonoBehaviour
{
    public CanvasGroup canvasGroup;

    /// <summary>
    /// Fades in each time the object is enabled.
    /// </summary>
    public virtual void OnEnable()
    {
        showUpgradeTutorial();
    }

    // Use this for initialization
    public virtual void Start()
    {
        // Start runs after the first OnEnable, so this zero-time fade cuts off that first fade-in.
        canvasGroup.DOFade(0, 0);
    }

    public virtual void closeIt()
    {
        // Deactivated once the 0.5 s fade-out has been seen.
        canvasGroup.DOFade(0, 0.5f).OnComplete(() => gameObject.SetActive(false));
    }

    public  virtual void showUpgradeTutorial()
    {
        canvasGroup.DOFade(1, 2);
    }

    // Update is called once per frame
    public  virtual void Update()
    {

    }
}
