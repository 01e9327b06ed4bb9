/*
 * Turns a showroom object and tilts a camera from mouse or touch drags inside the middle of the
 * screen. A press records its start point, and each held frame measures the drag from it. The drag
 * is sorted into one of eight directions: sideways drags spin the object, and vertical ones pitch
 * the camera. After release, the last sideways spin coasts and slows to a stop.
 */
using UnityEngine;

public class VehicleSwipeController : MonoBehaviour
{


		public Transform ObjectToMove;
		public Transform maincamera;
  

		private Vector2 _firstPressPos;

		private Vector2 _secondPressPos;

		private Vector2 _currentSwipe;

    	Vector2 SwipeDirection;

		public float MinSwipeLength = 5;

		/// <summary>
		/// The diagonals are not unit length (magnitude about 1.41), so their dot products reach up
		/// to 1.41.
		/// </summary>
		private class GetCardinalDirections
		{

				public static readonly Vector2 None = new Vector2 (0, 0);
				public static readonly Vector2 Up = new Vector2 (0, 1);
				public static readonly Vector2 Down = new Vector2 (0, -1);
				public static readonly Vector2 Right = new Vector2 (1, 0);
				public static readonly Vector2 Left = new Vector2 (-1, 0);
		        public static readonly Vector2 UpRight = new Vector2 (1, 1);
				public static readonly Vector2 UpLeft = new Vector2 (-1, 1);
				public static readonly Vector2 DownRight = new Vector2 (1, -1);
				public static readonly Vector2 DownLeft = new Vector2 (-1, -1);
		}

		/// <summary>
		/// Camera pitch changes by turnSpeed / turnSpeedDivider = 0.5 degrees per second. Pitch
		/// limits are in degrees of the camera's x Euler angle.
		/// </summary>
		float turnSpeed = 1.0f;
		float turnSpeedDivider = 2f;
		float camMaxHeight = 6.4f;
		float camMinHeight = 0.5f;
		float rotationTime;
		/// <summary>
		/// The last direction chosen; after release, isLeft and verticalMov decide which way the
		/// spin coasts.
		/// </summary>
		bool isLeft;
		bool isUp;
		bool verticalMov;

		void Update ()
		{

		    DetectSwipe ();
		}

		public void DetectSwipe ()
		{
		    // The active area is 15% to 85% of the width and 2% to 90% of the height.
		    if (Input.mousePosition.x >= Screen.width * 0.15f)
		    {
		        if (Input.mousePosition.x <= Screen.width * 0.85f)
		        {
		            if (Input.mousePosition.y >= Screen.height * 0.02f)
		            {
		                if (Input.mousePosition.y <= Screen.height * 0.9f)
		                {
		                    if (Input.GetMouseButtonDown(0))
		                    {
		                        _firstPressPos = new Vector2(Input.mousePosition.x,
		                            Input.mousePosition.y);

		                    }
		                    // Each held frame, the swipe vector is measured from the first press
		                    // point, not from the previous frame.
		                    if (Input.GetMouseButton(0))
		                    {
                        	    
		                        _secondPressPos = new Vector2(Input.mousePosition.x,
		                            Input.mousePosition.y);

		                        _currentSwipe = new Vector2(_secondPressPos.x - _firstPressPos.x,
		                            _secondPressPos.y - _firstPressPos.y);


		                        // Drags shorter than 5 pixels do nothing and return early, which
		                        // also keeps the first press point.
		                        if (_currentSwipe.magnitude < MinSwipeLength)
		                        {
		                            SwipeDirection = GetCardinalDirections.None;
		                            return;
		                        }
		                       
		                        // The drag length in pixels becomes the spin speed and the
		                        // coasting budget. A 200-pixel drag gives rotationTime 200.
		                        rotationTime = _currentSwipe.magnitude;
		                        _currentSwipe.Normalize();



		                        // The checks run in order and take the first match. For a unit
		                        // vector, dot > 0.906 with Up, Down, Left or Right means within
		                        // about 25 degrees. A 45-degree up-left drag, (-0.707, 0.707),
		                        // fails Up and Left at 0.707 but gives 1.414 against UpLeft.
		                        if (Vector2.Dot(_currentSwipe,GetCardinalDirections.Up) > 0.906f)
		                        {
		                            isUp = true;
		                            verticalMov = true;
		                            // Pitch can grow only from about -0.5 to 6.4 degrees. The
		                            // 355–361 range covers small negative pitches, which Euler
		                            // angles report near 360.
		                            if (maincamera.eulerAngles.x >= camMinHeight - 1f && maincamera.eulerAngles.x <= camMaxHeight)
		                            {
		                                maincamera.Rotate(Vector3.right, (turnSpeed/turnSpeedDivider)*Time.deltaTime);
		                            }
		                            else if (maincamera.eulerAngles.x > 355f && maincamera.eulerAngles.x < 361f)
		                            {
		                                maincamera.Rotate(Vector3.right, (turnSpeed / turnSpeedDivider) * Time.deltaTime);
		                            }
		                            return;
		                        }
		                        else if (Vector2.Dot(_currentSwipe, GetCardinalDirections.Down) > 0.906f)
		                        {
		                            isUp = false;
		                            verticalMov = true;
		                            // Pitch can fall only while it is between 0.5 and 11.4
		                            // degrees.
		                            if (maincamera.eulerAngles.x >= camMinHeight)
		                            {
		                                if (maincamera.eulerAngles.x <= camMaxHeight + 5f)
		                                {                                 
		                                    maincamera.Rotate(Vector3.left, (turnSpeed / turnSpeedDivider) * Time.deltaTime);
		                                }
		                            }
		                            return;
		                        }
		                        else if (Vector2.Dot(_currentSwipe, GetCardinalDirections.Left) > 0.906f)
		                        {
		                            isLeft = true;
		                            verticalMov = false;
		                            // The spin speed is clamped to 10–90 degrees per second plus
		                            // 0.25; a 200-pixel drag spins at 90.25 degrees per second.
		                            ObjectToMove.Rotate(Vector3.up, ((turnSpeed / (turnSpeedDivider * 2f)) + Mathf.Clamp(rotationTime,10f,90f)) * Time.deltaTime);
		                            return;
		                        }
		                        else if (Vector2.Dot(_currentSwipe, GetCardinalDirections.UpLeft) > 0.906f)
		                        {
		                            // Diagonal spins use the unclamped drag length, so a 200-pixel
		                            // drag spins at about 200 degrees per second. This branch also
		                            // pitches the camera up like the Up branch.
		                            isLeft = true;
		                            isUp = true;
		                            verticalMov = false;
		                            ObjectToMove.Rotate(Vector3.up, ((turnSpeed / (turnSpeedDivider * 5f)) + rotationTime) * Time.deltaTime);
		                            if (maincamera.eulerAngles.x >= camMinHeight - 1f && maincamera.eulerAngles.x <= camMaxHeight)
		                            {
		                                maincamera.Rotate(Vector3.right, (turnSpeed / turnSpeedDivider) * Time.deltaTime);
		                            }
		                            else if (maincamera.eulerAngles.x > 355f && maincamera.eulerAngles.x < 361f)
		                            {
		                                maincamera.Rotate(Vector3.right, (turnSpeed / turnSpeedDivider) * Time.deltaTime);
		                            }
		                            return;
		                        }
		                        else if (Vector2.Dot(_currentSwipe, GetCardinalDirections.DownLeft) > 0.906f)
		                        {

		                            isLeft = true;
		                            isUp = false;
		                            verticalMov = false;
		                            ObjectToMove.Rotate(Vector3.up, ((turnSpeed / (turnSpeedDivider * 2f)) + rotationTime) * Time.deltaTime);
		                            if (maincamera.eulerAngles.x >= camMinHeight)
		                            {
		                                if (maincamera.eulerAngles.x <= camMaxHeight + 5f)
		                                {
		                                    maincamera.Rotate(Vector3.left, (turnSpeed / turnSpeedDivider) * Time.deltaTime);
		                                }
		                            }
		                            return;
		                        }
		                        else if (Vector2.Dot(_currentSwipe, GetCardinalDirections.Right) > 0.906f)
		                        {
		                            isLeft = false;
		                            verticalMov = false;
		                            // A rightward spin adds 0.1 instead of 0.25 to the clamped
		                            // speed.
		                            ObjectToMove.Rotate(Vector3.down, ((turnSpeed / (turnSpeedDivider * 5f)) + Mathf.Clamp(rotationTime, 10f, 90f)) * Time.deltaTime);
		                            return;
		                        }
		                        else if (Vector2.Dot(_currentSwipe, GetCardinalDirections.UpRight) > 0.906f)
		                        {
		                            isLeft = false;
		                            isUp = true;
		                            verticalMov = false;
		                            // Each return while held skips the code below, so the press
		                            // point stays fixed and coasting waits until release.
		                            ObjectToMove.Rotate(Vector3.down, ((turnSpeed / (turnSpeedDivider * 2f)) + rotationTime) * Time.deltaTime);
		                            if (maincamera.eulerAngles.x >= camMinHeight - 1f && maincamera.eulerAngles.x <= camMaxHeight)
		                            {
		                                maincamera.Rotate(Vector3.right, (turnSpeed / turnSpeedDivider) * Time.deltaTime);
		                            }
		                            else if (maincamera.eulerAngles.x > 355f && maincamera.eulerAngles.x < 361f)
		                            {
		                                maincamera.Rotate(Vector3.right, (turnSpeed / turnSpeedDivider) * Time.deltaTime);
		                            }
		                            return;
		                        }
		                        else if (Vector2.Dot(_currentSwipe, GetCardinalDirections.DownRight) > 0.906f)
		                        {
		                            isLeft = false;
		                            isUp = false;
		                            verticalMov = false;
		                            ObjectToMove.Rotate(Vector3.down, ((turnSpeed / (turnSpeedDivider * 2f)) + rotationTime) * Time.deltaTime);
		                            if (maincamera.eulerAngles.x >= camMinHeight)
		                            {
		                                if (maincamera.eulerAngles.x <= camMaxHeight + 5f)
		                                {
		                                    maincamera.Rotate(Vector3.left, (turnSpeed / turnSpeedDivider) * Time.deltaTime);
		                                }
		                            }
		                            return;
		                        }
		                    }
		                }
		            }  
		        }
		    }

			// Outside the area, or with the button up, the press point follows the pointer, so a
			// press that drags in from outside is measured from where it came in.
			_firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

			// Coasting lasts while the budget is at least 0, losing 1.4 a frame, so 200 lasts
			// about 143 frames. The clamp keeps the speed at 10 or more until the spin stops.
			if (rotationTime >= 0){
						rotationTime -= 1.4f;
						// Only a sideways or diagonal last move coasts; an Up or Down drag leaves
						// verticalMov true and stops at once.
						if ((isLeft && !verticalMov)) {						
								ObjectToMove.Rotate(Vector3.up, ((turnSpeed / turnSpeedDivider) + Mathf.Clamp (rotationTime, 10f, 90f)) * Time.deltaTime);
						} else if (!verticalMov) {
								ObjectToMove.Rotate(Vector3.down, ((turnSpeed / turnSpeedDivider) + Mathf.Clamp (rotationTime, 10f, 90f)) * Time.deltaTime);
						}
		    }

		}


}
