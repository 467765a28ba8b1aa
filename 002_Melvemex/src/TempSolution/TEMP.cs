/*
 * Wraps Revit access for four jobs: reading and writing three parameters of a TextElementType,
 * classifying ViewType values, reading a per-version XML settings file under the user's roaming
 * AppData folder, and drawing a debug ray as model curves in a 3D view. The TextElementType
 * accessors share one pattern. A private lookup fetches a built-in parameter by id, Has* tests it
 * for null, Get* reads it, and Set* writes it inside a TransactionHelper.Execute callback. Length
 * and size values are exchanged in millimetres and stored in Revit's internal feet. The settings
 * class resolves its folder and file once per instance but reads the XML again on each query.
 */
using System;
using System.IO;
using System.Linq;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.ApplicationServices;

using Melvemex.MiriNor.Shared.Revit.BL.General;
using Melvemex.MiriNor.Shared.Revit.BL.Platform;
using Melvemex.RevitAPI.Platform;
using RevitModelTools;

namespace TempSolution
{
    /// <summary>
    /// Each Get* returns null rather than a default when the parameter is absent from the type, so
    /// callers can tell a missing parameter from a zero value.
    /// </summary>
    public static class TextElementTypeExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static Parameter GetFlagParameter(this TextElementType a)
        {
            // The negative integer is cast straight to BuiltInParameter; get_Parameter yields null
            // when the element has no such parameter, and the Has* and Get* methods rely on that
            // null.
            return ((Element)a).get_Parameter((BuiltInParameter)(-1006314));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean HasFlag(this TextElementType a)
        {
            return GetFlagParameter(a) is object;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Int32? GetFlag(this TextElementType a)
        {
            Int32? result = null;

            Parameter p = GetFlagParameter(a);
            if (p is not null)
            {
                result = p.AsInteger();
            }

            return result;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetFlag(this TextElementType a, Int32 b, NewTransaction c)
        {
            // The lookup and write both run inside the callback, so the parameter is fetched again
            // within the transaction scope and passed to the NotNull check before Set is reached.
            Utilities.TransactionHelper.Execute(a.Document, c, () =>
            {
                Parameter p = GetFlagParameter(a);
                GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNull(p, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(252104));
                p.Set(b);
            });
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static Parameter GetLengthParameter(this TextElementType a)
        {
            return ((Element)a).get_Parameter((BuiltInParameter)(-1006501));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean HasLength(this TextElementType a)
        {
            return GetLengthParameter(a) is object;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Double? GetLength(this TextElementType a)
        {
            Double? result = null;

            Parameter p = GetLengthParameter(a);
            if (p is not null)
            {
                // AsDouble gives internal feet, so a stored 0.01 ft is returned as 3.048 mm.
                result = ((Double?)LengthConversion.FeetToMillimetres(p.AsDouble()));
            }

            return result;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetLength(this TextElementType a, Double b, NewTransaction c)
        {
            Utilities.TransactionHelper.Execute(a.Document, c, () =>
            {
                Parameter p = GetLengthParameter(a);
                GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNull(p, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(252146));
                // b is taken in millimetres and converted back to feet, so SetLength(a, 3.048, c)
                // stores about 0.01.
                p.Set(LengthConversion.MillimetresToFeet(b));
            });
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static Parameter GetSizeParameter(this TextElementType a)
        {
            return ((Element)a).get_Parameter((BuiltInParameter)(-1006301));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean HasSize(this TextElementType a)
        {
            return GetSizeParameter(a) is object;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Double? GetSize(this TextElementType a)
        {
            Double? result = null;

            Parameter p = GetSizeParameter(a);
            if (p is not null)
            {
                // Uses the same feet-to-millimetre conversion as GetLength.
                result = ((Double?)LengthConversion.FeetToMillimetres(p.AsDouble()));
            }

            return result;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSize(this TextElementType a, Double b, NewTransaction c)
        {
            Utilities.TransactionHelper.Execute(a.Document, c, () =>
            {
                Parameter p = GetSizeParameter(a);
                GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNull(p, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(252192));
                // Size is written in millimetres and stored in feet, mirroring SetLength.
                p.Set(LengthConversion.MillimetresToFeet(b));
            });
        }
    }
    public static class ViewTypeExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean IsNotBrowser(this ViewType a)
        {
            // True for every view type except the two browser kinds.
            return a != ViewType.ProjectBrowser && a != ViewType.SystemBrowser;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean IsPlanView(this ViewType a)
        {
            // Only floor and ceiling plans count; other plan-like values such as AreaPlan give
            // false.
            return a == ViewType.FloorPlan || a == ViewType.CeilingPlan;
        }
    }
    /// <summary>
    /// Reads custom.xml from a folder under %appdata% named after the running application's
    /// version; the path is cached per instance, but the file contents are read fresh on every
    /// query.
    /// </summary>
    public class CustomSettingsFile
    {
        readonly Application application;
        DirectoryInfo folder;
        FileInfo file;
        [MethodImpl(MethodImplOptions.NoInlining)]
        DirectoryInfo GetFolder()
        {
            if (this.folder is null)
            {
                // The folder name is the application's VersionName, so each Revit version reads
                // its own file.
                this.folder = new DirectoryInfo(Environment.ExpandEnvironmentVariables("%appdata%" + "\\" + application.VersionName));
            }

            return this.folder;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FileInfo GetFile()
        {
            if (this.file is null)
            {
                this.file = new FileInfo(Path.Combine(this.GetFolder().FullName, "custom.xml"));
            }

            return this.file;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CustomSettingsFile(Application a)
        {
            this.application = a;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        XDocument LoadDocument()
        {
            // FileInfo caches its state; Refresh makes Exists reflect a file that was created or
            // deleted after the FileInfo was first built.
            this.GetFile().Refresh();
            if (!this.GetFile().Exists)
            {
                return null;
            }

            // Load is not guarded, so malformed XML throws to the caller of HasPhysicalTrial.
            return XDocument.Load(this.GetFile().FullName);
        }
        static readonly XName RootElementName;
        static readonly XName ItemElementName;
        static readonly XName KeyAttributeName;
        static readonly XName ValueAttributeName;
        [MethodImpl(MethodImplOptions.NoInlining)]
        static CustomSettingsFile()
        {
            // The XML names come from a lookup keyed by numbers and are set once, before the class
            // is first used.
            CustomSettingsFile.RootElementName = (((XName)MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(228086)));
            CustomSettingsFile.ItemElementName = (((XName)MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(228108)));
            CustomSettingsFile.KeyAttributeName = (((XName)MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(228136)));
            CustomSettingsFile.ValueAttributeName = (((XName)MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(228086)));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Boolean HasPhysicalTrial()
        {
            // Stays false when the file, root element, matching item or value attribute is
            // missing.
            Boolean result = false;
            XDocument f = this.LoadDocument();
            if (f is not null)
            {
                XElement c = f.Element(CustomSettingsFile.RootElementName);
                if (c is not null)
                {
                    // Only direct children of the root are scanned, and the first item whose key
                    // equals Trial exactly (ordinal, case-sensitive) wins; later duplicates are
                    // ignored.
                    XElement r = c.Elements(CustomSettingsFile.ItemElementName).FirstOrDefault(item => item.Attribute(CustomSettingsFile.KeyAttributeName) is not null && String.Equals(item.Attribute(CustomSettingsFile.KeyAttributeName).Value, "Trial", StringComparison.Ordinal));
                    if (r is not null)
                    {
                        XAttribute t = r.Attribute(CustomSettingsFile.ValueAttributeName);
                        if (t is not null)
                        {
                            // The value is a #-separated list matched token by token:
                            // "Demo#Physical" gives true, while "PhysicalTrial" or "physical" give
                            // false.
                            result = t.Value.Split('#').Contains("Physical");
                        }
                    }
                }
            }

            return result;
        }
    }
    public static class View3DDebugExtensions
    {
        /// <summary>
        /// Conditional("DEBUG") removes calls from builds compiled without the DEBUG symbol, so
        /// callers in those builds draw nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Conditional("DEBUG")]
        public static void DrawDebugRay(this View3D a, XYZ b, XYZ c)
        {
            // Null arguments or a zero-length direction return silently instead of throwing; a
            // zero direction could not be normalized into a plane normal.
            if (a is null)
            {
                return;
            }
            if (b is null)
            {
                return;
            }
            if (c is null)
            {
                return;
            }
            if (c.IsZeroLength())
            {
                return;
            }

            Melvemex.MiriNor.Shared.Revit.BL.Platform.DaltavoTransactionWrapper.Wrap(a.Document, "DebugRay", () =>
            {
                // f only supplies an X axis perpendicular to c; g then uses that axis and c as its
                // basis so the ray lies in the sketch plane, which NewModelCurve needs for the
                // line.
                Plane f = Plane.CreateByNormalAndOrigin(c.Normalize(), b);
                Plane g = Plane.CreateByOriginAndBasis(b, f.XVec.Normalize(), c.Normalize());
                XYZ h = b + c;
                // Very short rays are stretched to 0.003 internal units along their direction: a
                // direction of length 0.001 ends at b plus 0.003 times its unit vector, so
                // Line.CreateBound gets a segment of at least that length.
                if (c.GetLength() < 0.003)
                {
                    h = b + c.Normalize() * 0.003;
                }
                Line l = Line.CreateBound(b, h);
                // A full circle from 0 to 2π with radius 2 mm, converted to feet as 2/304.8 ≈
                // 0.00656, is drawn at b in plane g to mark the ray origin.
                Curve v = PlatformClassLoader<IEllipse>.LoadImplementor(a.Document.Application).CreateCurve(b, 2 / 304.8, 2 / 304.8, g.XVec, g.YVec, 0, 2 * System.Math.PI);
                SketchPlane e = SketchPlane.Create(a.Document, g);
                a.Document.Create.NewModelCurve(v, e);
                a.Document.Create.NewModelCurve(l, e);
            });
        }
    }
}
