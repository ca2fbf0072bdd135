using UnityEngine;

/// <summary>
/// Small card of an equipped power-up in the in-level bar; shows its powerUpLogic's power-up.
/// </summary>
public class TinyCard : MonoBehaviour
{
    public virtual void init()
    {
        powerUpLogic logic = GetComponent<powerUpLogic>();
        logic.switchSpriteUI();
        logic.updateTextCard();
    }
}
