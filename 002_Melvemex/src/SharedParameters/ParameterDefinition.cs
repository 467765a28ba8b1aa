/*
 * Holds the fields of one parameter, set once by the constructor and read-only afterwards because
 * every setter is private. Identity rests on the Guid alone: Equals, GetHashCode and the == and !=
 * operators all compare or hash only Guid. So two instances with the same Guid but different
 * names, types or groups count as equal and collide as keys in hash-based collections. The
 * remaining fields are carried as given and never checked or compared.
 */
using System;
using System.Runtime.CompilerServices;
using Melvemex.Revit.Utils.RevitDefinitions;

namespace SharedParameters
{
	[System.Diagnostics.DebuggerDisplay("{ParameterID} = {Guid}")]
	public class ParameterDefinition : IEquatable<ParameterDefinition>
	{
		private string parameterId;

		private Guid guid;

		private string name;

		private string dataType;

		private int constructionType;

		private string areaType;

		private int visible;

		private int visibility;

		private ParameterGroup parameterGroup;

		public string ParameterID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return parameterId;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				parameterId = value;
			}
		}

		public Guid Guid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return guid;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				guid = value;
			}
		}

		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return name;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				name = value;
			}
		}

		public string DataType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return dataType;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				dataType = value;
			}
		}

		public int ConstructionType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return constructionType;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				constructionType = value;
			}
		}

		public string AreaType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return areaType;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				areaType = value;
			}
		}

		public int Visible
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return visible;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				visible = value;
			}
		}

		public int Visibility
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return visibility;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				visibility = value;
			}
		}

		public ParameterGroup ParameterGroup
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return parameterGroup;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				parameterGroup = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ParameterDefinition(string parameterID, Guid guid, string name, string dataType, int constructionType, string areaType, int visible, int visibility, ParameterGroup parameterGroup)
		{
			// This call runs before any property is assigned, as in every constructor across these
			// files.
			ProtectionRuntime.Instance.Initialize();
			// No argument is validated, so null strings are stored as given, and an empty Guid is
			// stored too and becomes the identity that equality uses.
			ParameterID = parameterID;
			Guid = guid;
			Name = name;
			DataType = dataType;
			ConstructionType = constructionType;
			AreaType = areaType;
			Visible = visible;
			Visibility = visibility;
			ParameterGroup = parameterGroup;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Equals(object obj)
		{
			// The as cast yields null for a null argument or one of another type, and the typed
			// Equals turns that null into false.
			ParameterDefinition other = obj as ParameterDefinition;
			return Equals(other);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Equals(ParameterDefinition other)
		{
			// Only the Guid is compared, so instances with equal Guids and different Name or
			// ParameterGroup still return true.
			if (other != null)
			{
				return Guid.Equals(other.Guid);
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetHashCode()
		{
			// Hashing the Guid alone keeps the hash consistent with Equals, so instances that
			// compare equal always produce the same hash code.
			return Guid.GetHashCode();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator ==(ParameterDefinition a, ParameterDefinition b)
		{
			// The reference check covers the same instance and also two nulls, so null == null
			// returns true.
			if ((object)a == b)
			{
				return true;
			}
			// The casts to object make these reference comparisons instead of recursive calls into
			// this operator.
			if ((object)a == null || (object)b == null)
			{
				return false;
			}
			return a.Guid == b.Guid;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator !=(ParameterDefinition a, ParameterDefinition b)
		{
			return !(a == b);
		}
	}
}
