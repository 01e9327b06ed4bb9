/*
 * Plays or stops the AudioSource on the same GameObject, which Awake caches so later calls skip
 * the GetComponent lookup.
 */
using UnityEngine;

namespace Opsive.ThirdPersonController.Demos.Adventure
{
    public class AudioEvent : MonoBehaviour
    {
        private AudioSource m_AudioSource;

        private void Awake()
        {
            m_AudioSource = GetComponent<AudioSource>();
        }

        private void PlayAudio()
        {
            m_AudioSource.Play();
        }

        private void StopAudio()
        {
            m_AudioSource.Stop();
        }
    }
}
