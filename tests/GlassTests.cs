/*
 * Exercises Dwm and the per-form GlassSettings where DWM reports as unavailable. The tests check
 * that the composition and glass Enabled setters have no effect there, and that Dwm.Glass hands
 * back one settings object per form, tied to that form's handle, with null rejected. They also
 * check that margins set through the Margins property or through Extend are stored and read back,
 * and that Restore leaves stored margins untouched when DWM is absent.
 */
using System;
using System.Windows.Forms;
using Xunit;


namespace dwmLib.Tests
{
    // Shows real forms, so it needs a display (xvfb-run) and the User32 stand-in from stubs/.
    public class GlassTests
    {
        [Fact]
        public void CompositionIsOffWithoutDwm()
        {
            using (Form form = new Form())
            {
                // The assertions in this test depend on DwmAvailable reading false; with DWM
                // present the first one fails.
                Assert.False(Dwm.DwmAvailable);
                Assert.False(Dwm.CompositionEnabled);
                Assert.False(Dwm.Glass[form].Enabled);

                // Both setters are ignored where DWM is unavailable
                Dwm.CompositionEnabled = true;
                Dwm.Glass[form].Enabled = true;
                Assert.False(Dwm.CompositionEnabled);
                Assert.False(Dwm.Glass[form].Enabled);
            }
        }

        [Fact]
        public void EachFormHasItsOwnSettings()
        {
            using (Form first = new Form())
            using (Form second = new Form())
            {
                GlassSettings settings = Dwm.Glass[first];
                // Repeated lookups for one form return the same instance, so settings persist
                // between calls.
                Assert.Same(settings, Dwm.Glass[first]);
                Assert.NotSame(settings, Dwm.Glass[second]);
                // Reading first.Handle creates the window handle if needed, so this works without
                // showing the form.
                Assert.Equal(first.Handle, settings.Handle);
                Assert.Equal(second.Handle, Dwm.Glass[second].Handle);
                // A null form throws instead of yielding settings.
                Assert.Throws<ArgumentNullException>(() => Dwm.Glass[null]);
            }
        }

        [Fact]
        public void ExtendStoresTheMargins()
        {
            using (Form form = new Form())
            {
                // The form is shown first so the margins are set on a visible window.
                form.Show();
                Dwm.Glass[form].Margins = new DwmMargins(0, 0, 40, 0);
                Assert.Equal(new DwmMargins(0, 0, 40, 0), Dwm.Glass[form].Margins);

                // Extend stores its argument as the new Margins, replacing the 40-pixel top set
                // above.
                Dwm.Glass[form].Extend(DwmMargins.EntireWindow);
                Assert.Equal(DwmMargins.EntireWindow, Dwm.Glass[form].Margins);
            }
        }

        [Fact]
        public void RestoreWithoutDwmKeepsTheMargins()
        {
            using (Form form = new Form())
            {
                form.Show();
                Dwm.Glass[form].Margins = new DwmMargins(10);
                // With DWM unavailable, the margins from new DwmMargins(10) survive this call.
                Dwm.Glass[form].Restore();
                Assert.Equal(new DwmMargins(10), Dwm.Glass[form].Margins);
            }
        }
    }
}
