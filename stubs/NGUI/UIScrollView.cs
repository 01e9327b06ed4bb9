// Stand-in for NGUI's UIScrollView: a scrolled panel.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
}
