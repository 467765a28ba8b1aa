using System;
using Autodesk.Revit.DB;
using Helpers;
using ReferencePlanes;
using Transformation;
using Xunit;

namespace Melvemex.Tests
{
    public class GeometryTests
    {
        [Fact]
        public void MathUtils_ConvertsDisplayUnitsBothWays()
        {
            Assert.Equal(30.48, MathUtils.ConvertFromInternal(DisplayUnitType.DUT_CENTIMETERS, 1), 9);
            Assert.Equal(2.5 / 30.48, MathUtils.ConvertToInternal(DisplayUnitType.DUT_CENTIMETERS, 2.5), 12);
            Assert.Equal(293.15, MathUtils.ConvertToInternal(DisplayUnitType.DUT_CELSIUS, 20), 9);
            Assert.Equal(1.0, MathUtils.ConvertFromInternal(DisplayUnitType.DUT_WATTS, 10.7639104), 12);
            // The m³/h factor back to internal units is rounded, so a round trip holds to about nine digits only.
            double roundTrip = MathUtils.ConvertToInternal(DisplayUnitType.DUT_CUBIC_METERS_PER_HOUR,
                MathUtils.ConvertFromInternal(DisplayUnitType.DUT_CUBIC_METERS_PER_HOUR, 1.0));
            Assert.NotEqual(1.0, roundTrip);
            Assert.Equal(1.0, roundTrip, 8);
        }

        [Fact]
        public void MathUtils_EdgeRules()
        {
            Assert.True(double.IsNaN(MathUtils.AngleBetweenVectors(0, 0, 0, 1, 0, 0)));
            Assert.Equal(90.0, MathUtils.AngleBetweenVectors(1, 0, 0, 0, 2, 0), 5);
            XYZ input = new XYZ(1, 2, 3);
            Assert.Same(input, MathUtils.RemoveComponentAlong(input, new XYZ(1e-13, 0, 0)));
            Assert.True(MathUtils.RemoveComponentAlong(input, new XYZ(0, 0, 5)).IsAlmostEqualTo(new XYZ(1, 2, 0)));
            Assert.False(MathUtils.AreEqual(0.0, 0.5, 0.5));
            Assert.True(MathUtils.AreEqual((double?)null, null, 0.1));
            Assert.False(MathUtils.AreEqual(1.0, null, 0.1));
            double first = 3, second = 1;
            MathUtils.OrderAscending(ref first, ref second);
            Assert.Equal(new[] { 1.0, 3.0 }, new[] { first, second });
        }

        [Fact]
        public void TransformExtensions_GetEulerAnglesAndModelUnits()
        {
            double z, y, x;
            Transform.CreateRotationAtPoint(XYZ.BasisZ, Math.PI / 6, XYZ.Zero).GetEulerAngles(out z, out y, out x);
            Assert.Equal(Math.PI / 6, z, 9);
            Assert.Equal(0.0, y, 9);
            Assert.Equal(0.0, x, 9);

            // BasisZ along X is gimbal lock: z is fixed at 0 and the rotation goes into x.
            Transform.CreateRotationAtPoint(XYZ.BasisY, Math.PI / 2, XYZ.Zero).GetEulerAngles(out z, out y, out x);
            Assert.Equal(0.0, z);
            Assert.Equal(Math.PI / 2, y, 9);

            Transform placed = Transform.CreateRotationAtPoint(XYZ.BasisZ, Math.PI / 2, XYZ.Zero);
            placed.Origin = new XYZ(304.8, 609.6, 0);
            Transform model = placed.ToModelUnits();
            Assert.True(model.Origin.IsAlmostEqualTo(new XYZ(1, 2, 0)));
            Assert.True(model.BasisX.IsAlmostEqualTo(placed.BasisX));
            Assert.True(model.FromModelUnits().Origin.IsAlmostEqualTo(placed.Origin));
        }

        [Fact]
        public void ReferencePlaneFinder_FindsPlaneThroughPointFacingTheSameWay()
        {
            Document document = new Document();
            Category lines = new Category { Id = new ElementId(BuiltInCategory.OST_CLines) };
            new ReferencePlane(document) { Category = lines, BubbleEnd = new XYZ(0, 0, 5), Normal = XYZ.BasisZ.Negate() };
            new ReferencePlane(document) { Category = new Category { Id = new ElementId(BuiltInCategory.OST_Walls) }, BubbleEnd = new XYZ(0, 0, 5), Normal = XYZ.BasisZ };
            ReferencePlane expected = new ReferencePlane(document) { Category = lines, BubbleEnd = new XYZ(3, 4, 5), Normal = XYZ.BasisZ * 2 };

            ReferencePlaneFinder finder = new ReferencePlaneFinder(document, 0);

            Assert.Same(expected, finder.FindReferencePlane(new XYZ(-7, 1, 5), XYZ.BasisZ));
            Assert.Null(finder.FindReferencePlane(new XYZ(-7, 1, 6), XYZ.BasisZ));
        }
    }
}
