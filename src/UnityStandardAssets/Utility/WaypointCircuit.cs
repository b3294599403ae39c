using UnityEngine;


namespace UnityStandardAssets.Utility
{
    public partial class WaypointCircuit : MonoBehaviour
    {
        // A simple struct for keeping track of position / direction on the spline:
        public partial struct RoutePoint
        {
            public Vector3 position;
            public Vector3 direction;

            /// <summary>
            /// Direction is stored as passed; nothing here normalises it.
            /// </summary>
            public RoutePoint(Vector3 position, Vector3 direction)
            {
                this.position = position;
                this.direction = direction;
            }
        }
    }
}
