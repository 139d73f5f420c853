/*
 * Builds a window with a status label and a Restore button, applies glass margins through
 * Dwm.Glass for this form when it loads, and calls Restore on the same settings when the button is
 * clicked. Both handlers then refresh the label so it shows DWM availability, composition state
 * and the margins stored for the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using dwmLib;


namespace Example
{
    // A form that extends the glass 40 pixels into its top, as a caller of dwmLib would.
    class ExampleForm : Form
    {
        #region Members

        Label _status = new Label();
        Button _restore = new Button();

        #endregion


        #region Constructors

        public ExampleForm()
        {
            Text = "dwmLib example";
            ClientSize = new Size(420, 200);

            _status.SetBounds(12, 60, 396, 80);
            _restore.SetBounds(12, 150, 100, 30);
            _restore.Text = "Restore";
            _restore.Click += new EventHandler(OnRestore);
            Controls.Add(_status);
            Controls.Add(_restore);

            // The margins are applied from the Load handler, which runs just before the form is
            // first shown.
            Load += new EventHandler(OnLoad);
        }

        #endregion


        #region Private Methods

        private void OnLoad(Object sender, EventArgs e)
        {
            // The constructor takes left, right, top, bottom, as the ToString test shows, so 40 is
            // the top side.
            Dwm.Glass[this].Margins = new DwmMargins(0, 0, 40, 0);
            ShowStatus();
        }

        private void OnRestore(Object sender, EventArgs e)
        {
            Dwm.Glass[this].Restore();
            ShowStatus();
        }

        private void ShowStatus()
        {
            // Margins print through DwmMargins.ToString, for example {Left = 0, Top = 40, Right =
            // 0, Bottom = 0} after load.
            _status.Text = "DwmAvailable: " + Dwm.DwmAvailable
                + "\nCompositionEnabled: " + Dwm.CompositionEnabled
                + "\nMargins: " + Dwm.Glass[this].Margins;
        }

        #endregion


        /// <summary>
        /// Windows Forms needs a single-threaded apartment on its UI thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new ExampleForm());
        }
    }
}
