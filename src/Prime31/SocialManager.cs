/*
 * Provides the social login and tweet event handlers and the Twitter entry points. Every method is
 * empty except TwitterIsLogedIn, which always returns false. Callers therefore get no side effects
 * and always see a logged-out state.
 */
using UnityEngine;
using TSMC;

namespace Prime31
{
    public class SocialManager : MonoBehaviour
    {

        bool isLoginRequestSent;
        bool isTwitterLogInRequestSent;
        bool isTweetPopUpShown;
        // Use this for initialization
        void Start()
        {
			
		}
		
		// Update is called once per frame
		void Update()
        {
			
		}

        void OnEnable()
        {
        }
        void OnDisable()
        {
        }



        void loginSucceeded(string username)
        {
		}

        void twitterInitializedEvent()
        {
        }

        void loginFailed(string error)
        {
        }

        void requestDidFailEvent(string error)
        {
        }

        void requestDidFinishEvent(object result)
        {
        }

        void tweetSheetCompletedEvent(bool didSucceed)
        {
        }

        public void TwitterInit()
        {
        }
        public void TwitterLogin()
        {
        }

        /// <summary>
        /// Returns false unconditionally, so any caller branching on login takes the not-logged-in
        /// path.
        /// </summary>
        public bool TwitterIsLogedIn()
        {
            return false;
        }

        public void TwitterPostStatus(string status)
        {
        }
    }
}
