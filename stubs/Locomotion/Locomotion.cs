// Stand-in for the Locomotion helper: passes speed and direction to an Animator's "Speed" and "Direction" parameters.
using UnityEngine;

public class Locomotion
{
    private Animator m_Animator;

    public Locomotion(Animator animator)
    {
        m_Animator = animator;
    }

    public void Do(float speed, float direction)
    {
        m_Animator.SetFloat("Speed", speed);
        m_Animator.SetFloat("Direction", direction);
    }
}
