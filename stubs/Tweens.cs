// Stand-in for the iTween and LeanTween plugins: real tweens of position and rotation, driven by
// Time.deltaTime, with linear and easeInOutBounce easing.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
    public enum EaseType { linear, easeInOutBounce }

    public enum LoopType { none }

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Add(target, false, args);

    public static void RotateTo(GameObject target, Hashtable args) => Add(target, true, args);

    /// <summary>
    /// Only the keys x, y, z, time, delay, islocal and easetype are read. Other iTween keys, such
    /// as oncomplete or speed, are ignored here.
    /// </summary>
    static void Add(GameObject target, bool rotate, Hashtable args)
    {
        float? Number(string key) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : null;
        Engine.tweens.Add(new Tween
        {
            target = target.transform,
            rotate = rotate,
            replaces = true,
            local = args["islocal"] is true,
            bounce = args["easetype"] is EaseType.easeInOutBounce,
            to = new[] { Number("x"), Number("y"), Number("z") },
            time = Number("time") ?? 1,
            delay = Number("delay") ?? 0,
        });
    }
}

public class LeanTween
{
    /// <summary>
    /// This moves localPosition, whereas LeanTween's move on a RectTransform tweens its anchored
    /// position.
    /// </summary>
    public static void move(RectTransform rectTransform, Vector3 to, float time) =>
        Engine.tweens.Add(new Tween { target = rectTransform, local = true, to = new float?[] { to.x, to.y, to.z }, time = time });
}

namespace UnityEngine
{
    /// <summary>One running tween: from is taken when it starts, after its delay.</summary>
    class Tween
    {
        public Transform target;
        public bool rotate, local, bounce, replaces, started;
        public float?[] to;
        public float time, delay, elapsed;
        Vector3 from;

        Vector3 Value
        {
            get => rotate ? (local ? target.localEulerAngles : target.eulerAngles) : (local ? target.localPosition : target.position);
            set
            {
                if (rotate && local) target.localEulerAngles = value;
                else if (rotate) target.eulerAngles = value;
                else if (local) target.localPosition = value;
                else target.position = value;
            }
        }

        public void Step()
        {
            elapsed += Time.deltaTime;
            if (!target)
            {
                Engine.tweens.Remove(this);
                return;
            }
            if (elapsed < delay)
            {
                return;
            }
            if (!started)
            {
                started = true;
                if (replaces)
                {
                    Engine.tweens.RemoveAll(t => t != this && t.started && t.replaces && t.target == target && t.rotate == rotate);
                }
                from = Value;
                for (int i = 0; i < 3 && rotate; i++)
                {
                    // The shortest way round to the target angle.
                    to[i] = to[i] is float a ? from[i] + ((a - from[i]) % 360 + 540) % 360 - 180 : null;
                }
            }
            float t = time <= 0 ? 1 : Math.Min(1, (elapsed - delay) / time);
            float eased = bounce ? InOutBounce(t) : t;
            Vector3 value = Value;
            for (int i = 0; i < 3; i++)
            {
                if (to[i] is float goal)
                {
                    value[i] = t >= 1 ? goal : from[i] + (goal - from[i]) * eased;
                }
            }
            Value = value;
            if (t >= 1)
            {
                Engine.tweens.Remove(this);
            }
        }

        static float InOutBounce(float t) => t < 0.5f ? (1 - OutBounce(1 - 2 * t)) / 2 : (1 + OutBounce(2 * t - 1)) / 2;

        static float OutBounce(float t)
        {
            const float n = 7.5625f, d = 2.75f;
            if (t < 1 / d) return n * t * t;
            if (t < 2 / d) return n * (t -= 1.5f / d) * t + 0.75f;
            if (t < 2.5f / d) return n * (t -= 2.25f / d) * t + 0.9375f;
            return n * (t -= 2.625f / d) * t + 0.984375f;
        }
    }
}
