// Stand-in for Opsive's CharacterRespawner: the component that respawns the character.
using UnityEngine;

namespace Opsive.ThirdPersonController
{
    public class CharacterRespawner : MonoBehaviour
    {
    }
}
