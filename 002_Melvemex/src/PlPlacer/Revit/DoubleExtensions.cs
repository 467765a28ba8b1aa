using System;
using System.Runtime.CompilerServices;

namespace PlPlacer.Revit
{
	/// <summary>
	/// Методы расширения для класса double
	/// </summary>
	public static class DoubleExtensions
	{
		/// <summary>
		/// Сравнить два вещественных числа с заданной точностью
		/// </summary>
		/// <param name="value">Начальное значение</param>
		/// <param name="other">Значение с которым сравнивать</param>
		/// <param name="tolerance">Точность сравнения</param>
		/// <returns>true - равны, false - нет</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsEqualTo(this double value, double other, double tolerance)
		{
			// The comparison is inclusive, so a gap exactly equal to the tolerance still counts as
			// equal.
			return (Math.Abs(value - other) <= tolerance);
		}

		/// <summary>
		/// Сравнить два вещественных числа с относительной погрешностью
		/// </summary>
		/// <param name="value">Начальное значение</param>
		/// <param name="other">Значение с которым сравнивать</param>
		/// <param name="relativeTolerance">Относительная погрешность</param>
		/// <returns>true - равны, false - нет</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsAlmostEqualTo(this double value, double other, double relativeTolerance)
		{
			// The tolerance scales with value alone, so the check is not symmetric: 100 against
			// 100.00005 passes with 1e-6, and when value is 0 only an exact 0 matches.
			double tolerance = Math.Abs(value * relativeTolerance);
			return value.IsEqualTo(other, tolerance);
		}

		/// <summary>
		/// Сравнить два вещественных числа с относительной погрешностью 1e-6
		/// </summary>
		/// <param name="value">Начальное значение</param>
		/// <param name="other">Значение с которым сравнивать</param>
		/// <returns>true - равны, false - нет</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsAlmostEqualTo(this double value, double other)
		{
			// With the default 1e-6, 1000 matches anything from 999.999 to 1000.001.
			return value.IsAlmostEqualTo(other, 0.000001);
		}

		/// <summary>
		/// Перевести число из миллиметров в дюймы
		/// </summary>
		/// <param name="value">Начальное значение</param>
		/// <returns>Возвращает дюймы</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static double MmToInches(this double value)
		{
			return Melvemex.MiriNor.Shared.Revit.BL.Platform.Math.MMToInch(value);
		}

		/// <summary>
		/// Перевести число из дюймов в миллиметры
		/// </summary>
		/// <param name="value">Начальное значение</param>
		/// <returns>Возвращает миллиметры</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static double InchesToMm(this double value)
		{
			return Melvemex.MiriNor.Shared.Revit.BL.Platform.Math.InchToMM(value);
		}

		/// <summary>
		/// Перевести число из миллиметров во внутренние единицы Revit
		/// </summary>
		/// <param name="value">Начальное значение в мм</param>
		/// <returns>Возвращает внутреннюю единицу revit-футы</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static double MmToFeet(this double value)
		{
			return Melvemex.MiriNor.Shared.Revit.BL.Platform.Math.MMToFeet(value);
		}

		/// <summary>
		/// Перевести число из внутренних единиц Revit-футы в миллиметры
		/// </summary>
		/// <param name="value">Начальное значение в футах</param>
		/// <returns>Возвращает миллиметры</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static double FeetToMm(this double value)
		{
			return Melvemex.MiriNor.Shared.Revit.BL.Platform.Math.FeetToMM(value);
		}

		/// <summary>
		/// Приводит double к long c правильным округлением (0.5 вверх)
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static long RoundToLong(this double value)
		{
			// Midpoints round away from zero: 2.5 gives 3 and -2.5 gives -3. Values outside the
			// long range are not clamped.
			return Convert.ToInt64(System.Math.Round(value, MidpointRounding.AwayFromZero));
		}

		/// <summary>
		/// Приводит double к int c правильным округлением (0.5 вверх)
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int RoundToInt(this double value)
		{
			// The range is checked before rounding, so NaN passes both comparisons and reaches
			// Convert.ToInt32.
			if( value < int.MinValue )
			{
				return int.MinValue;
			}
			else if( value > int.MaxValue )
			{
				return int.MaxValue;
			}
			else
			{
				// 2147483647.4 passes the range check and rounds back down into range. Values just
				// above MaxValue return MaxValue before they are rounded.
				return Convert.ToInt32(System.Math.Round(value, MidpointRounding.AwayFromZero));
			}
		}

		/// <summary>
		/// Приводит double к int с ограничением диапазона (Convert.ToInt32)
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int ToIntClamped(this double value)
		{
			if( value < int.MinValue )
			{
				return int.MinValue;
			}
			else if( value > int.MaxValue )
			{
				return int.MaxValue;
			}
			else
			{
				// Convert.ToInt32 rounds midpoints to even, so 2.5 gives 2 and 3.5 gives 4, unlike
				// RoundToInt.
				return Convert.ToInt32(value);
			}
		}
	}
}
