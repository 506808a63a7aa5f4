// A small replacement for the iTween tween library, with only what the scripts call: Hash, MoveTo and linear
// easing. MoveTo adds a tween to the target that moves it in game time and removes itself on arrival.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }

    Vector3 from, to;
    int startFrame, frames;
    bool local;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        var tween = target.AddComponent<iTween>();
        tween.local = args["islocal"] is true;
        tween.from = tween.local ? target.transform.localPosition : target.transform.position;
        tween.to = new Vector3((float)args["x"], (float)args["y"], (float)args["z"]);
        tween.startFrame = Time.frameCount;
        tween.frames = PlayerLoop.Frames((float)args["time"]);
    }

    void Update()
    {
        var t = (Time.frameCount - startFrame) / (float)frames;
        var position = t >= 1 ? to : from + (to - from) * t;
        if (local) transform.localPosition = position;
        else transform.position = position;
        if (t >= 1) Destroy(this);
    }
}
