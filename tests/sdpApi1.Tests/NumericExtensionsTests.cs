using System;
using sdpApi1.Extensions;
using Xunit;

namespace sdpApi1.Tests
{
    public class NumericExtensionsTests
    {
        [Fact]
        public void Float_comparisons_within_a_strict_tolerance()
        {
            Assert.True(1.0f.EqualOrNearlyEqual(1.05f, 0.1f));
            Assert.False(1.0f.NotEqual(1.05f, 0.1f));
            Assert.False(1.0f.LessThan(1.05f, 0.1f));
            Assert.True(1.0f.LessThanOrNearlyEqual(1.05f, 0.1f));
            Assert.True(1.05f.GreaterThanOrNearlyEqual(1.0f, 0.1f));
            Assert.True(1.0f.LessThan(2.0f, 0.1f));
            Assert.False(1.0f.GreaterThan(2.0f, 0.1f));
            Assert.True(2.0f.GreaterThan(1.0f, 0.1f));
            Assert.False(1.0f.EqualOrNearlyEqual(1.1f, 0.1f));
            Assert.True(1.0f.EqualOrNearlyEqual(1.0f, 0f));

            Assert.True(float.NaN.NotEqual(float.NaN, 1f));
            Assert.False(float.NaN.EqualOrNearlyEqual(float.NaN, 1f));
            Assert.True(float.PositiveInfinity.EqualOrNearlyEqual(float.PositiveInfinity, 0.1f));
            Assert.False(float.PositiveInfinity.NotEqual(float.PositiveInfinity, 0.1f));
        }

        [Fact]
        public void Double_comparisons_within_a_strict_tolerance()
        {
            Assert.True(1.0.EqualOrNearlyEqual(1.05, 0.1));
            Assert.False(1.0.NotEqual(1.05, 0.1));
            Assert.False(1.0.LessThan(1.05, 0.1));
            Assert.True(1.0.LessThanOrNearlyEqual(1.05, 0.1));
            Assert.True(1.05.GreaterThanOrNearlyEqual(1.0, 0.1));
            Assert.True(1.0.LessThan(2.0, 0.1));
            Assert.False(1.0.GreaterThan(2.0, 0.1));
            Assert.True(2.0.GreaterThan(1.0, 0.1));
            Assert.False(1.0.EqualOrNearlyEqual(1.2, 0.1));
            Assert.True(1.0.EqualOrNearlyEqual(1.0, 0));

            Assert.True(double.NaN.NotEqual(double.NaN, 1));
            Assert.False(double.NaN.EqualOrNearlyEqual(double.NaN, 1));
            Assert.True(double.NegativeInfinity.EqualOrNearlyEqual(double.NegativeInfinity, 0.1));
            Assert.False(double.NegativeInfinity.NotEqual(double.NegativeInfinity, 0.1));
        }
    }
}
