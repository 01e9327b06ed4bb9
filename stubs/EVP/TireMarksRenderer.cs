// Stand-in for EVP's TireMarksRenderer: draws tire marks on a ground material.
using UnityEngine;

namespace EVP
{
    public class TireMarksRenderer : MonoBehaviour
    {
    }
}
