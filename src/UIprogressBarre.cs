using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The in-level bar: the two equipped power-up cards, the attack buttons and one progress dot per
/// line.
/// </summary>
public class UIprogressBarre : MonoBehaviour
{
    public GameObject refPowerFront;
    public GameObject refPowerBack;
    public Button lineAttack;
    public Button BombAttack;
    public ProgressDot[] dots;
    public GameObject smallUI;

    public virtual void openIt()
    {
        gameObject.SetActive(true);
    }

    public virtual void closeIt()
    {
        gameObject.SetActive(false);
    }

    public virtual void updateDots(int line)
    {
        for (int i = 0; i < dots.Length; i++)
            dots[i].image.color = i <= line ? Color.white : Color.grey;
    }

    public virtual void closeSmallUI()
    {
        smallUI.SetActive(false);
    }
}
