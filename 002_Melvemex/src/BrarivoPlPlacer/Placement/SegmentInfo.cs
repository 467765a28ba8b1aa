/*
 * Describes one straight segment: its start and end points, Z direction, angle, index and length.
 * It adds these to ElementInfoBase through Get/Set pairs. Length is set on its own and is never
 * recomputed from the two points, so callers must keep it consistent.
 */
using System.Windows.Media.Media3D;

namespace BrarivoPlPlacer.Placement
{
	public class SegmentInfo : ElementInfoBase
	{
		private double angle;
		private Vector3D euclidZDirection;
		private Point3D startPoint;
		private Point3D endPoint;
		private int index;
		private double length;

		public double GetAngle()
		{
			return angle;
		}

		public void SetAngle(double value)
		{
			angle = value;
		}

		public Vector3D GetEuclidZDirection()
		{
			return euclidZDirection;
		}

		public void SetEuclidZDirection(Vector3D value)
		{
			euclidZDirection = value;
		}

		public Point3D GetStartPoint()
		{
			return startPoint;
		}

		public void SetStartPoint(Point3D value)
		{
			startPoint = value;
		}

		public Point3D GetEndPoint()
		{
			return endPoint;
		}

		public void SetEndPoint(Point3D value)
		{
			endPoint = value;
		}

		public int GetIndex()
		{
			return index;
		}

		public void SetIndex(int value)
		{
			index = value;
		}

		public double GetLength()
		{
			return length;
		}

		public void SetLength(double value)
		{
			length = value;
		}

		public SegmentInfo()
		{
		}
	}
}
