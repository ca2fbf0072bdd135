using UnityEngine;

/// <summary>
/// The power-up page: a card (PUupdatePage) per power-up, front and back, and the ball card.
/// circleTransition sets showTuto before opening it.
/// </summary>
public class UIPagePowerUp : MonoBehaviour
{
    public string showTuto;
    public Transform frontContainer;
    public Transform backContainer;
    public ballUpdateSection ballCard;
    public GameObject GO_tutoPowerUp;
    public GameObject GO_tutoBall1;
    public GameObject GO_tutoBall2;

    public virtual void OnEnable()
    {
        StaticVariables.plugPowerUp(frontContainer, "front");
        StaticVariables.plugPowerUp(backContainer, "back");
        init();
        if (showTuto == "tuto_powerUp")
        {
            // The tutorial's upgrade is free: PUupdatePage.clickUpgrade skips the payment.
            StaticVariables.tuto_powerUpPaid = true;
            GO_tutoPowerUp.SetActive(true);
        }
        if (showTuto == "tuto_ball1")
            GO_tutoBall1.SetActive(true);
    }

    public virtual void init()
    {
        foreach (Transform card in frontContainer)
            card.GetComponent<PUupdatePage>().init();
        foreach (Transform card in backContainer)
            card.GetComponent<PUupdatePage>().init();
        ballCard.updateCard();
    }

    public virtual void showTutorialBall2()
    {
        GO_tutoBall1.SetActive(false);
        GO_tutoBall2.SetActive(true);
    }
}
