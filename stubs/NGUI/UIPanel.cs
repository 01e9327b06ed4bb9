// Stand-in for NGUI's UIPanel: a panel that holds widgets.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
}
