// Stand-in for DOTween's Ease and RotateMode enums.
namespace DG.Tweening
{
    public enum Ease
    {
        Linear
    }

    public enum RotateMode
    {
        Fast,
        LocalAxisAdd
    }
}
