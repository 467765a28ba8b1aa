using System;
using System.Runtime.CompilerServices;
using Autodesk.Revit.ApplicationServices;
using Melvemex.Shared.General.LanguageSystem;
using Melvemex.MiriNor.Shared.Revit.BL.General;
using System.Collections.Generic;
using System.Linq;
using LanguageSingleton = Melvemex.Shared.General.LanguageSystem.LanguageSingleton;

namespace RevitModelTools {
	/// <summary>
	/// Wraps one EParameterExistence value. Equality and hash go by that value only, so two items
	/// built for the same value compare equal.
	/// </summary>
	public class ParameterExistenceItem : IEquatable<ParameterExistenceItem> {
		/// <summary>
		/// Stays -1 until InitializeRevitVersion parses the host's version number; the getter below
		/// checks that it is at least 2014.
		/// </summary>
		private static int revitVersion = -1;
		private readonly EParameterExistence parameterExistence;
		/// <summary>
		/// Built lazily by GetAll and then reused, so every caller shares the same instances.
		/// </summary>
		private static List<ParameterExistenceItem> allItems = null;
		private String name;

		private static Int32 RevitVersion { [MethodImpl(MethodImplOptions.NoInlining)] get {
			GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.True(revitVersion >= 2014);
			return revitVersion;
		} }

		[MethodImpl(MethodImplOptions.NoInlining)] public EParameterExistence GetExistence() { return parameterExistence; }
		/// <summary>
		/// None is left out, so FromExistence(None) returns null. The cache is filled without a
		/// lock; a race builds equal lists, and one of them wins.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] public static List<ParameterExistenceItem> GetAll() { if (allItems == null) allItems = ((System.Collections.IEnumerable)System.Enum.GetValues(typeof(EParameterExistence))).Cast<EParameterExistence>().Where(item => item != EParameterExistence.None).Select(item => new ParameterExistenceItem(item)).ToList(); return allItems; }
		/// <summary>
		/// Each status maps to a localized text id; None and unknown values give -1, which makes
		/// Name fall back to the enum name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] public Int32 GetTextId() { switch (parameterExistence) { case EParameterExistence.None: return -1; case EParameterExistence.DoesNotExist: return 1381369384; case EParameterExistence.Exists: return 1381369385; case EParameterExistence.Differs_DataType: return 1381369377; case EParameterExistence.Differs_IsReadonly: return 1381369383; case EParameterExistence.Differs_IsInstance: return 1381369380; case EParameterExistence.Differs_Identification: return 1381369378; case EParameterExistence.Differs_IsInstanceAndIdentification: return 1381369381; case EParameterExistence.Differs_IsBuiltInParameter: return 1381369379; case EParameterExistence.Differs_IsInstanceAndBuiltInParameter: return 1381369382; default: return -1; } }
		/// <summary>
		/// Loaded once and cached, so a language change after the first read is not reflected.
		/// </summary>
		public String Name { [MethodImpl(MethodImplOptions.NoInlining)] get { if (name == null) name = GetTextId() > 0 ? LanguageSingleton.LoadString((Int32)GetTextId()) : parameterExistence.ToString(); return name; } }
		[MethodImpl(MethodImplOptions.NoInlining)] public Boolean IsMissing() { return Is(EParameterExistence.DoesNotExist); }
		/// <summary>
		/// The built-in parameter statuses are not counted here; DiffersInBuiltInParameter covers
		/// them and Differs combines both.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] public Boolean DiffersInDefinition() { return Is(EParameterExistence.Differs_DataType) || Is(EParameterExistence.Differs_IsReadonly) || Is(EParameterExistence.Differs_IsInstance) || Is(EParameterExistence.Differs_Identification) || Is(EParameterExistence.Differs_IsInstanceAndIdentification); }
		[MethodImpl(MethodImplOptions.NoInlining)] public Boolean DiffersInBuiltInParameter() { return Is(EParameterExistence.Differs_IsBuiltInParameter) || Is(EParameterExistence.Differs_IsInstanceAndBuiltInParameter); }
		/// <summary>
		/// Unlike DiffersInDefinition, this also counts the two built-in parameter statuses.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] public Boolean DiffersInIdentification() { return Is(EParameterExistence.Differs_Identification) || Is(EParameterExistence.Differs_IsInstanceAndIdentification) || Is(EParameterExistence.Differs_IsBuiltInParameter) || Is(EParameterExistence.Differs_IsInstanceAndBuiltInParameter); }
		[MethodImpl(MethodImplOptions.NoInlining)] public Boolean Differs() { return DiffersInDefinition() || DiffersInBuiltInParameter(); }
		[MethodImpl(MethodImplOptions.NoInlining)] public Boolean IsMissingOrDiffers() { return IsMissing() || Differs(); }
		[MethodImpl(MethodImplOptions.NoInlining)] public Boolean IsMissingOrDiffersInDefinition() { return IsMissing() || DiffersInDefinition(); }

		[MethodImpl(MethodImplOptions.NoInlining)] private ParameterExistenceItem(EParameterExistence existence) { parameterExistence = existence; }
		/// <summary>
		/// Runs only while the version is unset. A non-numeric VersionNumber leaves it at -1, so a
		/// later call can try again.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] public static void InitializeRevitVersion(Autodesk.Revit.ApplicationServices.Application application) { if (revitVersion <= 0) { Int32 version = 0; if (Int32.TryParse(application.VersionNumber, out version)) revitVersion = version; } }
		[MethodImpl(MethodImplOptions.NoInlining)] public static ParameterExistenceItem FromExistence(EParameterExistence existence) { return GetAll().FirstOrDefault(item => item.GetExistence() == existence); }

		[MethodImpl(MethodImplOptions.NoInlining)] public override Boolean Equals(Object obj) { return Equals(obj as ParameterExistenceItem); }
		[MethodImpl(MethodImplOptions.NoInlining)] public Boolean Equals(ParameterExistenceItem other) { return other != null && parameterExistence == other.parameterExistence; }
		[MethodImpl(MethodImplOptions.NoInlining)] public override Int32 GetHashCode() { return parameterExistence.GetHashCode(); }
		[MethodImpl(MethodImplOptions.NoInlining)] public override String ToString() { return Name; }
		/// <summary>
		/// Expects non-null definitions; an empty list gives an empty joined string in the message.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] public String GetDescription(String parameterName, String ownerName, List<FamilyParameterDefinition> definitions) { return Name + "\r\n" + LanguageSingleton.LoadString(1381369386, ownerName, parameterName, String.Join(", ", definitions.Select(item => item.GetDisplayName()))); }
		[MethodImpl(MethodImplOptions.NoInlining)] public Boolean Is(EParameterExistence existence) { return parameterExistence == existence; }
		/// <summary>
		/// Orders by localized Name, so the order depends on the current language. A null obj
		/// throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] public Int32 CompareTo(Object obj) { return ToString().CompareTo(obj.ToString()); }
	}
}
