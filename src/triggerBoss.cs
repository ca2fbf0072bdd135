/*
 * Applies damage to a boss when a collider tagged "missile" or "line" enters its trigger. The
 * projectile's dommage is copied to blockScript and then collisionBlock is called. A missile is
 * killed after hitting; a line is left in place.
 */
using UnityEngine;

public class triggerBoss : MonoBehaviour
{
    public BossClass blockScript;
    public missile ScriptMissile;
    public lineattackScript ScriptLine;

    public virtual void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "missile")
        {
            ScriptMissile = (missile)collision.gameObject.GetComponent("missile");
            // The value is stored on blockScript first, so it is in place when collisionBlock is
            // called.
            blockScript.collisionDommageValue = ScriptMissile.dommage;
            blockScript.collisionBlock();
            ScriptMissile.killIt();
        }



        // This is a separate if, so each tag is tested on every trigger entry.
        if (collision.gameObject.tag == "line")
        {
            ScriptLine = (lineattackScript)collision.gameObject.GetComponent("lineattackScript");
            blockScript.collisionDommageValue = ScriptLine.dommage;
            blockScript.collisionBlock();
        }

    }
}
