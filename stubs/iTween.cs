// Stand-in for the iTween library: only what the game's scripts call. Each tween is an iTween
// component on the object it moves, turned or scaled frame by frame by the engine; every ease type
// follows the same straight curve here. Keys are read without regard to case.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { easeInOutQuad, easeInOutBack, easeInBack }

    Action<float> apply;
    float time, delay, elapsed;
    bool pingPong, backward;
    string oncomplete;
    GameObject oncompletetarget;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Transform t = target.transform;
        bool local = args["islocal"] is true;
        Vector3 from = local ? t.localPosition : t.position;
        // z stays at its start value; unlike iTween, which also moves along z, this stub reads no
        // "z" key.
        var to = new Vector3(Value(args, "x", from.x), Value(args, "y", from.y), from.z);
        Launch(target, args, k =>
        {
            if (local) t.localPosition = from + (to - from) * k;
            else t.position = from + (to - from) * k;
        });
    }

    public static void MoveBy(GameObject target, Hashtable args)
    {
        Transform t = target.transform;
        Vector3 from = t.position;
        var by = new Vector3(Value(args, "x", 0), Value(args, "y", 0));
        Launch(target, args, k => t.position = from + by * k);
    }

    // x counts whole turns about the x axis.
    public static void RotateBy(GameObject target, Hashtable args)
    {
        Transform t = target.transform;
        Quaternion from = t.rotation;
        // Only x is read here; iTween's RotateBy also turns by y and z.
        float degrees = Value(args, "x", 0) * 360;
        Launch(target, args, k => t.rotation = from * Quaternion.AngleAxis(degrees * k, Vector3.right));
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Transform t = target.transform;
        Vector3 from = t.localScale;
        var to = (Vector3)args["scale"];
        Launch(target, args, k => t.localScale = from + (to - from) * k);
    }

    static float Value(Hashtable args, string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

    static void Launch(GameObject target, Hashtable args, Action<float> apply)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.apply = apply;
        tween.time = Value(args, "time", 1);
        tween.delay = Value(args, "delay", 0);
        // Only pingPong is honoured; iTween's "loop" type, which restarts the tween, plays just
        // once in this stub.
        tween.pingPong = "pingPong".Equals(args["looptype"] as string, StringComparison.OrdinalIgnoreCase);
        tween.oncomplete = args["oncomplete"] as string;
        tween.oncompletetarget = args["oncompletetarget"] as GameObject ?? target;
    }

    void Update()
    {
        if (delay > 0)
        {
            delay -= Time.deltaTime;
            return;
        }
        elapsed += Time.deltaTime;
        float k = Math.Min(elapsed / time, 1);
        apply(backward ? 1 - k : k);
        if (k < 1) return;
        if (pingPong)
        {
            elapsed = 0;
            backward = !backward;
            return;
        }
        Destroy(this);
        if (oncomplete != null) oncompletetarget.SendMessage(oncomplete);
    }
}
