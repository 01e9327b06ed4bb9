/*
 * Runs the player's entry into and exit from one car, from a child object whose parent holds the
 * vehicle components. Contact with the player claims a static VehiclesHandler slot and shows the
 * drive button. RunTowardCar walks the player to the door point, and ReachedCarDoor animates,
 * opens the left door, ejects any traffic driver and hands control over through GetInCarHandling
 * and EnableEddy. Exit runs StopnOut, a low-speed wait in FixedUpdate, StepOutCar and
 * ReachedOutOfCar. FixedUpdate also slides the player and turns the doors, each driven by a bool
 * flag.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
namespace EVP
{

    public class EnterCar : MonoBehaviour
    {
        public GameObject arrow;
        [Header("GameObject")]
        public GameObject parentObject;
        public GameObject player;
        [Header("Transform")]
        Transform inOutPostion;
        /// <summary>
        /// Set in Start from the second child: where an ejected traffic driver is spawned.
        /// </summary>
        Transform trafficDriverOutPosition;
        public Transform leftDoor;
        public Transform rightDoor;
        public Transform driverPos;
        [Header("Scripts")]
        private VehicleController m_VehicleController;
        private VehicleAudio m_VehicleAudio;
        private RigidbodyPause m_RigidbodyPause;
        private VehicleTireEffects m_VehicleTireEffects;
        private CarMobileInputHandler m_CarMobileInputHandler;
        private VehicleStandardInput m_CarStandardInputHandler;
        private TSSimpleCar m_TSimpleCar;
        private TSNavigation m_TSNavigation;
        private TSTrafficAI m_TSTrafficAI;
        [Header("Floats")]
        public float leftDoor_OpenAngle = 55;
        public float leftDoor_CloseAngle = 0;
        /// <summary>
        /// Right door targets are compared against the whole-degree local yaw read from 0 to 360,
        /// so 305 is 55 degrees the opposite way from closed.
        /// </summary>
        public float rightDoor_OpenAngle = 305;
        public float rightDoor_CloseAngle = 0;
        [Header("Bools")]
        public bool isTrafficVehicle;
        public bool isPlayerInTrigger;
        public bool inCar;
        public bool moveToSitPosition;
        public bool moveToStandPosition;
        /// <summary>
        /// Set by StopnOut. FixedUpdate steps the player out once the car is slow enough, then
        /// clears it.
        /// </summary>
        public bool ifStopthenOut;
        /// <summary>
        /// True from entry until HandleDelayStuff clears it 1.5 seconds later; while true,
        /// FixedUpdate keeps the drive button hidden.
        /// </summary>
        public bool isEnterDelay;
        /// <summary>
        /// When true, FixedUpdate hides the drive button while in the car.
        /// </summary>
        public bool isInOutPositionTrigger;
        bool openLeftDoor;
        bool openRightDoor;
        bool closeLeftDoor;
        bool closeRightDoor;
        public GameObject followCar;
        GameObject MM1;
        GameObject MM2;
        /// <summary>
        /// Needs a parent holding the vehicle components and at least two children. GetComponent
        /// leaves a field null for any component the parent lacks.
        /// </summary>
        void Start()
        {
            MM1 = SingeltonBase<GameManager>.Instance.gameplayScript.map1;
            MM1 = SingeltonBase<GameManager>.Instance.gameplayScript.map2;
            parentObject = transform.parent.gameObject;
            inOutPostion = transform.GetChild(0).transform;
            trafficDriverOutPosition = transform.GetChild(1).transform;
            player = SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.player;
            m_VehicleController = parentObject.GetComponent<VehicleController>();
            m_VehicleAudio = parentObject.GetComponent<VehicleAudio>();
            m_RigidbodyPause = parentObject.GetComponent<RigidbodyPause>();
            m_VehicleTireEffects = parentObject.GetComponent<VehicleTireEffects>();
            m_CarMobileInputHandler = parentObject.GetComponent<CarMobileInputHandler>();
            m_CarStandardInputHandler = parentObject.GetComponent<VehicleStandardInput>();
            m_TSimpleCar = parentObject.GetComponent<TSSimpleCar>();
            m_TSNavigation = parentObject.GetComponent<TSNavigation>();
            m_TSTrafficAI = parentObject.GetComponent<TSTrafficAI>();
        }
        private void FixedUpdate()
        {
            if (ifStopthenOut)
            {
                Debug.LogError(123);
                // The int cast applies to speed before the multiply, so the test passes only when
                // speed truncates to 0, that is between -1 and 1. At 0.9 it reads 0 and the player
                // steps out; at 1.2 it reads 2.6 and the wait goes on.
                if ((int)m_VehicleController.speed * 2.6f < 1f)
                {
                    StepOutCar();
                    ifStopthenOut = false;
                }
            }
            else if (inCar)
            {
                // The same truncation applies here: the drive button shows only while speed is
                // between -1 and 1, the entry delay is over and isInOutPositionTrigger is false.
                if ((int)m_VehicleController.speed * 2.6f < 2f && !isEnterDelay && !isInOutPositionTrigger)
                {
                    SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.Enable_DriveBtn();
                }
                else
                {
                    SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.Disable_DriveBtn();
                }
            }
            if (moveToSitPosition)
            {
                // Moves at 1 unit per second with the rotation snapped to the seat. MoveTowards
                // lands exactly on the target once within one step, so the equality check ends the
                // slide.
                player.transform.position = Vector3.MoveTowards(player.transform.position, driverPos.position, 1f * Time.deltaTime);
                player.transform.rotation = driverPos.rotation;
                if (player.transform.position == driverPos.position)
                {
                    moveToSitPosition = false;
                }
            }
            if (moveToStandPosition)
            {
                // Same slide toward the stand point, without touching rotation.
                player.transform.position = Vector3.MoveTowards(player.transform.position, inOutPostion.position, 1f * Time.deltaTime);
                if (player.transform.position == inOutPostion.position)
                {
                    moveToStandPosition = false;
                }
            }
            if (openLeftDoor)
            {
                // The left door swings 5 degrees per step until its whole-degree yaw reaches or
                // passes the open angle. From 0 to 55 that is 11 steps. The yaw is read as -180 to
                // 180, so a closed door left a hair below zero reads 0, not 359.
                if ((int)Mathf.DeltaAngle(0f, leftDoor.transform.localEulerAngles.y) != leftDoor_OpenAngle && (int)Mathf.DeltaAngle(0f, leftDoor.transform.localEulerAngles.y) < leftDoor_OpenAngle)
                {
                    leftDoor.transform.Rotate(Vector3.up * 5);
                }
                else
                {
                    openLeftDoor = false;
                }
            }
            if (openRightDoor)
            {
                // The right door turns 1 degree per step. From 0 the yaw reads 359, 358 and so on,
                // reaching 305 after 55 steps, and only an exact match ends it.
                if ((int)rightDoor.transform.localEulerAngles.y != rightDoor_OpenAngle)
                {
                    rightDoor.transform.Rotate(-Vector3.up);
                }
                else
                {
                    openRightDoor = false;
                }
            }
            if (closeLeftDoor)
            {
                // Closing mirrors opening: 5 degrees per step until the yaw, read the same way, is
                // at or below the close angle.
                if ((int)Mathf.DeltaAngle(0f, leftDoor.transform.localEulerAngles.y) != leftDoor_CloseAngle && (int)Mathf.DeltaAngle(0f, leftDoor.transform.localEulerAngles.y) > leftDoor_CloseAngle)
                {
                    leftDoor.transform.Rotate(-Vector3.up * 5);
                }
                else
                {
                    closeLeftDoor = false;
                }
            }
            if (closeRightDoor)
            {
                // Closing turns back 1 degree per step until the truncated yaw is exactly 0.
                if ((int)rightDoor.transform.localEulerAngles.y != rightDoor_CloseAngle)
                {
                    rightDoor.transform.Rotate(Vector3.up);
                }
                else
                {
                    closeRightDoor = false;
                }
            }
        }
        private void OnTriggerEnter(Collider col)
        {
            if (col.CompareTag("Player"))
            {
                isPlayerInTrigger = true;
                // Only the first car touched claims the shared slot. A second overlapping car
                // leaves the slot unchanged but still shows the drive button.
                if (VehiclesHandler.inTriggerPlayer_VehicleScript == null)
                {
                    VehiclesHandler.inTriggerPlayer_VehicleScript = this;
                }
                SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.Enable_DriveBtn();
            }
            // While this is the car being driven, a light pole it overlaps becomes non-kinematic
            // so physics can knock it over.
            if (col.CompareTag("LightPole") && SingeltonBase<GameManager>.Instance.gameplayScript.vehiclesHandler.inCar_VehicleScript == this)
            {
                col.GetComponent<Rigidbody>().isKinematic = false;
            }
        }
        private void OnTriggerExit(Collider col)
        {
            if (col.CompareTag("Player"))
            {
                SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.Disable_DriveBtn();
                isPlayerInTrigger = false;
                // Clears the static slot without checking which car holds it.
                VehiclesHandler.inTriggerPlayer_VehicleScript = null;
            }
            // A pole that was not hit goes back to kinematic; one flagged gotHit stays under
            // physics.
            if (col.CompareTag("LightPole") && !col.GetComponent<LightPolesCollisionHandler>().gotHit)
            {
                col.GetComponent<Rigidbody>().isKinematic = true;
            }
        }
        public void RunTowardCar()
        {
            // Turns off the player's own input and hands movement to AICharacterControl, aimed at
            // the door point.
            PlayerHandler t_playerHandler = player.GetComponent<PlayerHandler>();
            t_playerHandler.PlayerInputControls_Status(false);
            player.GetComponent<AICharacterControl>().SetTarget(inOutPostion);
        }
        public void ReachedCarDoor()
        {
            // The maps are turned on only when both references exist.
            if (SingeltonBase<GameManager>.Instance.gameplayScript.map1 && SingeltonBase<GameManager>.Instance.gameplayScript.map2)
            {
                SingeltonBase<GameManager>.Instance.gameplayScript.map1.SetActive(true);
                SingeltonBase<GameManager>.Instance.gameplayScript.map2.SetActive(true);
            }
            if (UserPrefs.currentLevel == 2) { SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.setObjectivesText("Use accelerator & arrow keys to navigate and reach map objective"); }
            player.transform.rotation = driverPos.rotation;
            player.GetComponent<Animator>().SetTrigger("Get In Car");
            // Opens the left door only.
            OpenCarDoors(true, false);
            // Check if this car was a driving traffic car, then throw this driver out
            if (parentObject.GetComponent<TSSimpleCar>().enabled)
            {
                // This check reads TSSimpleCar before EnableEddy disables it, so the driver is
                // ejected before the car is converted.
                ThrowDriverOutHandling();
            }
            MoveInsideCar();
        }
        public void MoveInsideCar()
        {
            moveToSitPosition = true;
            GetInCarHandling();
        }
        public void GetInCarHandling()
        {
            // Control is handed over only while the player is still inside this car's trigger and
            // some car holds the shared slot. Otherwise the seat slide started in MoveInsideCar
            // still runs, but nothing else changes.
            if (VehiclesHandler.inTriggerPlayer_VehicleScript && isPlayerInTrigger)
            {
                if (arrow)
                    arrow.SetActive(true);
                SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.playerCameraScript.enabled = false;
                SingeltonBase<GameManager>.Instance.gameplayScript.vehiclesHandler.m_VehicleCameraController.target = parentObject.transform;
                SingeltonBase<GameManager>.Instance.gameplayScript.vehiclesHandler.m_VehicleCameraController.enabled = true;
                SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.Components_Status(false);
                // Parenting the player to this object makes them ride along with the car.
                SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.player.transform.parent = gameObject.transform;
                EnableEddy();
                SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.Enable_VehicleControls();
                SingeltonBase<GameManager>.Instance.gameplayScript.vehiclesHandler.playerVehicle = parentObject;
                SingeltonBase<GameManager>.Instance.gameplayScript.vehiclesHandler.playerVehicle = transform.parent.gameObject;
                SingeltonBase<GameManager>.Instance.gameplayScript.vehiclesHandler.inCar_VehicleScript = this;
                SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.DisableTargetIcon();
                inCar = true;
                SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.playerInCar = true;
                // HandleDelayStuff later clears this flag, shows the respawn button and hides the
                // player mesh.
                isEnterDelay = true;
                StartCoroutine(HandleDelayStuff());
                // For tutorial state
                if (UserPrefs.currentLevel == 3) { SingeltonBase<GameManager>.Instance.gameplayScript.tutorialManger.NextTutorial(TutorialManager.TutorialState.Driving); }
            }
        }
        IEnumerator HandleDelayStuff()
        {
            yield return new WaitForSeconds(1.5f);
            isEnterDelay = false;
            SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.respawnBtn.SetActive(true);
            SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.HandlePlayerMesh(false);
        }

        /// <summary>
        /// Sets the animator's isTrafficCar flag from whether the parent's TSSimpleCar is enabled.
        /// </summary>
        public void TrafficCar_Status()
        {
            if (parentObject.GetComponent<TSSimpleCar>().enabled)
            {
                player.GetComponent<Animator>().SetBool("isTrafficCar", true);
            }
            else
            {
                player.GetComponent<Animator>().SetBool("isTrafficCar", false);
            }
        }
        public void ThrowDriverOutHandling()
        {

            // Spawns a random driver at the second child's pose, plays a shout and destroys the
            // spawned object after 3 seconds.
            GameObject t_driver = Instantiate(SingeltonBase<GameManager>.Instance.gameplayScript.vehiclesHandler.GetRandomDriver(), trafficDriverOutPosition.position, trafficDriverOutPosition.rotation);
            SingeltonBase<SoundManager>.Instance.ManShouting();
            Destroy(t_driver, 3);



        }
        public void StepOutCar()
        {
            // Shows the player mesh, unparents the player, plays the exit animation and opens the
            // left door. FixedUpdate then slides the player to the stand point, and control
            // returns only when ReachedOutOfCar runs.
            SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.HandlePlayerMesh(true);

            SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.player.transform.parent = null;
            player.GetComponent<Animator>().SetTrigger("Get Out Car");
            OpenCarDoors(true, false);
            moveToStandPosition = true;
            SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.respawnBtn.SetActive(false);
        }
        public void ReachedOutOfCar()
        {
            GetOutCarHandling();
            // GetOutCarHandling has already placed the player at the stand point, so the slide
            // flag is cleared to stop any further sliding.
            moveToStandPosition = false;
        }
        public void GetOutCarHandling()
        {
            // Guarded by inCar so that a second call does nothing.
            if (inCar)
            {


                if (arrow)
                    arrow.SetActive(false);
                SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.playerCameraScript.enabled = true;
                SingeltonBase<GameManager>.Instance.gameplayScript.vehiclesHandler.m_VehicleCameraController.target = null;
                SingeltonBase<GameManager>.Instance.gameplayScript.vehiclesHandler.m_VehicleCameraController.enabled = false;
                DisableEddy();
                SingeltonBase<GameManager>.Instance.gameplayScript.vehiclesHandler.playerVehicle = null;
                SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.Components_Status(true);
                SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.player.transform.position = inOutPostion.position;
                // Keeps the stand point's yaw and roll but sets pitch to zero.
                SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.player.transform.rotation = Quaternion.Euler(0f, inOutPostion.eulerAngles.y, inOutPostion.eulerAngles.z);
                // Enable_PlayerControls is a coroutine, so it is started here rather than called.
                StartCoroutine(SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.Enable_PlayerControls());
                SingeltonBase<GameManager>.Instance.gameplayScript.vehiclesHandler.playerVehicle = null;
                SingeltonBase<GameManager>.Instance.gameplayScript.vehiclesHandler.inCar_VehicleScript = null;
                inCar = false;
                SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.playerInCar = false;
                SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.crossHairs.SetActive(true);
                player.GetComponent<PlayerHandler>().PlayerInputControls_Status(true);
            }
        }
        /// <summary>
        /// Only sets flags and plays the sound; FixedUpdate does the turning over the following
        /// steps.
        /// </summary>
        private void OpenCarDoors(bool left, bool right)
        {
            if (left)
                openLeftDoor = true;
            if (right)
                openRightDoor = true;
            SingeltonBase<SoundManager>.Instance.OpenDoorSound();
        }
        public void CloseCarDoors(bool left, bool right)
        {
            if (left)
                closeLeftDoor = true;
            if (right)
                closeRightDoor = true;
            SingeltonBase<SoundManager>.Instance.CloseDoorSound();
        }

        /// <summary>
        /// Passing out without stop does nothing. Stopping clears isControlable, so the input
        /// handler zeroes the pedals and locks the handbrake; with out, the player leaves once the
        /// speed drops.
        /// </summary>
        public void StopnOut(bool _stop, bool _out)
        {
            if (_stop)
            {
                m_CarMobileInputHandler.isControlable = false;
                if (_out)
                {
                    ifStopthenOut = true;
                }
            }
        }
        public void EnableEddy()
        {
            // The follow car's AI and the distance panel are turned on only in level 4.
            if (followCar != null&& UserPrefs.currentLevel == 4)
            {
                followCar.GetComponent<SmartAICar2_3>().enabled = true;

                SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.enableDistancePanel();
            }
            m_VehicleController.enabled = true;
            m_VehicleAudio.enabled = true;
            m_RigidbodyPause.enabled = true;
            // The rigidbody is paused on entry and released by WaitnEnable after 0.01 seconds.
            m_RigidbodyPause.pause = true;
            m_VehicleTireEffects.enabled = true;
            m_CarMobileInputHandler.enabled = true;
            m_CarMobileInputHandler.isControlable = true;
            // Check if this car was a driving traffic car, then make it a normal car
            if (isTrafficVehicle) 
            {
                m_TSimpleCar.enabled = false;
                m_TSNavigation.enabled = false;
                m_TSTrafficAI.enabled = false;
            }
            StartCoroutine(WaitnEnable());
        }

        /// <summary>
        /// Exiting turns off only the audio and the mobile input handler; VehicleController and the
        /// other components stay enabled.
        /// </summary>
        public void DisableEddy()
        {
            m_VehicleAudio.enabled = false;
            m_CarMobileInputHandler.enabled = false;
        }
        IEnumerator WaitnEnable()
        {
            yield return new WaitForSeconds(0.01f);
            m_RigidbodyPause.pause = false;
        }
        void OnDisable()
        {
            // Hides the drive button only when gameplayScript and hudListner still exist.
            if (SingeltonBase<GameManager>.Instance.gameplayScript && SingeltonBase<GameManager>.Instance.gameplayScript.hudListner)
            {
                SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.Disable_DriveBtn();
            }
        }

    }
}
