// Replacement for the iTween library, not the library itself: each call puts a tween on the object
// that moves one value over "time" after "delay" on game time, with linear easing; loop starts
// over, pingPong goes back and forth. A new tween of the same kind replaces the running one,
// unless it asks for the same.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour {

    public enum LoopType { none, loop, pingPong }
    public enum EaseType { linear, spring, easeInBounce, easeInOutSine }

    static readonly System.Random random = new System.Random();

    string method;
    Hashtable args;
    Func<Vector3> read;
    Action<Vector3> write;
    Func<Vector3, Vector3> aim;
    bool shake, begun;
    Vector3 from, to;
    float elapsed;

    public static Hashtable Hash(params object[] args) {
        Hashtable hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) {
        Transform t = target.transform;
        bool local = args.ContainsKey("islocal") && (bool)args["islocal"];
        Add(target, "MoveTo", args, () => local ? t.localPosition : t.position, v => { if (local) t.localPosition = v; else t.position = v; }, v => Axes(args, v));
    }

    public static void MoveBy(GameObject target, Hashtable args) {
        Transform t = target.transform;
        Add(target, "MoveBy", args, () => t.position, v => t.position = v, v => v + Axes(args, Vector3.zero));
    }

    public static void ScaleTo(GameObject target, Hashtable args) {
        Transform t = target.transform;
        Add(target, "ScaleTo", args, () => t.localScale, v => t.localScale = v, v => Axes(args, v));
    }

    /// <summary>Sets the given scale at once and tweens back to the one the object had.</summary>
    public static void ScaleFrom(GameObject target, Hashtable args) {
        Transform t = target.transform;
        Vector3 had = t.localScale;
        if (Add(target, "ScaleFrom", args, () => t.localScale, v => t.localScale = v, v => had))
            t.localScale = Axes(args, had);
    }

    public static void RotateTo(GameObject target, Hashtable args) {
        Transform t = target.transform;
        Add(target, "RotateTo", args, () => t.eulerAngles, v => t.eulerAngles = v, v => Axes(args, v));
    }

    /// <summary>Jitters the scale by up to the given amounts, less and less, then settles where it began.</summary>
    public static void ShakeScale(GameObject target, Hashtable args) {
        Transform t = target.transform;
        iTween tween = Add(target, "ShakeScale", args, () => t.localScale, v => t.localScale = v, v => Axes(args, Vector3.zero));
        if (tween) tween.shake = true;
    }

    /// <summary>Fades the SpriteRenderer's alpha to "a".</summary>
    public static void FadeTo(GameObject target, Hashtable args) {
        SpriteRenderer sprite = target.GetComponent<SpriteRenderer>();
        Add(target, "FadeTo", args, () => new Vector3(sprite.color.a, 0), v => sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, v.x), v => new Vector3(Number(args, "a", 1), 0));
    }

    /// <summary>Removes the object's tweens and leaves the values where they are.</summary>
    public static void Stop(GameObject target) {
        foreach (iTween tween in target.GetComponents<iTween>())
            Stop(tween);
    }

    static iTween Add(GameObject target, string method, Hashtable args, Func<Vector3> read, Action<Vector3> write, Func<Vector3, Vector3> aim) {
        foreach (iTween old in target.GetComponents<iTween>().Where(old => old.enabled && old.method == method)) {
            if (old.args.Count == args.Count && args.Keys.Cast<object>().All(k => Equals(old.args[k], args[k]))) return null;
            Stop(old);
        }
        iTween tween = target.AddComponent<iTween>();
        tween.method = method;
        tween.args = args;
        tween.read = read;
        tween.write = write;
        tween.aim = aim;
        return tween;
    }

    static void Stop(iTween tween) {
        tween.enabled = false;
        Destroy(tween);
    }

    static Vector3 Axes(Hashtable args, Vector3 v) {
        if (args.ContainsKey("scale")) return (Vector3)args["scale"];
        return new Vector3(Number(args, "x", v.x), Number(args, "y", v.y), Number(args, "z", v.z));
    }

    static float Number(Hashtable args, string key, float otherwise) {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
    }

    static float Jitter() {
        return (float)random.NextDouble() * 2 - 1;
    }

    void Update() {
        elapsed += Time.deltaTime;
        float delay = Number(args, "delay", 0), time = Number(args, "time", 1);
        if (elapsed < delay) return;
        if (!begun) {
            begun = true;
            from = read();
            to = aim(from);
        }
        float p = time > 0 ? (elapsed - delay) / time : 1;
        LoopType loop = args.ContainsKey("loopType") ? (LoopType)args["loopType"] : LoopType.none;
        if (loop == LoopType.loop) p %= 1;
        if (loop == LoopType.pingPong) {
            p %= 2;
            if (p > 1) p = 2 - p;
        }
        if (shake) write(p < 1 ? from + new Vector3(to.x * Jitter(), to.y * Jitter(), to.z * Jitter()) * (1 - p) : from);
        else write(Vector3.Lerp(from, to, p));
        if (p >= 1 && loop == LoopType.none) Stop(this);
    }
}
