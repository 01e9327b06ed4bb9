// Stand-in for iTween: each call applies its end value at once (MoveFrom leaves the object where it is, its end).
using System;
using System.Collections;
using UnityEngine;

public static class iTween
{
    public enum EaseType
    {
        easeOutCubic,
        easeInOutCubic
    }

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            table[((string)args[i]).ToLowerInvariant()] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Vector3 position, float time)
    {
        target.transform.position = position;
    }

    public static void RotateTo(GameObject target, Vector3 rotation, float time)
    {
        target.transform.eulerAngles = rotation;
    }

    // Reads "x", "y", "z" (world euler angles); the axes not given keep their value.
    public static void RotateTo(GameObject target, Hashtable args)
    {
        Vector3 angles = target.transform.eulerAngles;
        if (args.ContainsKey("x"))
            angles.x = Convert.ToSingle(args["x"]);
        if (args.ContainsKey("y"))
            angles.y = Convert.ToSingle(args["y"]);
        if (args.ContainsKey("z"))
            angles.z = Convert.ToSingle(args["z"]);
        target.transform.eulerAngles = angles;
    }

    // The object would slide in from the given values to where it is now: its end, so nothing changes.
    public static void MoveFrom(GameObject target, Hashtable args)
    {
    }
}
