// Stand-in for Unity Standard Assets' PlatformerCharacter2D: moves the character sideways.
using UnityEngine;

namespace UnityStandardAssets.Copy._2D
{
    public class PlatformerCharacter2D : MonoBehaviour
    {
        public float maxSpeed = 10f;

        // There is no 2D physics here, so a jump does not lift the character.
        public void Move(float move, bool jump)
        {
            transform.position += Vector3.right * move * maxSpeed * Time.fixedDeltaTime;
        }
    }
}
