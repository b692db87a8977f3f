// Stand-in for the iTween tweening plug-in: no animation is drawn, so each tween sets its target
// scale or position at once. Keys are read as the scripts pass them, in any case.
using System.Collections;
using UnityEngine;

public class iTween
{
    public enum EaseType { linear, easeInBack, easeOutBack, easeInBounce, easeOutBounce }
    public enum LoopType { none, loop, pingPong }

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable(System.StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        if (args["scale"] is Vector3 scale) target.transform.localScale = scale;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        bool local = args["islocal"] is bool b && b;
        var at = local ? target.transform.localPosition : target.transform.position;
        if (args["position"] is Vector3 p) at = p;
        if (args["x"] != null) at.x = System.Convert.ToSingle(args["x"]);
        if (args["y"] != null) at.y = System.Convert.ToSingle(args["y"]);
        if (args["z"] != null) at.z = System.Convert.ToSingle(args["z"]);
        if (local) target.transform.localPosition = at; else target.transform.position = at;
    }

    /// <summary>Tweens end as they start, so there is nothing running to stop.</summary>
    public static void Stop(GameObject target) { }
}
