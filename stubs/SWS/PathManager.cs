// Stand-in for SWS's PathManager: a path made of waypoints (its children unless set), which can be turned around.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SWS
{
    public class PathManager : MonoBehaviour
    {
        public Transform[] waypoints = new Transform[0];

        // The objects are the same whether positions would be read local or not.
        public List<GameObject> GetPathPointsGameobjects(bool local)
        {
            FillFromChildren();
            List<GameObject> points = new List<GameObject>();
            foreach (Transform waypoint in waypoints)
                points.Add(waypoint.gameObject);
            return points;
        }

        public void InverseDirection()
        {
            FillFromChildren();
            Array.Reverse(waypoints);
        }

        private void FillFromChildren()
        {
            if (waypoints != null && waypoints.Length > 0)
                return;
            waypoints = new Transform[transform.childCount];
            for (int i = 0; i < waypoints.Length; i++)
                waypoints[i] = transform.GetChild(i);
        }
    }
}
