/*
 * Lets the arrow keys scrub a paused spline tween back and forth by hand. Start begins the move
 * and pauses it at once. Update turns held left/right keys into a clamped tween position and sets
 * the Animator's Speed. LateUpdate turns the character around while left is held.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Controlling the animation and rotation for the man character
/// </summary>
public class PathInputDemo : MonoBehaviour
{
    /// <summary>
    /// slider-value between [0-100]
    /// </summary>
    public float speedMultiplier = 10.0f;
    /// <summary>
    /// current tween position
    /// </summary>
    public float progress = 0;

    SWS.splineMove move;
    Animator animator;


    void Start()
    {
        animator = GetComponent<Animator>();
        move = GetComponent<SWS.splineMove>();
        move.StartMove();
        move.Pause(0f);
        progress = 0;
    }

    void Update()
    {
        // With the default multiplier of 10, deltaSpeed is 0.1, so holding a key moves progress by
        // 10 × 0.1 = 1 second of tween time per real second.
        float deltaSpeed = speedMultiplier * 1f / 100;
        float duration = move.tween.Duration();

        //manual steer and tween position modification
        if (Input.GetKey("right"))
        {
            progress += Time.deltaTime * 10.0f * deltaSpeed;
            progress = Mathf.Clamp(progress, 0f, duration);
            move.tween.fullPosition = progress;
        }

        if (Input.GetKey("left"))
        {
            progress -= Time.deltaTime * 10.0f * deltaSpeed;
            progress = Mathf.Clamp(progress, 0f, duration);
            move.tween.fullPosition = progress;
        }

        //animate
        if (Input.GetKey("right") || Input.GetKey("left"))
        {
            // Speed drops to zero at either end of the path, so the character stops walking once
            // clamping holds it in place.
            if (progress != 0 && progress != duration)
                animator.SetFloat("Speed", move.speed);
            else
                animator.SetFloat("Speed", 0f);
        }
        else
            animator.SetFloat("Speed", 0f);
    }


    void LateUpdate()
    {
        //rotate accordingly when going back
        if (Input.GetKey("left"))
        {
            Vector3 rotation = transform.localEulerAngles;
            rotation.y += 180f;
            transform.localEulerAngles = rotation;
        }
    }
}
