using System;
using System.Runtime.CompilerServices;

namespace Placer.Extensions {
  public static class DoubleExtensions {
    /// <summary>
    /// check if a is equal to b within an absolute tolerance c
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool EqualsAbsolute(this double a, double b, double c) {
      bool d = Math.Abs(a - b) <= c;
      return d;
    }


    /// <summary>
    /// check if a is equal to b within a relative tolerance c
    /// EQUAL if |a - b| <= |a * c|
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool EqualsRelative(this double a, double b, double c) {
      // The tolerance scales with a, not b, so swapping the arguments can change the result; with
      // a = 0 only an exact match counts.
      double d = Math.Abs(a*c);
      bool e = a.EqualsAbsolute(b, d);
      return e;
    }


    /// <summary>
    /// check if a equals b within a relative tolerance of 0.000001
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool EqualsRelative(this double a, double b) {
      bool c = a.EqualsRelative(b, 0.000001);
      return c;
    }


    /// <summary>
    /// converts millimeters to inches
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static double MmToInches(this double a) {
      // Goes through feet so there is one conversion constant; 25.4 mm gives 25.4 / 304.8 * 12 = 1
      // inch.
      double b= a.MmToFeet()*12.0;
      return b;
    }


    /// <summary>
    /// converts inches to millimeters
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static double InchesToMm(this double a) {
      double b = (a / 12.0).FeetToMm();
      return b;
    }


    /// <summary>
    /// converts millimeters to feet
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static double MmToFeet(this double a) {
      // 304.8 mm is exactly one foot, e.g. 609.6 mm gives 2.0 feet.
      double b = a / 304.8;
      return b;
    }


    /// <summary>
    /// converts feet to millimeters
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static double FeetToMm(this double a) {
      double b = a*304.8;
      return b;
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public static long RoundToLong(this double a) {
      // Halves round away from zero: 2.5 gives 3 and -2.5 gives -3, unlike the default banker's
      // rounding.
      long b = Convert.ToInt64(Math.Round(a, MidpointRounding.AwayFromZero));
      return b;
    }


    /// <summary>
    /// Out-of-range values clamp to int limits instead of throwing; halves round away from zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int RoundToIntClamped(this double a) {
      bool b = a<int.MinValue;
      int c;
      if(b) {
        c = int.MinValue;
      } else {
        bool d = a>int.MaxValue;
        if(d) {
          c = int.MaxValue;
        } else {
          // Values within 0.5 above int.MaxValue pass the range check but can still overflow when
          // rounded.
          c = Convert.ToInt32(Math.Round(a, MidpointRounding.AwayFromZero));
        }
      }


      return c;
    }


    /// <summary>
    /// Clamps like RoundToIntClamped, but Convert.ToInt32 rounds halves to even, so 2.5 gives 2.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int ToIntClamped(this double a) {
      bool b = a<int.MinValue;
      int c;
      if(b) {
        c = int.MinValue;
      } else {
        bool d = a>int.MaxValue;
        if(d) {
          c = int.MaxValue;
        } else {
          c = Convert.ToInt32(a);
        }
      }


      return c;
    }
  }
}
