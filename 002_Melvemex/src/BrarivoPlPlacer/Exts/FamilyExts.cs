/*
 * Reads hosting and placement settings from a Family through raw BuiltInParameter ids, and
 * combines them into checks used for classifying families. The readers for hosting behavior and
 * vertical orientation fall back to a default or null when the parameter is absent.
 */
namespace BrarivoPlPlacer.Exts
{
using Autodesk.Revit.DB;
using System;
using System.Runtime.CompilerServices;

	public static class FamilyExts
	{
		/// <summary>
		/// Parameter ids are kept as cast integer values and read from the Family element itself.
		/// </summary>
		private const BuiltInParameter HostingBehaviorParameter = (BuiltInParameter)(-1012843);
		private const BuiltInParameter WorkPlaneBasedParameter = (BuiltInParameter)(-1012834);
		private const BuiltInParameter AlwaysVerticalParameter = (BuiltInParameter)(-1012833);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static FamilyHostingBehavior GetHostingBehavior(this Family family)
		{
			// Default used when the parameter is missing or is not stored as an integer.
			FamilyHostingBehavior result = FamilyHostingBehavior.Use_2020_2021_Hosting_Behavior;
			Parameter parameter = family.GetParameter(HostingBehaviorParameter);
			if (parameter != null && parameter.StorageType == StorageType.Integer)
			{
				result = (FamilyHostingBehavior)parameter.AsInteger();
			}

			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Parameter GetWorkPlaneBasedParameter(this Family family)
		{
			return family.get_Parameter(WorkPlaneBasedParameter);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsWorkPlaneBased(this Family family)
		{
			// Has no null check, so a missing parameter throws; any nonzero value reads as true.
			return Convert.ToBoolean(family.GetWorkPlaneBasedParameter().AsInteger());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool? IsAlwaysVertical(this Family family)
		{
			// Null means "unknown" and is returned when the parameter is absent or is not an
			// integer.
			bool? result = null;
			Parameter parameter = family.GetAlwaysVerticalParameter();
			if (parameter != null && parameter.StorageType == StorageType.Integer)
			{
				result = Convert.ToBoolean(parameter.AsInteger());
			}

			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Parameter GetAlwaysVerticalParameter(this Family family)
		{
			return family.get_Parameter(AlwaysVerticalParameter);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsWorkPlaneBasedVariant(this Family family)
		{
			// Also requires the family name to end with one of two suffixes from the string table,
			// compared case-insensitively.
			return family.IsWorkPlaneBased() && (family.Name.EndsWith(BrarivoPlPlacer.Strings.StringTable.Get(199238), StringComparison.OrdinalIgnoreCase)
			    || family.Name.EndsWith(BrarivoPlPlacer.Strings.StringTable.Get(199268), StringComparison.OrdinalIgnoreCase));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsLegacyHostedNotVertical(this Family family)
		{
			bool result = false;
			if (family != null)
			{
				FamilyHostingBehavior familyHostingBehavior = family.GetHostingBehavior();
				bool? flag = family.IsAlwaysVertical();
				// True only for that hosting behavior combined with an always-vertical flag that
				// is present and false; a missing flag gives false.
				result = familyHostingBehavior == FamilyHostingBehavior.Use_2020_2021_Hosting_Behavior && flag.HasValue && !flag.Value;
			}

			return result;
		}
	}
}
