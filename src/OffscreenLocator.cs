/*
 * Drives one HUD off-screen indicator for the object this component sits on. Each frame it
 * projects the object into the viewport. If the object is in view and closer than 70 units, its
 * indicator is hidden. Otherwise it computes an edge position, an arrow angle and a size, and
 * sends them to the HUD slot chosen by enemyNum. Kill and OnDisable hide that slot. A camera far
 * clip of 5 or less hides all three slots, once.
 */
using UnityEngine;

public class OffscreenLocator : MonoBehaviour
{
    private Vector3 screenPos;
    private Vector2 onScreenPos;
    private Vector2 FinalPos;
    private Vector2 minFinal;
    private float max;
    private float min;
    public Camera camera;
    private Vector2 indRange;
    private float ang;
    /// <summary>
    /// Chooses which of the three HUD slots, 0, 1 or 2, this object drives; any other value updates
    /// no slot.
    /// </summary>
    public int enemyNum;
    public bool isAlive;
    private bool isDisabled;
    public HUDMenuEventListner hmel;
    private float camDist;
    public void Kill()
    {
        isAlive = false;
        if(enemyNum == 0)
        {
            hmel.NoOffscreen();
        } else if(enemyNum == 1)
        {
            hmel.NoOffscreen1();
        } else if(enemyNum == 2)
        {
            hmel.NoOffscreen2();
        }
    }
    // Use this for initialization
    void Start()
    {
        isDisabled = false;
        isAlive = true;
        if (!camera)
        {
            camera = Camera.main;
        }
    }

    void OnDisable()
    {
        if (enemyNum == 0)
        {
            hmel.NoOffscreen();
        }
        else if (enemyNum == 1)
        {
            hmel.NoOffscreen1();
        }
        else if (enemyNum == 2)
        {
            hmel.NoOffscreen2();
        }
    }
    // Update is called once per frame
    void Update()
    {
        // A far clip plane of 5 or less switches the indicators off instead. isDisabled makes that
        // branch run only the first time.
        if (isAlive && camera.farClipPlane > 5){
            camDist = Vector3.Distance(transform.position, camera.transform.position);
            screenPos = camera.WorldToViewportPoint(transform.position);
            if (screenPos.z <= 0)
            {
                // Points behind the camera come back mirrored about the centre, so x and y are
                // flipped about 0.5 to keep the arrow on the correct side.
                screenPos = new Vector3(1 - screenPos.x, 1 - screenPos.y, screenPos.z);
            }
            if (screenPos.z > 0 && screenPos.x >= 0 && screenPos.x <= 1 && screenPos.y >= 0 && screenPos.y <= 1 && camDist < 70)
            {
                if (enemyNum == 0)
                {
                    hmel.NoOffscreen();
                }
                else if (enemyNum == 1)
                {
                    hmel.NoOffscreen1();
                }
                else if (enemyNum == 2)
                {
                    hmel.NoOffscreen2();
                }
                return;
            }
            
            // Moves the viewport point to the range -1..1 around the screen centre, then divides
            // by the larger absolute coordinate to push it onto the edge of the square. Example:
            // viewport (1.5, 0.75) becomes (2, 0.5); max is 2, so the point becomes (0.5, 0.125) +
            // 0.5 = (1, 0.625), on the right edge.
            onScreenPos = new Vector2(screenPos.x - 0.5f, screenPos.y - 0.5f) * 2;
            max = Mathf.Max(Mathf.Abs(onScreenPos.x), Mathf.Abs(onScreenPos.y));
            min = Mathf.Min(Mathf.Abs(onScreenPos.x), Mathf.Abs(onScreenPos.y));
            minFinal = (onScreenPos / (min * 2)) + new Vector2(0.5f, 0.5f);
            onScreenPos = (onScreenPos / (max * 2)) + new Vector2(0.5f, 0.5f);
            // Converts the edge point to HUD units in a 560 by 280 box centred on zero. For the
            // example, (0.5 × 560, 0.125 × 280) = (280, 35).
            FinalPos = new Vector2((onScreenPos.x - 0.5f) * (280f * 2f), (onScreenPos.y - 0.5f) * (140f * 2f));
            Vector2 arrowVector = new Vector2(0, 1);
            // Vector2.Angle only returns 0 to 180. The cross product's z equals FinalPos.x, so
            // targets to the right of straight up get 360 minus the angle, which gives a full 0 to
            // 360 rotation.
            Vector3 cross = Vector3.Cross(FinalPos, arrowVector);
            ang = Vector2.Angle(FinalPos, arrowVector);
            if (cross.z > 0)
                ang = 360 - ang;
            // Size from distance: divide by 450, cap at 0.75, subtract from 1, cap at 0.6.
            // Example: at 90 units, 0.2 becomes 0.8, which is capped to 0.6; at 450 units or more,
            // the value is capped to 0.75 and becomes 0.25. The size therefore stays between 0.25
            // and 0.6, and every distance under 180 gives 0.6.
            camDist = camDist / 450;
            if (camDist > 0.75f)
            {
                camDist = 0.75f;
            }
            camDist = 1 - camDist;
            if (camDist > 0.6f)
            {
                camDist = 0.6f;
            }
            if (enemyNum == 0)
            {
                hmel.setOffscreen(FinalPos, ang, camDist);
            }
            else if (enemyNum == 1)
            {
                hmel.setOffscreen1(FinalPos, ang, camDist);
            }
            else if (enemyNum == 2)
            {
                hmel.setOffscreen2(FinalPos, ang, camDist);
            }
        } else if (!isDisabled && camera.farClipPlane <= 5)
        {
            isDisabled = true;
            hmel.NoOffscreen();
            hmel.NoOffscreen1();
            hmel.NoOffscreen2();
        }
       
    }
}
