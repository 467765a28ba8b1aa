using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;
using JIDEAOFLCFLACHPFBAAHAOFGMGDHNDBIKHMM;

namespace HKKCHINMKMPNKMPCGCIADKEHMHICGDDPGOOP
{
    public class HMLGLCJAOGCDPKDCCCPGJNHHPBFPBIEHBKDB : PFKPCGHAFDDINPBIFOLJFFCNMHPNKIPKPFJL
    {
        private int startValue = -3000;

        public List<FKEGINALLEMEMHJLEELMEPAMKAPNNBKDIAHB> EFIOIKCBDOABPGBFHAIFEIJJABBBEPJDCKEK
            (LBDCKCEKHMCHDICLDAMIENOFOBDNHPGPNOOJ a, LBDCKCEKHMCHDICLDAMIENOFOBDNHPGPNOOJ b)
        {
            if (a == null) throw new ArgumentNullException("a");
            if (b == null) throw new ArgumentNullException("b");
            var result = new List<FKEGINALLEMEMHJLEELMEPAMKAPNNBKDIAHB>();
            Point3D? intersectionPoint = GetIntersectionPoint(a.EHALDJONALKJMLCGPLJEGAFDOGPJOPNABPND(),
                a.PDMMGNDJHPBLJCOIJILLJECELPPAPDLFEMIG(), b.EHALDJONALKJMLCGPLJEGAFDOGPJOPNABPND(),
                b.PDMMGNDJHPBLJCOIJILLJECELPPAPDLFEMIG());
            if (!intersectionPoint.HasValue)
            {
                // When the runs do not cross, nothing is split and no input run is returned.
                return new List<FKEGINALLEMEMHJLEELMEPAMKAPNNBKDIAHB>();
            }
            Boolean aInbPstart =
                FIAMDOJFJHJDKJPPKMBMEHCFKMFFOEJNNEHI(a.EHALDJONALKJMLCGPLJEGAFDOGPJOPNABPND(),
                    a.PDMMGNDJHPBLJCOIJILLJECELPPAPDLFEMIG(), intersectionPoint.Value);
            Boolean aInbPend =
                FIAMDOJFJHJDKJPPKMBMEHCFKMFFOEJNNEHI(b.EHALDJONALKJMLCGPLJEGAFDOGPJOPNABPND(),
                    b.PDMMGNDJHPBLJCOIJILLJECELPPAPDLFEMIG(), intersectionPoint.Value);
            // Checks a's fittings against a clearance based on b's value. The next line does the
            // reverse.
            Boolean bIna = IsFarFromFittings(a, b, intersectionPoint.Value);
            Boolean aInb = IsFarFromFittings(b, a, intersectionPoint.Value);
            // When both runs contain the point and each is clear of the other's fittings, both are
            // split into four pieces. When only one side qualifies, only that run is split and the
            // other is passed through unchanged. Otherwise the list comes back empty.
            if (aInbPstart && aInbPend && bIna && aInb)
            {
                Tuple<LBDCKCEKHMCHDICLDAMIENOFOBDNHPGPNOOJ, LBDCKCEKHMCHDICLDAMIENOFOBDNHPGPNOOJ> cutA =
                    SplitCurveAt(a, intersectionPoint.Value);
                Tuple<LBDCKCEKHMCHDICLDAMIENOFOBDNHPGPNOOJ, LBDCKCEKHMCHDICLDAMIENOFOBDNHPGPNOOJ> cutB =
                    SplitCurveAt(b, intersectionPoint.Value);
                result.Add(cutA.Item1);
                result.Add(cutA.Item2);
                result.Add(cutB.Item1);
                result.Add(cutB.Item2);
            }
            else if (aInbPstart && bIna)
            {
                Tuple<LBDCKCEKHMCHDICLDAMIENOFOBDNHPGPNOOJ, LBDCKCEKHMCHDICLDAMIENOFOBDNHPGPNOOJ> cutA =
                    SplitCurveAt(a, intersectionPoint.Value);
                result.Add(cutA.Item1);
                result.Add(cutA.Item2);
                result.Add(b);
            }
            else if (aInbPend && aInb)
            {
                Tuple<LBDCKCEKHMCHDICLDAMIENOFOBDNHPGPNOOJ, LBDCKCEKHMCHDICLDAMIENOFOBDNHPGPNOOJ> cutB =
                    SplitCurveAt(b, intersectionPoint.Value);
                result.Add(cutB.Item1);
                result.Add(cutB.Item2);
                result.Add(a);
            }
            return result;
        }

        /// <summary>
        /// Returns true when the value from a to c plus the value from c to b matches the value
        /// from a to b within 0.000001. For distances, this means c lies on segment a-b, endpoints
        /// included.
        /// </summary>
        public Boolean FIAMDOJFJHJDKJPPKMBMEHCFKMFFOEJNNEHI(Point3D a, Point3D b, Point3D c)
        {
            double distanceAA
                = PMOKMEHEDAEKEGIPIGLPLBNPPPDCDOFEDPLC.DGLOANHOEGGLDNNLHOIHPPNMPBIKEBFBOHKC.PCNJFOHKDOPEBPNDMHIOLONBCDDNHOEJCCCB(a,
                    b);
            double distanceAB
                = PMOKMEHEDAEKEGIPIGLPLBNPPPDCDOFEDPLC.DGLOANHOEGGLDNNLHOIHPPNMPBIKEBFBOHKC.PCNJFOHKDOPEBPNDMHIOLONBCDDNHOEJCCCB(a,
                    c);
            double distanceBB
                = PMOKMEHEDAEKEGIPIGLPLBNPPPDCDOFEDPLC.DGLOANHOEGGLDNNLHOIHPPNMPBIKEBFBOHKC.PCNJFOHKDOPEBPNDMHIOLONBCDDNHOEJCCCB(b,
                    c);
            Double allowError = Math.Abs(distanceAB + distanceBB - distanceAA);
            if (allowError < 0.000001)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Builds two new runs from a, each ending 7.62 short of the crossing. The first keeps a's
        /// start and a.Id. The second keeps a's end and gets the negated id, so the two pieces stay
        /// distinguishable.
        /// </summary>
        private Tuple<LBDCKCEKHMCHDICLDAMIENOFOBDNHPGPNOOJ, LBDCKCEKHMCHDICLDAMIENOFOBDNHPGPNOOJ> SplitCurveAt
            (LBDCKCEKHMCHDICLDAMIENOFOBDNHPGPNOOJ a, Point3D b)
        {
            var id = a.Id;
            LBDCKCEKHMCHDICLDAMIENOFOBDNHPGPNOOJ nsCurve1 = new LBDCKCEKHMCHDICLDAMIENOFOBDNHPGPNOOJ();
            nsCurve1.AIMMLJCDGFMLLEHDDFEJLOBCHBEOJOIGILEI(a.ENCNLLPJNCKOBAPAEHEFBHNOKOKKINIOHHPJ());
            nsCurve1.ProductLine = a.ProductLine;
            nsCurve1.BFFCOGCKGLGMBGNHICJAIBPMEMPMDIPHBGNF(a.DCOBKBKLFCOMHMINPAGIEEMJKBFBCIMOGLFE());
            nsCurve1.Id = id;
            nsCurve1.OJKDKEFADKAABIKBLIJDOKGNMOCBOJPIIDCF(a.EHALDJONALKJMLCGPLJEGAFDOGPJOPNABPND());
            nsCurve1.HKOBNAMMFLAMCFLFKGFDKNMJEJELJPHJNAHA(GetOffsetPoint(b,
                a.EHALDJONALKJMLCGPLJEGAFDOGPJOPNABPND()));
            nsCurve1.BMCEAPGIBIFNNNAIGKLIGALDHFFIDOFJFKFG(
                PMOKMEHEDAEKEGIPIGLPLBNPPPDCDOFEDPLC.DGLOANHOEGGLDNNLHOIHPPNMPBIKEBFBOHKC.PCNJFOHKDOPEBPNDMHIOLONBCDDNHOEJCCCB(nsCurve1.EHALDJONALKJMLCGPLJEGAFDOGPJOPNABPND(),
                    nsCurve1.PDMMGNDJHPBLJCOIJILLJECELPPAPDLFEMIG()));
            nsCurve1.MANKLIFNPICKEKPFPPGLNNIJGOPCOACNFJJI(a.OEFKJMIKJOAPMDEBGJPHANJGEKKHFNAFAGAE());
            nsCurve1.JPJFCLHKFKKOINBONKAMDAHNKALPDKOADKHI(a.GELPPOBOHCEFAIJMJPOEDDLHDLENIBMLKGIO());
            // The lambda matches the fitting at the kept end. First throws
            // InvalidOperationException if no fitting of a matches that end.
            HOIBPPLCIBDGBABJCJOGBNAOAMCNPEIJAGDB firstP2Point = new HOIBPPLCIBDGBABJCJOGBNAOAMCNPEIJAGDB(
                a.GCJGCBMOKLJJPEPIAHOHIJFFONFIFGHBMOFA().First(_ => PMOKMEHEDAEKEGIPIGLPLBNPPPDCDOFEDPLC.DGLOANHOEGGLDNNLHOIHPPNMPBIKEBFBOHKC.OFOGBNIJIBMOPOILGCDPBPMHEKJBCGIIOLEH(_.ONKPHKAOELEMOOHOPPDGOOEBLGEGOJNELNAK(), nsCurve1.EHALDJONALKJMLCGPLJEGAFDOGPJOPNABPND())));
            firstP2Point.ABAHDAMGJMCELEHHLPAPLHIBFLDCOBIPOMGG(id);
            HOIBPPLCIBDGBABJCJOGBNAOAMCNPEIJAGDB endP = firstP2Point;
            // The copied end fitting goes in first, then a new fitting is placed at the cut end.
            nsCurve1.GCJGCBMOKLJJPEPIAHOHIJFFONFIFGHBMOFA().Add(endP);
            nsCurve1.GCJGCBMOKLJJPEPIAHOHIJFFONFIFGHBMOFA().Add(
                CreateEndPoint(endP, nsCurve1.PDMMGNDJHPBLJCOIJILLJECELPPAPDLFEMIG(),
                    nsCurve1.Id));
            nsCurve1.MBKDAEECGDNCMCONJKHIHOADLGOAEAKMGFJE(a.Id);
            // The sign flip assumes a.Id is nonzero. With an id of 0, both pieces would share the
            // same id.
            id = -1 * a.Id;
            LBDCKCEKHMCHDICLDAMIENOFOBDNHPGPNOOJ nsCurve2 = new LBDCKCEKHMCHDICLDAMIENOFOBDNHPGPNOOJ();
            nsCurve2.AIMMLJCDGFMLLEHDDFEJLOBCHBEOJOIGILEI(a.ENCNLLPJNCKOBAPAEHEFBHNOKOKKINIOHHPJ());
            nsCurve2.ProductLine = a.ProductLine;
            // This reads from nsCurve1, not from a, so it depends on nsCurve1 having been set up
            // above.
            nsCurve2.BFFCOGCKGLGMBGNHICJAIBPMEMPMDIPHBGNF(nsCurve1.DCOBKBKLFCOMHMINPAGIEEMJKBFBCIMOGLFE());
            nsCurve2.Id = id;
            nsCurve2.HKOBNAMMFLAMCFLFKGFDKNMJEJELJPHJNAHA(a.PDMMGNDJHPBLJCOIJILLJECELPPAPDLFEMIG());
            nsCurve2.OJKDKEFADKAABIKBLIJDOKGNMOCBOJPIIDCF(GetOffsetPoint(b,
                a.PDMMGNDJHPBLJCOIJILLJECELPPAPDLFEMIG()));
            nsCurve2.BMCEAPGIBIFNNNAIGKLIGALDHFFIDOFJFKFG(
                PMOKMEHEDAEKEGIPIGLPLBNPPPDCDOFEDPLC.DGLOANHOEGGLDNNLHOIHPPNMPBIKEBFBOHKC.PCNJFOHKDOPEBPNDMHIOLONBCDDNHOEJCCCB(nsCurve2.EHALDJONALKJMLCGPLJEGAFDOGPJOPNABPND(),
                    nsCurve2.PDMMGNDJHPBLJCOIJILLJECELPPAPDLFEMIG()));
            nsCurve2.MANKLIFNPICKEKPFPPGLNNIJGOPCOACNFJJI(a.OEFKJMIKJOAPMDEBGJPHANJGEKKHFNAFAGAE());
            nsCurve2.JPJFCLHKFKKOINBONKAMDAHNKALPDKOADKHI(a.GELPPOBOHCEFAIJMJPOEDDLHDLENIBMLKGIO());
            HOIBPPLCIBDGBABJCJOGBNAOAMCNPEIJAGDB firstP1Point = new HOIBPPLCIBDGBABJCJOGBNAOAMCNPEIJAGDB(
                a.GCJGCBMOKLJJPEPIAHOHIJFFONFIFGHBMOFA().First(_ => PMOKMEHEDAEKEGIPIGLPLBNPPPDCDOFEDPLC.DGLOANHOEGGLDNNLHOIHPPNMPBIKEBFBOHKC.OFOGBNIJIBMOPOILGCDPBPMHEKJBCGIIOLEH(_.ONKPHKAOELEMOOHOPPDGOOEBLGEGOJNELNAK(), nsCurve2.PDMMGNDJHPBLJCOIJILLJECELPPAPDLFEMIG())));
            firstP1Point.ABAHDAMGJMCELEHHLPAPLHIBFLDCOBIPOMGG(id);
            endP = firstP1Point;
            nsCurve2.GCJGCBMOKLJJPEPIAHOHIJFFONFIFGHBMOFA().Add(endP);
            nsCurve2.GCJGCBMOKLJJPEPIAHOHIJFFONFIFGHBMOFA().Add(
                CreateEndPoint(endP, nsCurve2.EHALDJONALKJMLCGPLJEGAFDOGPJOPNABPND(),
                    nsCurve2.Id));
            nsCurve2.MBKDAEECGDNCMCONJKHIHOADLGOAEAKMGFJE(a.Id);
            return new Tuple<LBDCKCEKHMCHDICLDAMIENOFOBDNHPGPNOOJ, LBDCKCEKHMCHDICLDAMIENOFOBDNHPGPNOOJ>(nsCurve1,
                nsCurve2);
        }

        /// <summary>
        /// Clones the fitting p at newCenter for a cut end. The value from
        /// GELPPOBOHCEFAIJMJPOEDDLHDLENIBMLKGIO is negated, and the
        /// IOFMBJONAIFJDIELLNIJIKIMDGNDNCKMILFF value is one higher than p's.
        /// </summary>
        private HOIBPPLCIBDGBABJCJOGBNAOAMCNPEIJAGDB CreateEndPoint
            (HOIBPPLCIBDGBABJCJOGBNAOAMCNPEIJAGDB p, Point3D newCenter, int sequence)
        {
            HOIBPPLCIBDGBABJCJOGBNAOAMCNPEIJAGDB np = new HOIBPPLCIBDGBABJCJOGBNAOAMCNPEIJAGDB();
            np.MNIJLAAKIAHNJHJDBIFHMKCMOCPNNGPLCCLH(newCenter);
            np.HCLOCACMEKMLNLNLGDPEMNFFKBFCGONACOAJ(-1);
            np.LJFPPHMKPIEAPHFAAEGLHPEPJNDFLIOGBBOL(-1);
            np.JPJFCLHKFKKOINBONKAMDAHNKALPDKOADKHI(
                -1.0 * p.GELPPOBOHCEFAIJMJPOEDDLHDLENIBMLKGIO());
            np.MANKLIFNPICKEKPFPPGLNNIJGOPCOACNFJJI(p.OEFKJMIKJOAPMDEBGJPHANJGEKKHFNAFAGAE());
            np.LJFPPHMKPIEAPHFAAEGLHPEPJNDFLIOGBBOL(-1);
            // The +1 places the new fitting one step after the fitting it was copied from.
            np.PHMEFPOCBAIGFBKONHGLBBAIMGHBLFKCCEFG(p.IOFMBJONAIFJDIELLNIJIKIMDGNDNCKMILFF() + 1);
            np.KOANELBLHJDDMHDFDLLMGJNOFBAJLNMEEOEH(p.KMEGAPKEKIAMDMIBEMFIAIKGEPNNGLKBBGEF());
            np.DHBACIJMEAEBCFJEPOMCBNDNCBNLOFGHGLKE(true);
            np.Height = p.Height;
            np.Width = p.Width;
            np.ABAHDAMGJMCELEHHLPAPLHIBFLDCOBIPOMGG(sequence);
            np.Radius = p.Radius;
            np.HFIMLFMOMCKPCFKCABLDAOEENGKGPJCGOBNE(p.DGNKMKNCGFPEHFBMPIBGFCFDBCBCGLOELHMF());
            return np;
        }

        /// <summary>
        /// Solves a + t*(b - a) = c + s*(d - c) by eliminating terms axis by axis, then returns the
        /// point at t on the first line. Example: a=(0,0,0), b=(10,0,0), c=(5,-5,0), d=(5,5,0)
        /// gives vec1Yr=100 and vec1Yp=50, so factor=0.5 and the result is (5,0,0).
        /// </summary>
        private Point3D? GetIntersectionPoint(Point3D a, Point3D b, Point3D c,
            Point3D d)
        {
            Vector3D vec1 = b - a;
            Vector3D vec2 = d - c;
            double vec1X = vec2.X;
            double vec1Xr = -1 * vec1.X;
            double vec1Xp = a.X - c.X;
            double vec1Y = vec2.Y;
            double vec1Yr = -1 * vec1.Y;
            double vec1Yp = a.Y - c.Y;
            double vec1Z = vec2.Z;
            double vec1Zr = -1 * vec1.Z;
            double vec1Zp = a.Z - c.Z;
            double r;
            if (Math.Abs(vec1Y) > 0.000001)
            {
                r = vec1X;
                vec1X *= vec1Y;
                vec1Xr *= vec1Y;
                vec1Xp *= vec1Y;
                vec1Yr *= r;
                vec1Yp *= r;
                vec1Yr -= vec1Xr;
                vec1Yp -= vec1Xp;
            }

            if (Math.Abs(vec1Z) > 0.000001)
            {
                r = vec1X;
                vec1Xr *= vec1Z;
                vec1Xp *= vec1Z;
                vec1Zr *= r;
                vec1Zp *= r;
                vec1Zr -= vec1Xr;
                vec1Zp -= vec1Xp;
            }

            if (Math.Abs(vec1Zr) > 0.000001)
            {
                r = vec1Yr;
                vec1Yr *= vec1Zr;
                vec1Yp *= vec1Zr;
                vec1Zp *= r;
                vec1Zp -= vec1Yp;
            }

            // A nonzero leftover in vec1Zp means the equations disagree, so the lines are skew. A
            // zero vec1Yr means they are parallel or a segment has no length. Either way there is
            // no single crossing.
            if (Math.Abs(vec1Zp) > 0.000001 || Math.Abs(vec1Yr) < 0.000001)
            {
                return null;
            }

            double factor = vec1Yp / vec1Yr;
            // This guards against a division that slips past the 0.000001 tolerance above.
            if (!(double.IsNaN(factor) || double.IsInfinity(factor)))
            {
                return new Point3D(a.X + vec1.X * factor, a.Y + vec1.Y * factor, a.Z + vec1.Z * factor);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Pulls the intersection point 7.62 back toward the old end. Example: intersection
        /// (20,0,0) and old end (0,0,0) give (12.38,0,0). When the two points coincide, the
        /// direction has no length and the result holds NaN.
        /// </summary>
        private Point3D GetOffsetPoint
            (Point3D cP1_IntersectionPoint, Point3D cP1_OldCenter)
        {
            var vec = cP1_IntersectionPoint - cP1_OldCenter;
            vec.Normalize();
            return cP1_IntersectionPoint - (7.620000000000001 * vec);
        }

        private Boolean IsFarFromFittings
            (LBDCKCEKHMCHDICLDAMIENOFOBDNHPGPNOOJ a, LBDCKCEKHMCHDICLDAMIENOFOBDNHPGPNOOJ b, Point3D intersectionPoint)
        {
            var firstInteractFittingAndIntersectionPoint = 
                a.GCJGCBMOKLJJPEPIAHOHIJFFONFIFGHBMOFA().Select(_ => new { _, distance = PMOKMEHEDAEKEGIPIGLPLBNPPPDCDOFEDPLC.DGLOANHOEGGLDNNLHOIHPPNMPBIKEBFBOHKC.PCNJFOHKDOPEBPNDMHIOLONBCDDNHOEJCCCB(_.ONKPHKAOELEMOOHOPPDGOOEBLGEGOJNELNAK(), intersectionPoint) }).OrderBy(_ => _.distance).Select(_ => _._).First();
            // The clearance is 1.5 times the other run's OEFKJMIKJOAPMDEBGJPHANJGEKKHFNAFAGAE
            // value plus a fixed 8.4003686370625. Only the nearest fitting is tested, so one close
            // fitting is enough to block the split.
            if (PMOKMEHEDAEKEGIPIGLPLBNPPPDCDOFEDPLC.DGLOANHOEGGLDNNLHOIHPPNMPBIKEBFBOHKC.PCNJFOHKDOPEBPNDMHIOLONBCDDNHOEJCCCB(intersectionPoint, firstInteractFittingAndIntersectionPoint.ONKPHKAOELEMOOHOPPDGOOEBLGEGOJNELNAK()) <= b.OEFKJMIKJOAPMDEBGJPHANJGEKKHFNAFAGAE() * 1.5 + 8.4003686370625)
            {
                return false;
            }
            return true;
        }
    }
}
