using UnityEngine;

/// <summary>
/// Moves the character on foot and in the air. Move turns it toward the move direction and walks
/// or runs it there (half the stick walks). Leaving the ground (a jump, or an upward push on the
/// Rigidbody) makes it fall back under gravity to the height it left from, or to whatever
/// "Ground" it touches first. In fly mode gravity is off and FlyManagement steers it along the
/// camera's view.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
public class ThirdPersonCharacter : MonoBehaviour
{
    [SerializeField] float m_MovingTurnSpeed = 360;
    [SerializeField] float m_StationaryTurnSpeed = 180;
    [SerializeField] float m_RunSpeed = 5f;
    [SerializeField] float m_CrouchSpeedMultiplier = 0.5f;
    [SerializeField] float m_JumpPower = 6f;
    [SerializeField] float m_GravityMultiplier = 2f;
    [SerializeField] float m_FlySpeed = 10f;
    [SerializeField] float m_FlyTilt = 20f;

    public bool m_IsGrounded = true;

    Rigidbody m_Rigidbody;
    Animator m_Animator;
    NavMeshAgent m_Agent;
    PlayerHandler m_PlayerHandler;
    Transform m_Cam;
    bool m_Crouching;
    bool m_IsFlying;
    float m_GroundHeight;
    float m_TurnAmount;
    float m_ForwardAmount;

    void Awake()
    {
        m_Rigidbody = GetComponent<Rigidbody>();
        m_Animator = GetComponent<Animator>();
        m_Agent = GetComponent<NavMeshAgent>();
        m_PlayerHandler = GetComponent<PlayerHandler>();
    }

    void Start()
    {
        if (Camera.main != null)
        {
            m_Cam = Camera.main.transform;
        }
    }

    public void Move(Vector3 move, bool crouch, bool jump)
    {
        move.y = 0f;
        if (move.magnitude > 1f)
        {
            move.Normalize();
        }

        Vector3 localMove = transform.InverseTransformDirection(move);
        m_TurnAmount = Mathf.Atan2(localMove.x, localMove.z);
        m_ForwardAmount = localMove.z;
        float turnSpeed = Mathf.Lerp(m_StationaryTurnSpeed, m_MovingTurnSpeed, m_ForwardAmount);
        transform.Rotate(0f, m_TurnAmount * turnSpeed * Time.deltaTime, 0f);

        m_Crouching = crouch;
        float speed = m_Crouching ? m_RunSpeed * m_CrouchSpeedMultiplier : m_RunSpeed;
        // Under AI control the nav agent moves the transform; only the turning is done here.
        if (!(m_Agent && m_Agent.enabled))
        {
            transform.position += move * speed * Time.deltaTime;
        }

        if (jump && m_IsGrounded && !m_Crouching)
        {
            Vector3 velocity = m_Rigidbody.velocity;
            velocity.y = m_JumpPower;
            m_Rigidbody.velocity = velocity;
            LeaveGround();
        }

        UpdateAnimator();
    }

    void FixedUpdate()
    {
        if (m_IsFlying)
        {
            return;
        }
        if (m_IsGrounded)
        {
            // An upward push (PlayerHandler.SuperJump) lifts the character off the ground.
            if (m_Rigidbody.velocity.y > 0f)
            {
                LeaveGround();
            }
            return;
        }

        Vector3 velocity = m_Rigidbody.velocity;
        velocity.y -= 9.81f * m_GravityMultiplier * Time.fixedDeltaTime;
        Vector3 position = transform.position + velocity * Time.fixedDeltaTime;
        if (position.y <= m_GroundHeight && velocity.y <= 0f)
        {
            position.y = m_GroundHeight;
            velocity = Vector3.zero;
            m_IsGrounded = true;
            UpdateAnimator();
        }
        transform.position = position;
        m_Rigidbody.velocity = velocity;
    }

    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.CompareTag("Ground"))
        {
            m_GroundHeight = transform.position.y;
            m_Rigidbody.velocity = Vector3.zero;
            m_IsGrounded = true;
            UpdateAnimator();
        }
    }

    void LeaveGround()
    {
        m_GroundHeight = transform.position.y;
        m_IsGrounded = false;
    }

    /// <summary>
    /// h and v are the joystick axes: v flies along the camera's view (up or down with its pitch),
    /// h sideways. The character faces the camera's heading and leans into the motion.
    /// </summary>
    public void FlyManagement(float h, float v, bool isFlying)
    {
        if (!isFlying)
        {
            return;
        }

        Transform view = m_Cam != null ? m_Cam : transform;
        Vector3 move = v * view.forward + h * view.right;
        if (move.magnitude > 1f)
        {
            move.Normalize();
        }
        if (move != Vector3.zero)
        {
            m_IsGrounded = false;
        }
        transform.position += move * m_FlySpeed * Time.deltaTime;
        transform.rotation = Quaternion.Euler(v * m_FlyTilt, view.eulerAngles.y, -h * m_FlyTilt);

        m_ForwardAmount = v;
        m_TurnAmount = 0f;
        UpdateAnimator();
    }

    /// <summary>
    /// Flying turns gravity off and the jetpack effects on. Ending flight in the air lets the
    /// character fall back to the height it took off from (or the "Ground" it touches).
    /// </summary>
    public bool EnableFlyMode(bool status)
    {
        m_IsFlying = status;
        m_Rigidbody.useGravity = !status;
        m_Rigidbody.velocity = Vector3.zero;
        if (status && m_IsGrounded)
        {
            LeaveGround();
        }
        if (m_PlayerHandler)
        {
            m_PlayerHandler.JectpackEffects(status);
        }
        UpdateAnimator();
        return m_IsFlying;
    }

    void UpdateAnimator()
    {
        if (!m_Animator)
        {
            return;
        }
        m_Animator.SetFloat("Forward", m_ForwardAmount);
        m_Animator.SetFloat("Turn", m_TurnAmount);
        m_Animator.SetBool("Crouch", m_Crouching);
        m_Animator.SetBool("OnGround", m_IsGrounded);
    }
}
