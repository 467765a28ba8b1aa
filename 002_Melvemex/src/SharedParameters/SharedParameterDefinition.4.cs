/*
 * Carries one row of parameter data: a Guid, name, data type, construction type stored as text, an
 * integer id and a visibility flag. Every setter is private, so values are fixed once a
 * constructor runs. The class defines no equality members, so instances compare by reference.
 * SharedParameterFileWriter builds these objects from string rows and reads the properties back
 * when it writes lines.
 */
using System;
using System.Runtime.CompilerServices;

namespace SharedParameters
{
	public class SharedParameterDefinition
	{
		private Guid guid;

		private string name;

		private string dataType;

		/// <summary>
		/// This property is text here, while ParameterDefinition stores a construction type as an
		/// int.
		/// </summary>
		private string constructionType;

		private int id;

		private bool visible;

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

		public string ConstructionType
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

		public int Id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return id;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				id = value;
			}
		}

		public bool Visible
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

		/// <summary>
		/// This constructor is private, so it cannot be called from outside the class, and it
		/// leaves every field at its default value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private SharedParameterDefinition()
		{
			ProtectionRuntime.Instance.Initialize();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SharedParameterDefinition(Guid guid, string name, string dataType, string constructionType, int id, bool visible)
		{
			ProtectionRuntime.Instance.Initialize();
			Guid = guid;
			Name = name;
			DataType = dataType;
			ConstructionType = constructionType;
			Id = id;
			Visible = visible;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SharedParameterDefinition(SharedParameterDefinition para)
		{
			ProtectionRuntime.Instance.Initialize();
			Guid = para.Guid;
			Name = para.Name;
			DataType = para.DataType;
			ConstructionType = para.ConstructionType;
			Id = para.Id;
			Visible = para.Visible;
		}
	}
}
