// The in-level objects of the power-ups: on each F1-F4 / B1-B4 child of the containers (each with
// its powerUpLogic) the power-up's script with its body and collider, and the balls and bombs it fires.
using UnityEngine;

public static partial class Scene
{
    static partial void PowerUps()
    {
        var front = Main.frontPowerContainer.transform;
        var back = Main.backPowerContainer.transform;
        // Fired at the ball origin, which is local to the ball container on the floor line.
        front.localPosition = back.localPosition = new Vector3(0, Floor, 0);
        Power<inGameF1>(front.GetChild(0));
        Power<inGameF2>(front.GetChild(1));
        var f3 = Power<inGameF3>(front.GetChild(2));
        (f3.SelfCollider, f3.rootTransform) = (f3.GetComponent<Collider2D>(), f3.transform);
        f3.gameObject.tag = "wallBreacker";
        Power<inGameF4>(front.GetChild(3)).BombContainer = Shots<inGameBombPU>(front.GetChild(3), 3, "Untagged");
        // The floor counts the "PUballType" balls as landings; B3's own ball takes itself off addFloorCollision.
        Power<inGameB1>(back.GetChild(0)).objContainer = Shots<inGameballTypePU>(back.GetChild(0), 1, "PUballType");
        Power<inGameB2>(back.GetChild(1)).objContainer = Shots<inGameballTypePU>(back.GetChild(1), 2, "PUballType");
        Power<inGameB3>(back.GetChild(2)).objContainer = Shots<inGameballTypeBomb>(back.GetChild(2), 4, "PUballType");
        Power<inGameB4>(back.GetChild(3)).BombContainer = Shots<inGameBombPU>(back.GetChild(3), 1, "Untagged");
    }

    // The script on the object, with a body and a collider there, wired to the object's powerUpLogic.
    static T Power<T>(Transform at, powerUpLogic logic = null) where T : Component
    {
        var go = at.gameObject;
        go.AddComponent<CircleCollider2D>();
        var script = go.AddComponent<T>();
        typeof(T).GetField("powerUpLogicRef").SetValue(script, logic ?? go.GetComponent<powerUpLogic>());
        typeof(T).GetField("rigidBody").SetValue(script, go.AddComponent<Rigidbody2D>());
        Blanks(script);
        return script;
    }

    // The balls or bombs a power-up fires, its children, dealing its powerUpLogic's damage.
    static T[] Shots<T>(Transform parent, int count, string tag) where T : Component
    {
        var shots = new T[count];
        for (var i = 0; i < count; i++)
        {
            var go = new GameObject(parent.name + "_" + i) { tag = tag };
            go.transform.SetParent(parent, false);
            shots[i] = Power<T>(go.transform, parent.GetComponent<powerUpLogic>());
        }
        return shots;
    }
}
