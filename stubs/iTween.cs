// Stand-in for the iTween asset: MoveTo and RotateTo tweens that the frame loop advances by
// Time.deltaTime, and Stop. Only what the game's scripts call.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInSine }

    public enum LoopType { none, pingPong }

    bool rotate;
    Vector3 from, to;
    float time, elapsed;
    EaseType easeType;
    LoopType loopType;

    /// <summary>Keys are matched whatever their case: the scripts write both "z" and "Z".</summary>
    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, false, args);

    public static void RotateTo(GameObject target, Hashtable args) => Launch(target, true, args);

    public static void Stop(GameObject target)
    {
        foreach (var tween in target.GetComponents<iTween>())
            Destroy(tween);
    }

    /// <summary>
    /// A missing axis keeps its value. A new tween of the same kind replaces the running one.
    /// </summary>
    static void Launch(GameObject target, bool rotate, Hashtable args)
    {
        var from = rotate ? target.transform.eulerAngles : target.transform.position;
        var to = new Vector3(Axis(args, "x", from.x), Axis(args, "y", from.y), Axis(args, "z", from.z));
        float time = Convert.ToSingle(args["time"] ?? 1f);
        foreach (var running in target.GetComponents<iTween>())
            if (running.rotate == rotate) Destroy(running);
        var tween = target.AddComponent<iTween>();
        tween.rotate = rotate;
        tween.from = from;
        tween.to = to;
        tween.time = time;
        if (rotate)
            tween.to = tween.from + new Vector3(Turn(tween.from.x, tween.to.x), Turn(tween.from.y, tween.to.y), Turn(tween.from.z, tween.to.z));
        tween.easeType = args["easetype"] is EaseType easeType ? easeType : EaseType.linear;
        tween.loopType = args["looptype"] is LoopType loopType ? loopType : LoopType.none;
    }

    static float Axis(Hashtable args, string key, float keep) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : keep;

    /// <summary>The shorter way round from one angle to another.</summary>
    static float Turn(float from, float to) => ((to - from) % 360 + 540) % 360 - 180;

    void Update()
    {
        elapsed += Time.deltaTime;
        float part = Math.Min(elapsed / time, 1f);
        if (easeType == EaseType.easeInSine) part = 1 - (float)Math.Cos(part * Math.PI / 2);
        var now = from + (to - from) * part;
        if (rotate) transform.eulerAngles = now;
        else transform.position = now;
        if (elapsed < time) return;
        if (loopType == LoopType.pingPong)
        {
            (from, to) = (to, from);
            elapsed = 0;
        }
        else Destroy(this);
    }
}
