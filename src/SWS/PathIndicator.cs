using UnityEngine;
using System.Collections;

namespace SWS
{
/// <summary>
/// Visual indicator for moving objects (forwards only)
/// </summary>
    public class PathIndicator : MonoBehaviour
    {
        /// <summary>
        /// Rotational modifier (ex: circle particle mesh)
        /// </summary>
        public float modRotation;

        private ParticleSystem pSys;


        void Start()
        {
            pSys = GetComponentInChildren<ParticleSystem>();
            StartCoroutine("EmitParticles");
        }


        //indicate movement by calculating degrees rotation and looks sexy :p
        IEnumerator EmitParticles()
        {
            yield return new WaitForEndOfFrame();

            while (true)
            {
                // startRotation takes radians. Example: yaw 90 with modRotation 0 gives about
                // 1.571.
                float rot = (transform.eulerAngles.y + modRotation) * Mathf.Deg2Rad;
                pSys.startRotation = rot;
                pSys.Emit(1);

                // Emits one particle every 0.2 s, five per second, for as long as the coroutine
                // runs.
                yield return new WaitForSeconds(0.2f);
            }
        }
    }
}
