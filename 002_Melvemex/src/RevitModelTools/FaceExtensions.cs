using System;
using Autodesk.Revit.DB;

namespace RevitModelTools
{
    /// <summary>
    /// Extension entry point for reading surface data at one UV point of a face.
    /// </summary>
    public static class FaceExtensions
    {
        #region Platform
        /// <summary>
        /// Gets the face location data at the specified grid coordinate.
        /// </summary>
        /// <returns>The face location data.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static UvGridFaceData GetUvGridFaceData(this Face face, UV gridPoint) => new UvGridFaceData(face, gridPoint);
        #endregion
    }

    /// <summary>
    /// Provides the normal, origin, and transform at a specified point on a <see cref="Face"/>.
    /// </summary>
    public class UvGridFaceData
    {
        /// <summary>
        /// The face the grid point is on.
        /// </summary>
        private readonly Face face;

        /// <summary>
        /// The UV in the UV space of the face.
        /// </summary>
        private readonly UV gridPoint;

        /// <summary>
        /// The transformation of the face surface at this grid point.
        /// </summary>
        private Transform faceTransformation;

        /// <summary>
        /// The surface normal of the face surface at this grid point.
        /// </summary>
        private XYZ normal;      

        /// <summary>
        /// The surface transformation at this grid point.
        /// </summary>
        private Transform Transform
        {
            get
            {
                if (this.faceTransformation == null)
                {
                    // ComputeDerivatives gives the point as Origin and unnormalised partial
                    // derivatives as BasisX and BasisY, which is why the vector properties
                    // normalise them.
                    this.faceTransformation = this.face.ComputeDerivatives(this.gridPoint);
                }
                return this.faceTransformation;
            }
        }

        /// <summary>
        /// Gets the normal at this grid point.
        /// </summary>        
        public XYZ Normal
        {
            get
            {
                if (this.normal == null)
                {
                    // The normal comes from ComputeNormal rather than from Transform.BasisZ, so
                    // Normal and ZVec are separate values and may differ.
                    this.normal = this.face.ComputeNormal(this.gridPoint);
                }
                return this.normal;
            }
        }

        /// <summary>
        /// The location of this grid point.
        /// </summary>        
        public XYZ Origin => this.Transform.Origin;

        /// <summary>
        /// The X axis of the surface transformation at this grid point.
        /// </summary>        
        public XYZ XVec => this.Transform.BasisX.Normalize();

        /// <summary>
        /// The Y axis of the surface transformation at this grid point.
        /// </summary>        
        public XYZ YVec => this.Transform.BasisY.Normalize();
        /// <summary>
        /// The Z axis of the surface transformation at this grid point.
        /// </summary>        
        public XYZ ZVec => this.Transform.BasisZ.Normalize();

        /// <summary>
        /// Initializes a new instance of the <see cref="UvGridFaceData"/> class.
        /// </summary>
        /// <param name="face">The face the grid point is on.</param>        
        /// <param name="gridPoint">The UV in the UV space of the face.</param>
        public UvGridFaceData(Face face, UV gridPoint)
        {
            // No geometry is evaluated here; a UV outside the face only fails when a property is
            // first read.
            this.face = face;
            this.gridPoint = gridPoint;
        }
    }
}
