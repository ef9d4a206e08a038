using UnityEngine;

namespace Vectrosity 

{
	public struct Vector3Pair { // a pair of Vector3's used as the two endpoints of a line
		public Vector3 Point1, Point2;

		public Vector3Pair (Vector3 point1, Vector3 point2) {
			Point1 = point1;
			Point2 = point2;
		}
	}
}
