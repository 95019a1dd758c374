/*
 * Gives float and double comparisons with a tolerance: two values count as equal when identical or
 * differing by strictly less than error, and strict less-than and greater-than hold only outside
 * that band. Each double overload repeats its float counterpart.
 */
using System;

namespace sdpApi1.Extensions;

public static class NumericExtensions
{
    public static bool NotEqual(this float value, float valueToCompare, float error)
    {
        // The exact != test first keeps equal infinities equal, since their difference is NaN and
        // NaN < error is false; a NaN operand is NotEqual to everything, itself included.
        return value != valueToCompare && !(Math.Abs(value - valueToCompare) < error);
    }

    public static bool EqualOrNearlyEqual(this float value, float valueToCompare, float error)
    {
        // Example: 1.0 and 1.05 with error 0.1 are nearly equal, but a gap equal to error is not,
        // as the test is strict.
        return value == valueToCompare || Math.Abs(value - valueToCompare) < error;
    }

    public static bool LessThanOrNearlyEqual(this float value, float valueToCompare, float error)
    {
        // So with error 0.1, 2.05 still counts as less than or nearly equal to 2.0.
        return value.EqualOrNearlyEqual(valueToCompare, error) || value < valueToCompare;
    }

    public static bool GreaterThanOrNearlyEqual(this float value, float valueToCompare, float error)
    {
        return value.EqualOrNearlyEqual(valueToCompare, error) || value > valueToCompare;
    }

    public static bool LessThan(this float value, float valueToCompare, float error)
    {
        // With error 0.1, 1.95 is not less than 2.0, being inside the tolerance.
        return value.NotEqual(valueToCompare, error) && value < valueToCompare;
    }

    public static bool GreaterThan(this float value, float valueToCompare, float error)
    {
        return value.NotEqual(valueToCompare, error) && value > valueToCompare;
    }

    public static bool NotEqual(this double value, double valueToCompare, double error)
    {
        return value != valueToCompare && !(Math.Abs(value - valueToCompare) < error);
    }

    public static bool EqualOrNearlyEqual(this double value, double valueToCompare, double error)
    {
        return value == valueToCompare || Math.Abs(value - valueToCompare) < error;
    }

    public static bool LessThanOrNearlyEqual(this double value, double valueToCompare, double error)
    {
        return value.EqualOrNearlyEqual(valueToCompare, error) || value < valueToCompare;
    }

    public static bool GreaterThanOrNearlyEqual(this double value, double valueToCompare, double error)
    {
        return value.EqualOrNearlyEqual(valueToCompare, error) || value > valueToCompare;
    }

    public static bool LessThan(this double value, double valueToCompare, double error)
    {
        return value.NotEqual(valueToCompare, error) && value < valueToCompare;
    }

    public static bool GreaterThan(this double value, double valueToCompare, double error)
    {
        return value.NotEqual(valueToCompare, error) && value > valueToCompare;
    }
}
