// Stand-in for the iTween asset: MoveBy on "y" with the "pingpong" loop type and sine easing, the
// only tween the game asks for. Like iTween, the tween is a component on the moved object, advanced
// in its Update each frame.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

    public enum EaseType { easeInOutSine }

    Hashtable args;
    float elapsed;
    float offset;       //how far the tween has moved the object so far

    /// <summary>Pairs of name and value.</summary>
    public static Hashtable Hash(params object[] args) {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    /// <summary>Moves target by "y" over "time" seconds; "pingpong" comes back and goes again,
    /// forever.</summary>
    public static void MoveBy(GameObject target, Hashtable args) {
        target.AddComponent<iTween>().args = args;
    }

    void Update() {
        float height = Convert.ToSingle(args["y"]);
        float time = Convert.ToSingle(args["time"]);
        elapsed += Time.deltaTime;

        // How far along the way: 0 at the start, 1 at the far end.
        float leg = elapsed / time;
        float part = (args["looptype"] as string) == "pingpong" ? 1 - Math.Abs(leg % 2 - 1) : Math.Min(leg, 1);
        float eased = (float)(1 - Math.Cos(Math.PI * part)) / 2;    //easeInOutSine

        Vector3 position = transform.position;
        position.y += height * eased - offset;
        offset = height * eased;
        transform.position = position;
    }
}
