// Stand-in for NGUI's TweenPosition: moves the object's local position to its end value.
using UnityEngine;

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void Apply(bool atEnd)
    {
        transform.localPosition = atEnd ? to : from;
    }
}
