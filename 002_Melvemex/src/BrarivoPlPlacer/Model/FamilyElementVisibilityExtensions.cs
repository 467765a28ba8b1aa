/*
 * Converts a Revit FamilyElementVisibility to and from a packed integer of bit flags, and merges
 * those flags into an existing integer. The bits are cut-only 4, plan/RCP cut 8, front/back 16,
 * left/right 32, coarse 8192, medium 16384 and fine 32768. All three methods must share this
 * layout.
 */
using System;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;

namespace BrarivoPlPlacer.Model
{
    public static class FamilyElementVisibilityExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Int32 ToVisibilityFlags(this FamilyElementVisibility a)
        {
            // Each true property adds its own bit, so the sum is a bitwise OR. For example, coarse
            // plus fine gives 8192 + 32768 = 40960.
            Int32 b = 0;
            if (a.IsShownOnlyWhenCut)
            {
                b += 4;
            }
            if (a.IsShownInPlanRCPCut)
            {
                b += 8;
            }
            if (a.IsShownInFrontBack)
            {
                b += 16;
            }
            if (a.IsShownInLeftRight)
            {
                b += 32;
            }
            if (a.IsShownInCoarse)
            {
                b += 8192;
            }
            if (a.IsShownInMedium)
            {
                b += 16384;
            }
            if (a.IsShownInFine)
            {
                b += 32768;
            }
            return b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static FamilyElementVisibility FromVisibilityFlags(Int32 a)
        {
            // IsShownInTopBottom has no bit and is always set false. Any bits outside the seven
            // listed are ignored.
            return new FamilyElementVisibility(FamilyElementVisibilityType.Model)
            {
                IsShownInTopBottom = false,
                IsShownOnlyWhenCut = (a & 4) == 4,
                IsShownInPlanRCPCut = (a & 8) == 8,
                IsShownInFrontBack = (a & 16) == 16,
                IsShownInLeftRight = (a & 32) == 32,
                IsShownInCoarse = (a & 8192) == 8192,
                IsShownInMedium = (a & 16384) == 16384,
                IsShownInFine = (a & 32768) == 32768
            };

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Int32 MergeVisibilityFlags(this FamilyElementVisibility a, Int32 b)
        {
            Int32 c = 0;
            Int32 ewModel = a.ToVisibilityFlags();

            // Bits 1, 2 and 64 through 4096 come from b, and the rest come from the visibility.
            // The masks don't overlap, so the sum is their union. For example, b = 3 with
            // visibility flags 8 gives 1 + 2 + 8 = 11, and bits of b above 32768 are dropped.
            return c +
                (b & 1) +
                (b & 2) +
                (ewModel & 4) +
                (ewModel & 8) +
                (ewModel & 16) +
                (ewModel & 32) +
                (b & 64) +
                (b & 128) +
                (b & 256) +
                (b & 512) +
                (b & 1024) +
                (b & 2048) +
                (b & 4096) +
                (ewModel & 8192) +
                (ewModel & 16384) +
                (ewModel & 32768);
        }
    }
}
