using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

using Autodesk.Revit.DB;

using MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL;
using Melvemex.Shared.General.LanguageSystem;
using Melvemex.MiriNor.Shared.Revit.BL.General;
using RevitModelTools;

namespace Placer.General
{
    /// <summary>
    /// Extension methods that read and write view parameters and gather a view's elements. The
    /// discipline methods share one integer parameter that they treat as a bit mask, where each
    /// UnitGroup value n owns bit 1 &lt;&lt; n. All the collector methods build a new
    /// FilteredElementCollector on every call, so no filter state carries over between calls.
    /// </summary>
    public static class ViewExtensions
    {
        /// <summary>
        /// Fixed built-in parameter ids. Each one is read through ElementHelpers.GetParameter, and
        /// each getter falls back to a default when that call gives null.
        /// </summary>
        private const BuiltInParameter ViewDisciplineParameter = (BuiltInParameter)(-1005163);
        private const BuiltInParameter PhysicalFileReferenceParameter = (BuiltInParameter)(-1005153);
        private const BuiltInParameter UnderlayOrientationParameter = (BuiltInParameter)(-1005177);

        /// <summary>
        /// Fallback names that GetSubDisciplineParameter tries in list order when the lookup by the
        /// document's language finds no parameter.
        /// </summary>
        private static readonly List<string> SubDisciplineParameterNames = new List<string>
        {
            OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(251280),
            OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(251312)
        };

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetDiscipline(this View view)
        {
            // Views without the parameter report 0, which the mask methods below read as "no
            // discipline".
            int iDiscipline = 0;

            Parameter parDiscipline = ElementHelpers.GetParameter(view, ViewDisciplineParameter);
            if (parDiscipline != null)
                iDiscipline = parDiscipline.AsInteger();

            return iDiscipline;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetDiscipline(this View view, int discipline)
        {
            Parameter parDiscipline = ElementHelpers.GetParameter(view, ViewDisciplineParameter);
            // The write is skipped silently when the parameter is missing or read-only, so callers
            // get no error and the value stays as it was.
            if (parDiscipline != null && false == parDiscipline.IsReadOnly)
                parDiscipline.Set(discipline);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetDiscipline(this View view, UnitGroup unitGroup)
        {
            // This replaces the whole mask with a single bit. For example, a UnitGroup with value
            // 2 stores 4. Use AddDiscipline to keep the bits already set.
            int iUnitGroup = 1 << (int)unitGroup;
            view.SetDiscipline(iUnitGroup);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<UnitGroup> GetDisciplines(this View view)
        {
            List<UnitGroup> unitGroups = new List<UnitGroup>();

            int iUnitGroup = view.GetDiscipline();
            // The loop tests every enum value against the stored mask. For example, a stored 5
            // (binary 101) yields the groups with values 0 and 2. C# masks the shift count to five
            // bits, so the scheme only gives distinct bits for values 0 to 31.
            foreach (int iEnumValue in Enum.GetValues(typeof(UnitGroup)))
            {
                int iCheckFlag = 1 << iEnumValue;
                if ((iUnitGroup & iCheckFlag) == iCheckFlag)
                    unitGroups.Add((UnitGroup)iEnumValue);
            }

            return unitGroups;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool HasDiscipline(this View view, UnitGroup unitGroup)
        {
            int iUnitGroup = view.GetDiscipline();
            int iCheckFlag = 1 << (int)unitGroup;
            // The check is true whenever this group's bit is set, whatever other bits are also
            // set.
            return (iUnitGroup & iCheckFlag) == iCheckFlag;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool HasOnlyDiscipline(this View view, UnitGroup unitGroup)
        {
            int iUnitGroup = view.GetDiscipline();
            int iCheckFlag = 1 << (int)unitGroup;
            // The stored value must equal exactly this one bit. For a group with value 2, a stored
            // 4 gives true but a stored 6 gives false.
            return iUnitGroup == iCheckFlag;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddDiscipline(this View view, UnitGroup unitGroup)
        {
            int iUnitGroup = 1 << (int)unitGroup;

            int iCurrentDisciplines = view.GetDiscipline();
            // The method writes only when the bit is missing, which avoids a needless parameter
            // change. For example, a current 5 with a group of value 1 (flag 2) becomes 7, while a
            // current 7 is left as it is.
            if ((iCurrentDisciplines & iUnitGroup) != iUnitGroup)
            {
                int iNewDisciplines = iCurrentDisciplines | iUnitGroup;
                view.SetDiscipline(iNewDisciplines);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Parameter GetSubDisciplineParameter(this View view)
        {
            // The parameter is looked up by a display name that depends on the document's language
            // code. It is not looked up by a built-in id.
            DocumentLanguage languageManager = new DocumentLanguage(view.Document);
            string subDisciplineParamKey = languageManager.GetLanguageCode();

            Parameter par = view.LookupParameter(LanguageSingleton.GetInstance().LoadStringByLanguageAndCode(subDisciplineParamKey, 1381370808));
            if (par == null)
            {
                // When the localized name is not found, the first fixed name that resolves on this
                // view is used. The result is null if none of them resolve.
                par = SubDisciplineParameterNames.Select(strSubDisciplineName => view.LookupParameter(strSubDisciplineName))
                                                 .FirstOrDefault(item => item != null);
            }

            return par;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetSubDiscipline(this View view)
        {
            string strSubDiscipline = null;

            Parameter parSubDiscipline = view.GetSubDisciplineParameter();
            // A missing parameter gives null, which is different from an empty string value.
            if (parSubDiscipline != null)
                strSubDiscipline = parSubDiscipline.AsString();

            return strSubDiscipline;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSubDiscipline(this View view, string subDiscipline)
        {
            Parameter parSubDiscipline = view.GetSubDisciplineParameter();
            // When no sub-discipline parameter can be found, the call does nothing.
            if (parSubDiscipline != null)
                parSubDiscipline.Set(subDiscipline);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ElementId GetPhysicalFileReference(this View view)
        {
            // If the parameter is absent, the method returns InvalidElementId rather than null.
            ElementId elemID = ElementId.InvalidElementId;

            Parameter parVie_RVT_FileRef_Physical = ElementHelpers.GetParameter(view, PhysicalFileReferenceParameter);
            if (parVie_RVT_FileRef_Physical != null)
                elemID = parVie_RVT_FileRef_Physical.AsElementId();

            return elemID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetPhysicalFileReference(this View view, ElementId elementId)
        {
            Parameter parVie_RVT_FileRef_Physical = ElementHelpers.GetParameter(view, PhysicalFileReferenceParameter);
            // This setter does not check IsReadOnly, unlike SetDiscipline and
            // SetUnderlayOrientation.
            parVie_RVT_FileRef_Physical?.Set(elementId);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static UnderlayOrientationOptions GetUnderlayOrientation(this View view)
        {
            // A missing parameter gives Undefined. A stored 0 maps to Floor, and any other integer
            // maps to RoomCeiling.
            UnderlayOrientationOptions enuOrientation = UnderlayOrientationOptions.Undefined;

            Parameter parOrientation = ElementHelpers.GetParameter(view, UnderlayOrientationParameter);
            if (parOrientation != null)
                enuOrientation = parOrientation.AsInteger() == 0 ? UnderlayOrientationOptions.Floor : UnderlayOrientationOptions.RoomCeiling;

            return enuOrientation;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetUnderlayOrientation(this View view, UnderlayOrientationOptions orientation)
        {
            Parameter parOrientation = ElementHelpers.GetParameter(view, UnderlayOrientationParameter);
            // Floor writes 0, and every other option writes 1, Undefined included. So a later Get
            // after setting Undefined returns RoomCeiling.
            if (parOrientation != null && false == parOrientation.IsReadOnly)
                parOrientation.Set(orientation == UnderlayOrientationOptions.Floor ? 0 : 1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsCategoryVisible(this View view, BuiltInCategory builtInCategory)
        {
            bool bCatIsVisible = false;

            // The category is found by scanning the document's category collection. If no match is
            // found, the method returns false rather than throwing.
            Category catById = view.Document.Settings.Categories.Cast<Category>().FirstOrDefault(item => item.IsBuiltInCategory(builtInCategory));
            if (catById != null)
                bCatIsVisible = false == view.GetCategoryHidden(catById.Id);

            return bCatIsVisible;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetCategoryVisibleIfAllowed(this View view, BuiltInCategory builtInCategory, bool visible)
        {
            Category catById = view.Document.Settings.Categories.Cast<Category>().FirstOrDefault(item => item.IsBuiltInCategory(builtInCategory));
            // The method writes only when the current hidden state differs from the request, since
            // visible equal to hidden means a change is needed. It also writes only when the view
            // allows this category to be hidden. Otherwise the call does nothing.
            if (catById != null && visible == view.GetCategoryHidden(catById.Id) && view.CanCategoryBeHidden(catById.Id))
                view.SetCategoryHidden(catById.Id, false == visible);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetCategoryVisible(this View view, BuiltInCategory builtInCategory, bool visible)
        {
            Category catById = view.Document.Settings.Categories.Cast<Category>().FirstOrDefault(item => item.IsBuiltInCategory(builtInCategory));
            // This works like SetCategoryVisibleIfAllowed but leaves out the CanCategoryBeHidden
            // check before calling SetCategoryHidden.
            if (catById != null && visible == view.GetCategoryHidden(catById.Id))
                view.SetCategoryHidden(catById.Id, false == visible);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<IndependentTag> GetTags(this View view, Func<IndependentTag, bool> predicate)
        {
            ElementClassFilter fTags = new ElementClassFilter(typeof(IndependentTag));
            // Passing the view id limits the collector to elements visible in this view. The
            // predicate then runs in memory, and ToList evaluates it at once.
            FilteredElementCollector colTags = new FilteredElementCollector(view.Document, view.Id);
            return colTags.WherePasses(fTags).Cast<IndependentTag>().Where(predicate).ToList();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static FilteredElementCollector GetCollector(this View view)
        {
            // This is the shared starting point for the GetElements overloads. A fresh collector
            // is needed each time because WherePasses narrows the collector it is called on.
            return new FilteredElementCollector(view.Document, view.Id);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static FilteredElementCollector GetElements(this View view, BuiltInCategory builtInCategory)
        {
            // The result is the narrowed collector itself, so callers can chain further filters
            // onto it.
            return GetCollector(view).WherePasses(new ElementCategoryFilter(builtInCategory));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<T> GetElements<T>(this View view) where T : Element
        {
            // The class filter passes elements of type T or a subclass, and Cast then types the
            // sequence.
            return GetCollector(view).WherePasses(new ElementClassFilter(typeof(T))).Cast<T>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<T> GetElements<T>(this View view, BuiltInCategory builtInCategory) where T : Element
        {
            // Both the class and the category must match. For example, T = FamilyInstance with a
            // doors category keeps only door instances.
            return GetCollector(view).WherePasses(new LogicalAndFilter(new ElementClassFilter(typeof(T)), new ElementCategoryFilter(builtInCategory))).Cast<T>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<T> GetElements<T>(this View view, IEnumerable<BuiltInCategory> builtInCategories) where T : Element
        {
            // A null category list is swapped for an empty filter list rather than passed to
            // Select. Any category in the list then counts as a match, combined with the class
            // filter through the AND.
            IEnumerable<ElementCategoryFilter> lstFilter = builtInCategories == null ? new List<ElementCategoryFilter>() : builtInCategories.Select(item => new ElementCategoryFilter(item));
            var orFilter = new LogicalOrFilter(lstFilter.Cast<ElementFilter>().ToList());

            return GetCollector(view).WherePasses(new LogicalAndFilter(new ElementClassFilter(typeof(T)), orFilter)).Cast<T>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<T> GetElementsByName<T>(this View view, string strName, StringComparison stringComparison) where T : Element
        {
            // Names are compared in memory after the class filter, using the comparison the caller
            // chooses.
            return view.GetElements<T>().Where(item => item.Name.Equals(strName, stringComparison));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<Element> GetOwnedElements(this View view)
        {
            // OwnedByView selects elements whose owner view is this view. That is a different set
            // from the visible-element collector that GetCollector builds.
            return new FilteredElementCollector(view.Document).OwnedByView(view.Id);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<T> GetOwnedElements<T>(this View view) where T : Element
        {
            // Ownership is applied first and the class filter second, so the result holds only
            // view-owned elements of type T.
            return new FilteredElementCollector(view.Document).OwnedByView(view.Id).WherePasses(new ElementClassFilter(typeof(T))).Cast<T>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<T> GetOwnedElementsByName<T>(this View view, string strName, StringComparison stringComparison) where T : Element
        {
            // Name matching runs in memory over the owned elements of type T.
            return view.GetOwnedElements<T>().Where(item => item.Name.Equals(strName, stringComparison));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsDrawView(this View view)
        {
            bool bIsTypeOfDrawView = false;

            // Only 3D, section and plan views, including their subclasses, count as drawing views.
            // Any other View type returns false.
            if (view is View3D || view is ViewSection || view is ViewPlan)
                bIsTypeOfDrawView = true;

            return bIsTypeOfDrawView;
        }
    }
}
