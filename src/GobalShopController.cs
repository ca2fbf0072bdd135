/*
 * Opens and closes the shop panel. Enabling it restores the scroll position from
 * StaticVariables.ShopScrollTo, reports the "shop" screen to Firebase Analytics and rebinds the
 * animator if it is not initialized. CloseShop only fires the "close" trigger and plays sounds.
 * DeActivateShop hides the panel and raises the homepage event.
 */
using System;
using UnityEngine;
using Firebase.Analytics;
using UnityEngine.Advertisements;
using UnityEngine.UI;

[Serializable]
public class GobalShopController : MonoBehaviour
{
    public ScrollRect scrollRect;
    public Animator anim;
    public virtual void OnEnable()
    {
        scrollRect.verticalNormalizedPosition = StaticVariables.ShopScrollTo;

        FirebaseAnalytics.SetCurrentScreen("shop", "nullptr");

        if (!anim.isInitialized) anim.Rebind();
    }

    public virtual void checkIfDiscount()
    {

    }

    public virtual void DeActivateShop()
    {
        gameObject.SetActive(false);
        EventManager.eventOpenHomepage();
    }

    public virtual void CloseShop()
    {
        anim.SetTrigger("close");
        StaticLocation.SoundManager.UI.SFX_click();
        StaticLocation.SoundManager.UI.SFX_transitionSection();
    }

    public virtual void Start()
    {

    }

    public virtual void Update()
    {

    }
}
