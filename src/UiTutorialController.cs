/*
 * Hides every direct child of transformRoot when the component starts, so the tutorial panels stay
 * off until something enables them.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using TMPro;
using MoreMountains.NiceVibrations;
using UnityEngine.SceneManagement;

public class UiTutorialController : MonoBehaviour
{
    public GameObject TUT_ballupdate;
    public Transform transformRoot;

    // Use this for initialization
   
      public  virtual void Start()
    {
        desableAll();
    }

   
    public  virtual void desableAll()
    {
        // childCount is read on each pass; deactivating a child does not remove it, so the count
        // stays the same.
        for (int i = 0; i < transformRoot.childCount; i++)
            transformRoot.GetChild(i).gameObject.SetActive(false);
    }

    // Update is called once per frame

    public  virtual void Update()
    {
      

    }
}
