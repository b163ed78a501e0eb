// Stand-in for the tween package (iTween): RotateTo, RotateFrom and MoveTo tween the target's rotation
// (the hash's "x", "y", "z" angles, the short way round) or position evenly over "time" seconds in the
// player loop. A new tween on an object replaces the one running there.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 from, to;
    float time, elapsed;
    bool rotate;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        Vector3 now = target.transform.eulerAngles;
        Launch(target, true, now, Angles(args, now), (float)args["time"]);
    }

    /// <summary>
    /// Jumps to the hash's angles and turns back to where the object was.
    /// </summary>
    public static void RotateFrom(GameObject target, Hashtable args)
    {
        Vector3 now = target.transform.eulerAngles;
        Vector3 start = Angles(args, now);
        target.transform.eulerAngles = start;
        Launch(target, true, start, now, (float)args["time"]);
    }

    public static void MoveTo(GameObject target, Vector3 position, float time)
    {
        Launch(target, false, target.transform.position, position, time);
    }

    static Vector3 Angles(Hashtable args, Vector3 now)
    {
        return new Vector3(args.ContainsKey("x") ? (float)args["x"] : now.x, args.ContainsKey("y") ? (float)args["y"] : now.y, args.ContainsKey("z") ? (float)args["z"] : now.z);
    }

    static void Launch(GameObject target, bool rotate, Vector3 from, Vector3 to, float time)
    {
        iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
        tween.rotate = rotate;
        tween.from = from;
        tween.to = to;
        tween.time = time;
        tween.elapsed = 0;
        tween.enabled = true;
    }

    void Update()
    {
        elapsed = Math.Min(elapsed + Time.deltaTime, time);
        float part = elapsed / time;
        if (rotate)
        {
            transform.eulerAngles = new Vector3(Turn(from.x, to.x, part), Turn(from.y, to.y, part), Turn(from.z, to.z, part));
        }
        else
        {
            transform.position = from + (to - from) * part;
        }
        enabled = elapsed < time;
    }

    static float Turn(float from, float to, float part)
    {
        return from + (((to - from) % 360 + 540) % 360 - 180) * part;
    }
}
