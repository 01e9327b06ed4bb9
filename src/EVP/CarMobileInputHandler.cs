/*
 * Turns on-screen driving buttons into the steer, throttle, brake and handbrake values of the
 * VehicleController on the same object. Each physics step, FixedUpdate reads the button flags from
 * HUDMenuEventListner's statics. It then ramps the steer and pedal values, maps the pedals to
 * throttle and brake from the car's current speed, and writes all four values to the controller. A
 * reset requested by key in Update is carried out in the next FixedUpdate.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace EVP
{
    public class CarMobileInputHandler : MonoBehaviour
    {
        public VehicleController target;
        public bool continuousForwardAndReverse = true;
        public bool isControlable = true;
        public string steerAxis = "Horizontal";
        public string throttleAndBrakeAxis = "Vertical";
        public string handbrakeAxis = "Jump";
        public KeyCode resetVehicleKey = KeyCode.Return;
        public bool brake = true;
        public float minSpeed = 0.1f;
        public float minInput = 0.1f;
        private bool m_doReset;
        private float currentSteer;

        public float steerTurnSpeed = 0.05f;
        public bool steerRight;
        public bool steerLeft;
        public bool throttle;
        public float steerInput;
        public float forwardInput;
        public float reverseInput;
        public float handbrakeInput;

        public float throttleInput;
        public float brakeInput;

        float throttleDelay;
        public bool mycarbrakes;

        void Start()
        {
            // Replaces any target set in the Inspector. If the object has no VehicleController,
            // target becomes null and both update methods return at once.
            target = GetComponent<VehicleController>();
        }

        void Update()
        {
            if (target == null) return;

            if (Input.GetKeyDown(resetVehicleKey))
            {
                // Only a flag is set here: Update catches the one-frame key press, and FixedUpdate
                // performs the reset on the physics step.
                m_doReset = true;
            }
  
        }

        void FixedUpdate()
        {
            if (target == null) return;

            if (isControlable)
            {
                // While controllable, these four flags are reread from the HUD statics every step,
                // so they follow HUDMenuEventListner rather than anything the press_ methods set.
                throttle = HUDMenuEventListner.isAccel;
                brake = HUDMenuEventListner.isBrakePressed;
                steerRight = HUDMenuEventListner.isRight;
                steerLeft = HUDMenuEventListner.isLeft;
            }
            else
            {
                throttle = false;
                brake = false;
                steerRight = false;
                steerLeft = false;
                // Locks the handbrake on. Nothing in FixedUpdate clears it, so it stays at 1 until
                // release_Handbreak is called.
                handbrakeInput = 1;
            }

            // Steering
            if (steerLeft)
            {
                // Holding a direction moves steer by steerTurnSpeed per step, so with the default
                // 0.05 it takes 20 steps to go from 0 to full lock. Left wins if both are held.
                steerInput = Mathf.Clamp(steerInput - steerTurnSpeed, -1f, 1f);
            }
            else if (steerRight)
            {
                steerInput = Mathf.Clamp(steerInput + steerTurnSpeed, -1f, 1f);
            }
            else if (steerInput > 0)
            {
                // With no direction held, steer moves back toward zero by 0.1 per step, and the
                // clamp stops it at zero instead of crossing. From 1, that takes 10 steps.
                steerInput = Mathf.Clamp(steerInput - 0.1f, 0, 1f);
            }
            else if (steerInput < 0)
            {
                steerInput = Mathf.Clamp(steerInput + 0.1f, -1, 0);
            }

            // Car Throttle
            if (throttle)
            {
                // Throttle and brake grow by 0.02 per step, so full input takes 50 steps. Throttle
                // wins if both are held. Holding one drops the other's input to zero, and releasing
                // both drops forward, reverse and throttle to zero at once.
                forwardInput = Mathf.Clamp01(forwardInput + 0.02f);
                reverseInput = Mathf.Clamp01(0);
            }
            else if (brake)
            {
                reverseInput = Mathf.Clamp01(reverseInput + 0.02f);
                forwardInput = Mathf.Clamp01(0);
            }
            else
            {
                forwardInput = Mathf.Clamp01(0);
                reverseInput = Mathf.Clamp01(0);
                throttleInput= Mathf.Clamp01(0);
            }


            // Both thresholds are reassigned here every step, so Inspector values for minSpeed and
            // minInput have no effect in this mode.
            if (continuousForwardAndReverse)
            {
                // Forward and reverse processing
                minSpeed = 0.1f;
                minInput = 0.1f;

                // When moving forward faster than 0.1, the throttle ramp drives and the brake ramp
                // brakes.
                if (target.speed > minSpeed)
                {
                    throttleInput = forwardInput;
                    brakeInput = reverseInput;
                }
                else if (reverseInput > minInput)
                {
                    // At or below 0.1 forward speed, a brake value above 0.1 becomes negative
                    // throttle, so holding brake from rest backs the car up once the 0.02 ramp
                    // passes 0.1, after about six steps. If neither ramp exceeds 0.1, no branch
                    // assigns throttleInput or brakeInput, and they keep what earlier code left in
                    // them.
                    throttleInput = -reverseInput;
                    brakeInput = 0;
                }
                else if (forwardInput > minInput)
                {
                    if (target.speed < -minSpeed)
                    {
                        throttleInput = 0;
                        // While rolling backward faster than 0.1 with throttle held, the forward
                        // value is sent as brake until the car slows, and then it becomes
                        // throttle.
                        brakeInput = forwardInput;
                    }
                    else
                    {
                        throttleInput = forwardInput;
                        brakeInput = 0;
                    }
                }
            }
            else
            {
                // Reverse
                bool holdingReverse = Input.GetKey(KeyCode.LeftControl) ||
                                      Input.GetKey(KeyCode.RightControl);

                // Without continuous mode, reversing needs a Control key. While one is held, the
                // brake ramp becomes negative throttle; otherwise both ramps map straight through.
                if (!holdingReverse)
                {

                    throttleInput = forwardInput;
                    brakeInput = reverseInput;
                }
                else
                {
                    throttleInput = -reverseInput;
                    brakeInput = 0;
                }
            }
            target.steerInput = steerInput;
            target.throttleInput = throttleInput;
            target.brakeInput = brakeInput;



            // Sent as is, so the 1 set while not controllable persists into later steps.
            target.handbrakeInput = handbrakeInput;

            // Reset
            if (m_doReset)
            {
                // Cleared after use so that one key press resets the vehicle once.
                target.ResetVehicle();
                m_doReset = false;
            }
        }

        /// <summary>
        /// The press_ and release_ methods set fields that FixedUpdate reads. While controllable,
        /// FixedUpdate overwrites the steer and throttle flags each step, so then only the
        /// handbrake pair keeps its effect.
        /// </summary>
        public void press_steerLeft()
        {
            steerLeft = true;
        }
        public void press_steerRight()
        {
            steerRight = true;
        }
        public void release_steer()
        {
            steerRight = false;
            steerLeft = false;
        }

        public void press_throttle()
        {
            throttle = true;
        }
        public void release_throttle()
        {
            throttle = false;
        }
        public void press_Handbreak()
        {
            handbrakeInput = Mathf.Clamp01(1);
        }
        public void release_Handbreak()
        {
            handbrakeInput = Mathf.Clamp01(0);
        }


    }
}
