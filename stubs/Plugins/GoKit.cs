// Stand-in for GoKit's tweens (Go, GoTweenConfig, AbstractGoTween): Go.to moves a transform's
// position, local position, rotation (an absolute one the shortest way) or scale linearly on game
// time, frame by frame, driven by a hidden object kept across scenes, and calls onComplete at the end.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class AbstractGoTween
{
    internal Transform target;
    internal float duration, elapsed;
    internal GoTweenConfig config;
    internal Vector3 from, to;
}

public class GoTweenConfig
{
    internal string property;
    internal Vector3 end;
    internal bool relative;
    internal Action<AbstractGoTween> completed;

    public GoTweenConfig position(Vector3 endValue, bool isRelative = false) { return Set("position", endValue, isRelative); }
    public GoTweenConfig localPosition(Vector3 endValue, bool isRelative = false) { return Set("localPosition", endValue, isRelative); }
    public GoTweenConfig rotation(Vector3 endValue, bool isRelative = false) { return Set("rotation", endValue, isRelative); }
    public GoTweenConfig scale(Vector3 endValue, bool isRelative = false) { return Set("scale", endValue, isRelative); }
    public GoTweenConfig onComplete(Action<AbstractGoTween> onComplete) { completed = onComplete; return this; }

    /// <summary>
    /// Each property call overwrites the single property, end value and relative flag kept here, so
    /// a chain such as position(...).scale(...) tweens only the last one named; GoKit itself keeps
    /// a list of property tweens in the config and runs them all together.
    /// </summary>
    GoTweenConfig Set(string name, Vector3 endValue, bool isRelative)
    {
        property = name;
        end = endValue;
        relative = isRelative;
        return this;
    }

    internal Vector3 Read(Transform t)
    {
        switch (property)
        {
            case "position": return t.position;
            case "localPosition": return t.localPosition;
            case "rotation": return t.eulerAngles;
            default: return t.localScale;
        }
    }

    internal void Write(Transform t, Vector3 v)
    {
        switch (property)
        {
            case "position": t.position = v; break;
            case "localPosition": t.localPosition = v; break;
            case "rotation": t.eulerAngles = v; break;
            default: t.localScale = v; break;
        }
    }
}

public class Go : MonoBehaviour
{
    static Go instance;
    readonly List<AbstractGoTween> tweens = new List<AbstractGoTween>();

    public static AbstractGoTween to(Transform target, float duration, GoTweenConfig config)
    {
        if (instance == null)
        {
            var host = new GameObject("GoKit");
            DontDestroyOnLoad(host);
            instance = host.AddComponent<Go>();
        }
        Vector3 from = config.Read(target);
        Vector3 to = config.relative ? from + config.end : config.end;
        if (config.property == "rotation" && !config.relative)
            to = from + new Vector3(Mathf.DeltaAngle(from.x, to.x), Mathf.DeltaAngle(from.y, to.y), Mathf.DeltaAngle(from.z, to.z));
        var tween = new AbstractGoTween { target = target, duration = duration, config = config, from = from, to = to };
        instance.tweens.Add(tween);
        return tween;
    }

    void Update()
    {
        foreach (AbstractGoTween tween in tweens.ToList())
        {
            if (tween.target == null)
            {
                tweens.Remove(tween);
                continue;
            }
            tween.elapsed += Time.deltaTime;
            float t = tween.duration <= 0 ? 1 : Mathf.Clamp01(tween.elapsed / tween.duration);
            tween.config.Write(tween.target, Vector3.Lerp(tween.from, tween.to, t));
            if (t < 1) continue;
            tweens.Remove(tween);
            if (tween.config.completed != null) tween.config.completed(tween);
        }
    }
}
