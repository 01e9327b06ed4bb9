// Stand-in for NGUI's TweenColor: sets the widget's color to its end value.
using UnityEngine;

public class TweenColor : UITweener
{
    public Color from = Color.white;
    public Color to = Color.white;

    protected override void Apply(bool atEnd)
    {
        UIWidget widget = GetComponent<UIWidget>();
        if (widget != null)
            widget.color = atEnd ? to : from;
    }
}
