/*
 * Holds the mutable state of one connector: integer indices, angle, Z direction, point, size
 * values, winding flag and connector type. Height, Radius and Width are C# properties, while every
 * other value is read and written through a Get/Set method pair. The copy constructor builds an
 * independent duplicate field by field. Setters do no validation.
 */
using System;
using System.Windows.Media.Media3D;
using Melvemex.NodeSolverCommon.Enums;

namespace BrarivoPlPlacer.Placement
	{
	public class ConnectorInfo
	{
		private int levelRelativeIndex;
		private int splitIndex;
		private int baseLevelRelativeIndex;
		private double angle;
		private Vector3D euclidZDirection;
		private double height;
		private bool clockWise;
		private int index;
		private Point3D point3D;
		private int relativeIndex3D;
		private double radius;
		private NSConnectorType type;
		private double width;

		/// <summary>
		/// Leaves every field at its default: zero numbers, false for clockWise, zero-valued
		/// Vector3D and Point3D, and the enum's zero value for type.
		/// </summary>
		public ConnectorInfo()
		{
		}

		/// <summary>
		/// Copies all thirteen fields. Because Vector3D and Point3D are structs, the copy shares no
		/// mutable state with source.
		/// </summary>
		public ConnectorInfo(ConnectorInfo source)
		{
			// Fails before any field is written, so a null source never produces a half-filled
			// copy.
			if (source == null) throw new ArgumentNullException(nameof(source));
			SetLevelRelativeIndex(source.GetLevelRelativeIndex());
			SetSplitIndex(source.GetSplitIndex());

			SetBaseLevelRelativeIndex(source.GetBaseLevelRelativeIndex());
			SetAngle(source.GetAngle());
			SetEuclidZDirection(source.GetEuclidZDirection());
			this.Height = source.Height;
			SetClockWise(source.GetClockWise());
			SetIndex(source.GetIndex());
			SetPoint3D(source.GetPoint3D());
			SetRelativeIndex3D(source.GetRelativeIndex3D());
			this.Radius = source.Radius;
			// The getter is GetConnectorType, not GetType, because GetType would hide
			// object.GetType.
			SetType(source.GetConnectorType());
			this.Width = source.Width;
		}

		public int GetLevelRelativeIndex()
		{
			return levelRelativeIndex;
		}

		public void SetLevelRelativeIndex(int value)
		{
			levelRelativeIndex = value;
		}

		public int GetSplitIndex()
		{
			return splitIndex;
		}

		public void SetSplitIndex(int value)
		{
			splitIndex = value;
		}

		public int GetBaseLevelRelativeIndex()
		{
			return baseLevelRelativeIndex;
		}

		public void SetBaseLevelRelativeIndex(int value)
		{
			baseLevelRelativeIndex = value;
		}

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

		public double Height
		{
			get { return height; }
			set { height = value; }
		}

		public bool GetClockWise()
		{
			return clockWise;
		}

		public void SetClockWise(bool value)
		{
			clockWise = value;
		}

		public int GetIndex()
		{
			return index;
		}

		public void SetIndex(int value)
		{
			index = value;
		}

		public Point3D GetPoint3D()
		{
			return point3D;
		}

		public void SetPoint3D(Point3D value)
		{
			point3D = value;
		}

		public int GetRelativeIndex3D()
		{
			return relativeIndex3D;
		}

		public void SetRelativeIndex3D(int value)
		{
			relativeIndex3D = value;
		}

		public double Radius
		{
			get { return radius; }
			set { radius = value; }
		}

		public NSConnectorType GetConnectorType()
		{
			return type;
		}

		public void SetType(NSConnectorType value)
		{
			type = value;
		}

		public double Width
		{
			get { return width; }
			set { width = value; }
		}
	}
}
