// Stand-in for DOTween's shortcut and settings extensions: DORotate applies its end value at once.
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenExtensions
    {
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Tweener tween = new Tweener(duration, null);
            // Jumps straight to the end rotation, unlike DOTween, which turns over the duration.
            if (mode == RotateMode.LocalAxisAdd)
                target.localRotation = target.localRotation * Quaternion.Euler(endValue);
            else
                target.eulerAngles = endValue;
            tween.position = duration;
            return tween;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            t.loops = loops;
            return t;
        }
    }
}
