/*
 * Extension helpers for Revit XYZ values. They convert between millimetres and feet, test
 * direction by dot product, and order or match points within a tolerance. They also convert to the
 * shared geometry system's GePoint3d, GeVector3d and GeMatrixT3d types. Each comparer returns 1,
 * -1 or 0, checks axes in priority order and treats coordinates within error as tied.
 * ToTranslationMatrix builds on ToGeVector3d and ToGePoint3d.
 */
using Autodesk.Revit.DB;
using Melvemex.Shared.General.GeometrySystem;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace BrarivoPlPlacer.Model
{
    public static class XYZExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static XYZ MillimetersToFeet(this XYZ a)
        {
            // One foot is 304.8 mm, and feet are Revit's internal length unit. For example,
            // (304.8, 609.6, 0) becomes (1, 2, 0).
            return (a / 304.8);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static XYZ FeetToMillimeters(this XYZ a)
        {
            return (a * 304.8);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToDisplayString(this XYZ a)
        {
            return string.Format("X:{0} Y:{1} Z:{2}", a.X, a.Y, a.Z);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsOpposite(this XYZ a, XYZ b)
        {
            // Both vectors are normalized, so the dot product is the cosine of the angle between
            // them. A cosine of -0.99 or less, roughly 172 degrees or more apart, counts as
            // opposite.
            XYZ o = a.Normalize();
            XYZ l = b.Normalize();
            double cangle = o.DotProduct(l);
            if (cangle > -0.99) return false;
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsParallel(this XYZ a, XYZ b)
        {
            XYZ o = a.Normalize();
            XYZ l = b.Normalize();
            // An absolute cosine of at least 0.99 means within about 8 degrees of the same or the
            // reverse direction. So opposite vectors also count as parallel.
            double cangle = Math.Abs(o.DotProduct(l));
            if (cangle < 0.99) return false;
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int CompareXThenYDescending(this XYZ a, XYZ b, double error = 0.00001)
        {
            // X sorts ascending, but ties in X sort Y descending, because a larger Y returns -1.
            // For example, a = (0, 5) and b = (0, 2) gives -1, so a comes first.
            if (a.X > b.X + error) return 1;
            if (b.X > a.X + error) return -1;
            if (b.Y > a.Y + error) return 1;
            if (a.Y > b.Y + error) return -1;
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int CompareXY(this XYZ a, XYZ b, double error = 0.00001)
        {
            // Z is never read, so points differing only in Z compare as 0.
            if (a.X > b.X + error) return 1;
            if (b.X > a.X + error) return -1;
            if (a.Y > b.Y + error) return 1;
            if (b.Y > a.Y + error) return -1;
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int CompareXYZ(this XYZ a, XYZ b, double error = 0.00001)
        {
            if (a.X > b.X + error) return 1;
            if (b.X > a.X + error) return -1;
            if (a.Y > b.Y + error) return 1;
            if (b.Y > a.Y + error) return -1;
            if (a.Z > b.Z + error) return 1;
            if (b.Z > a.Z + error) return -1;
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsAlmostEqualXY(this XYZ a, XYZ b, double error = 0.00001)
        {
            // This test uses a strict less-than. A difference of exactly error is therefore not
            // equal here, yet it ties under CompareXY, whose checks use a strict greater-than.
            if (Math.Abs(a.X - b.X) < error && Math.Abs(a.Y - b.Y) < error)
            {
                return true;
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static GePoint3d ToGePoint3d(this XYZ a)
        {
            return new GePoint3d(a.X, a.Y, a.Z);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static GeVector3d ToGeVector3d(this XYZ a)
        {
            return new GeVector3d(a.X, a.Y, a.Z);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IGeMatrixT3d ToTranslationMatrix(this XYZ a)
        {
            GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNull(a, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(251512));
            // The axes are the world basis vectors, so the matrix carries no rotation and only
            // moves by a.
            return new GeMatrixT3d
            {
                Xaxis = XYZ.BasisX.ToGeVector3d(),
                Yaxis = XYZ.BasisY.ToGeVector3d(),
                Zaxis = XYZ.BasisZ.ToGeVector3d(),
                Origin = a.ToGePoint3d()
            };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static XYZ ToXYZ(IEnumerable<double> a)
        {
            GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNull(a, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(251526));
            GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.AreEqual(3, a.Count());
            // ElementAt reads positions 0, 1 and 2 as X, Y and Z. Any later values in the sequence
            // are not read.
            return new XYZ(a.ElementAt(0), a.ElementAt(1), a.ElementAt(2));
        }
    }
}
