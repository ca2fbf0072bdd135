/*
 * Flips the "SwitchON" animator flag from shooting events, true when shooting is blocked and false
 * when allowed, and listens only while the object is enabled.
 */
using UnityEngine;

public class CTABallBack : MonoBehaviour
{
    public Animator anim;

    public void OnEnable()
    {
        EventManager.OnCanNotShoot += DeactivateIt;
        EventManager.OnCanShoot += activateIt;
    }

    public void OnDisable()
    {
        EventManager.OnCanNotShoot -= DeactivateIt;
        EventManager.OnCanShoot -= activateIt;
    }

    public virtual void activateIt()
    {
        anim.SetBool("SwitchON", false);
    }

    public virtual void DeactivateIt()
    {
        anim.SetBool("SwitchON", true);
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }
}
