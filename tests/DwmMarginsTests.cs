/*
 * Checks the DwmMargins value type: the IsEntireWindow flag, which reads true only when all four
 * sides are -1 and can be set or cleared; equality by value through ==, != and Equals; and the
 * text ToString produces.
 */
using Xunit;


namespace dwmLib.Tests
{
    public class DwmMarginsTests
    {
        [Fact]
        public void EntireWindowIsAllSidesAtMinusOne()
        {
            Assert.True(DwmMargins.EntireWindow.IsEntireWindow);
            Assert.Equal(new DwmMargins(-1, -1, -1, -1), DwmMargins.EntireWindow);
            // One side at 0 is enough to clear the flag.
            Assert.False(new DwmMargins(-1, -1, -1, 0).IsEntireWindow);
            Assert.False(DwmMargins.None.IsEntireWindow);

            // Setting the flag moves every side to -1
            DwmMargins margins = new DwmMargins(0, 0, 40, 0);
            margins.IsEntireWindow = true;
            Assert.True(margins == DwmMargins.EntireWindow);

            // Clearing it leaves no margins, and leaves other margins alone
            margins.IsEntireWindow = false;
            // Clearing the flag on an all -1 value resets the sides to None.
            Assert.Equal(DwmMargins.None, margins);
            margins = new DwmMargins(0, 0, 40, 0);
            margins.IsEntireWindow = false;
            Assert.Equal(new DwmMargins(0, 0, 40, 0), margins);
        }

        [Fact]
        public void MarginsCompareByValue()
        {
            Assert.True(new DwmMargins(1, 2, 3, 4) == new DwmMargins(1, 2, 3, 4));
            // Swapping the last two sides makes the values unequal, so side order matters in the
            // comparison.
            Assert.True(new DwmMargins(1, 2, 3, 4) != new DwmMargins(1, 2, 4, 3));
            Assert.True(DwmMargins.None == new DwmMargins(0));
            Assert.False(DwmMargins.None.Equals(null));
            // Equals returns false for null and for a boxed int, rather than throwing.
            Assert.False(DwmMargins.None.Equals(0));
        }

        [Fact]
        public void ToStringNamesEachSide()
        {
            // The third constructor argument, 40, appears as Top, so the argument order is left,
            // right, top, bottom.
            Assert.Equal("{Left = 0, Top = 40, Right = 0, Bottom = 0}", new DwmMargins(0, 0, 40, 0).ToString());
        }
    }
}
