// Stand-in for DOTween's Tween and Tweener: a duration, a position in it and a playing state; setting the position applies it.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal float duration;
        internal float position;
        internal bool playing;
        internal Ease ease = Ease.Linear;
        internal int loops = 1;
        internal Action<float> onGoto;

        public float fullPosition
        {
            get { return position; }
            set
            {
                position = Mathf.Clamp(value, 0f, duration);
                if (onGoto != null)
                    onGoto(position);
            }
        }

        public bool IsPlaying()
        {
            return playing;
        }

        public float Duration()
        {
            return duration;
        }

        // Moves a playing tween on by dt seconds; it stops playing at its end.
        internal void Advance(float dt)
        {
            if (!playing)
                return;
            fullPosition = position + dt;
            if (position >= duration)
                playing = false;
        }
    }

    public class Tweener : Tween
    {
        internal Tweener(float duration, Action<float> onGoto)
        {
            this.duration = duration;
            this.onGoto = onGoto;
        }
    }
}
