// The power-up page: the circle transition that opens it, its front and back cards, the
// ball card, the description pop-up and the ball page with its balls.
using UnityEngine;

public static partial class Scene
{
    public static circleTransition Transition;

    static partial void PowerUpPage()
    {
        Transition = Make<circleTransition>("circleTransition");
        Transition.gameObject.AddComponent<Canvas>();
        var page = Make<UIPagePowerUp>("UIPagePowerUp");
        page.gameObject.SetActive(false);
        Transition.powerContainer = page.gameObject;
        for (var i = 1; i <= 4; i++) { PowerCard("cardF" + i, page.frontContainer); PowerCard("cardB" + i, page.backContainer); }
        page.ballCard = Make<ballUpdateSection>("ballUpdateSection", page.transform);
        page.ballCard.refRootScript = page;
        GameObject.Find("UIUpdate1Card").GetComponent<upgradeCard>().powerUpPage = page;

        var description = Make<UIPuDescription>("UIPuDescription");
        description.powerUpCorePageRef = page;
        description.gameObject.AddComponent<CanvasGroup>();
        description.container.gameObject.AddComponent<CanvasGroup>();

        var balls = Make<UIUpdateBalls>("UIUpdateBalls", page.transform);
        balls.gameObject.SetActive(false);
        balls.root = balls.gameObject;
        // Sixty slots: a chest's extra-ball roll stops at 60 balls, but the great, awesome and
        // mind-blowing chests add theirs at any count, and the page shows only as many as it has.
        for (var i = 0; i < 60; i++) Make<Uiball>("uiBall" + i, balls.ballSContainer);
    }

    // A card with its power-up slot (plugged by the page), its counter and the holders that the
    // card dims or hides: the damage line and the card bar.
    static void PowerCard(string name, Transform side)
    {
        var card = Make<PUupdatePage>(name, side);
        card.gameObject.AddComponent<RectTransform>();
        card.refLogic = card.gameObject.AddComponent<powerUpLogic>();
        card.animCardInfo = Make<animNumbers>("animCardInfo", card.transform);
        card.CTAupgrade.gameObject.AddComponent<RectTransform>();
        card.CTAupgrade.gameObject.AddComponent<CanvasGroup>();
        card.selectedBG.AddComponent<CanvasGroup>();
        Holder(card.currentDommageText, "dommageLine");
        Holder(card.cardBarre, "cardBarreHolder").AddComponent<CanvasGroup>();
    }

    static GameObject Holder(Component c, string name)
    {
        var holder = new GameObject(name);
        holder.transform.SetParent(c.transform.parent, false);
        c.transform.SetParent(holder.transform, false);
        return holder;
    }
}
