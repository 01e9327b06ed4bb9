// Stand-in for SWS's splineMove: moves its object along its path's waypoints at its speed, through a tween that can be paused.
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public PathManager pathContainer;
        public float speed = 5f;

        [System.NonSerialized]
        public Tweener tween;

        private Vector3[] points;
        private float length;
        private float resumeTime = -1f;

        // Starts from the first waypoint; the tween lasts the path's length divided by speed.
        public void StartMove()
        {
            List<GameObject> objects = pathContainer.GetPathPointsGameobjects(false);
            points = new Vector3[objects.Count];
            length = 0f;
            for (int i = 0; i < points.Length; i++)
            {
                points[i] = objects[i].transform.position;
                if (i > 0)
                    length += Vector3.Distance(points[i - 1], points[i]);
            }
            tween = new Tweener(length / speed, GoTo);
            tween.playing = true;
            tween.fullPosition = 0f;
        }

        // Stops moving; after `seconds` (when above 0) it moves on by itself.
        public void Pause(float seconds = 0f)
        {
            tween.playing = false;
            resumeTime = seconds > 0f ? Time.time + seconds : -1f;
        }

        public void Resume()
        {
            tween.playing = true;
            resumeTime = -1f;
        }

        void Update()
        {
            if (tween == null)
                return;
            if (resumeTime >= 0f && Time.time >= resumeTime)
                Resume();
            tween.Advance(Time.deltaTime);
        }

        // Places the object at the point of the path reached after `time` seconds of the tween.
        private void GoTo(float time)
        {
            if (points.Length == 0)
                return;
            float left = tween.duration > 0f ? time / tween.duration * length : 0f;
            for (int i = 1; i < points.Length; i++)
            {
                float segment = Vector3.Distance(points[i - 1], points[i]);
                if (left <= segment)
                {
                    transform.position = Vector3.Lerp(points[i - 1], points[i], segment > 0f ? left / segment : 1f);
                    return;
                }
                left -= segment;
            }
            transform.position = points[points.Length - 1];
        }
    }
}
