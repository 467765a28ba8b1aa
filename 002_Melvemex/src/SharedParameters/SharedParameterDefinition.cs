/*
 * Holds one parameter definition as a set of values fixed at construction, and bases identity on
 * the Guid alone. Equals, GetHashCode and the == and != operators all look only at Guid. Two
 * instances with different names, data types or groups therefore count as equal when their Guids
 * match, and hash-based collections stay consistent with these equality checks.
 */
using Melvemex.Revit.Utils.RevitDefinitions;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace SharedParameters
{
	/// <summary>
	/// In the debugger each instance is shown as its ParameterID followed by its Guid.
	/// </summary>
	[DebuggerDisplay("{ParameterID} = {Guid}")]
	public class SharedParameterDefinition : IEquatable<SharedParameterDefinition>
	{
		private readonly string parameterId;

		private readonly System.Guid guid;

		private readonly string name;

		private readonly string dataType;

		private readonly int groupId;

		private readonly string description;

		private readonly int visible;

		private readonly int userModifiable;

		/// <summary>
		/// This is the only field not marked readonly; in the code here it is assigned only by the
		/// constructor, through the private Group setter.
		/// </summary>
		private ParameterGroup group;

		public string ParameterID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return parameterId;
			}
		}

		public System.Guid Guid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return guid;
			}
		}

		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return name;
			}
		}

		public string DataType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return dataType;
			}
		}

		public int GroupId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return groupId;
			}
		}

		public string Description
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return description;
			}
		}

		public int Visible
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return visible;
			}
		}

		public int UserModifiable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return userModifiable;
			}
		}

		public ParameterGroup Group
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return group;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				group = value;
			}
		}

		/// <summary>
		/// Every argument is stored as given, with no null or range checks, so the string
		/// properties and Group may be null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SharedParameterDefinition(string parameterId, System.Guid guid, string name, string dataType, int groupId, string description, int visible, int userModifiable, ParameterGroup group)
		{
			this.parameterId = parameterId;
			this.guid = guid;
			this.name = name;
			this.dataType = dataType;
			this.groupId = groupId;
			this.description = description;
			this.visible = visible;
			this.userModifiable = userModifiable;
			Group = group;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Equals(object obj)
		{
			SharedParameterDefinition other = obj as SharedParameterDefinition;
			// An obj of any other type becomes null through the as cast, and the typed Equals then
			// returns false.
			return Equals(other);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Equals(SharedParameterDefinition other)
		{
			if (other != null)
			{
				return Guid.Equals(other.Guid);
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetHashCode()
		{
			return Guid.GetHashCode();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator ==(SharedParameterDefinition a, SharedParameterDefinition b)
		{
			// This reference check handles the same instance and also two null arguments, which
			// return true. The casts to object stop these comparisons from calling this operator
			// recursively.
			if ((object)a == (object)b)
			{
				return true;
			}
			if ((object)a != null && (object)b != null)
			{
				return a.Guid == b.Guid;
			}
			// Reached only when exactly one argument is null, which is never equal.
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator !=(SharedParameterDefinition a, SharedParameterDefinition b)
		{
			// Defining != as the negation of == keeps the two operators from ever disagreeing.
			return !(a == b);
		}
	}
}
