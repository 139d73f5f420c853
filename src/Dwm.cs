using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;


namespace dwmLib
{
    public class Dwm
    {
        #region Members

        /// <summary>
        /// One shared helper serves the whole process, so settings remembered for a form stay in
        /// place across calls.
        /// </summary>
        static GlassHelper _glass = new GlassHelper();

        #endregion
        #region Public Properties
        
        // call this with a Form to get GlassSettings
        public static GlassHelper Glass 
        {
            get { return _glass; }
        }

        public static bool CompositionEnabled
        {
            set
            {
                // With this check, the call into DwmApi is skipped on systems where
                // DwmAvailable is false, and the setter then does nothing.
                if (DwmAvailable)
                    Api.DwmEnableComposition(value);
            }
            get
            {
                // The availability check comes first and short-circuits, so
                // DwmIsCompositionEnabled is only called when DwmAvailable is true.
                return DwmAvailable && Api.DwmIsCompositionEnabled();
            }
        }

        public static bool DwmAvailable
        {
            get
            {
                System.Version ver = System.Environment.OSVersion.Version;
                // Each of the three version parts is compared on its own, and all three must pass.
                return (ver.Major >= 6 && ver.Minor >= 0 && ver.Build >= 5384);
            }
        }

        #endregion
    }

    public class GlassHelper
    {
        #region Members

        /// <summary>
        /// Entries are keyed by window handle and removed when that window is destroyed, so a form
        /// gets back the same settings object while its window lives.
        /// </summary>
        Dictionary<IntPtr, GlassSettings> _settingsMap = new Dictionary<IntPtr, GlassSettings>();

        #endregion


        #region Public Properties

        public GlassSettings this[Form form]
        {
            get
            {
                if (form == null)
                    throw new ArgumentNullException();

                // Reading form.Handle creates the window handle if it does not exist yet, so the
                // form has a handle as soon as it is looked up.
                if (!_settingsMap.ContainsKey(form.Handle))
                {
                    IntPtr handle = form.Handle;
                    _settingsMap[handle] = new GlassSettings(form);
                    // A recreated or reused handle then gets new settings, and closed forms are let go
                    form.HandleDestroyed += delegate { _settingsMap.Remove(handle); };
                }

                return _settingsMap[form.Handle];
            }
        }

        #endregion
    }

    public class GlassSettings
    {
        #region Members

        Form _form;
        IntPtr _hwnd;
        DwmMargins _margins;

        #endregion


        #region Public Properties

        public GlassSettings(Form form)
        {
            _form = form;
            // The handle is captured once here and is used for every later DWM and redraw call.
            _hwnd = _form.Handle;
        }

        public IntPtr Handle
        {
            get { return _hwnd; }
        }

        public DwmMargins Margins
        {
            get {return _margins;}
            // Assigning the margins extends the frame right away rather than only storing the
            // value.
            set { Extend(value); }
        }

        #endregion


        #region Public Methods

        public void Extend(DwmMargins margins)
        {
            // We store it here so we can remember the margins
            _margins = margins;

            // extend the margins if composition is enabled, and if it's not enabled,
            // the painting of the Form will be controlled by the application again,
            // since the FormPaint handler will not get added in this case
            if (_form != null && Enabled)
            {
                // Handling the form painting makes manually painting the form possible
                _form.Paint -= new PaintEventHandler(OnPaint);
                // Removing the handler before adding it keeps at most one subscription, however
                // many times Extend is called.
                _form.Paint += new PaintEventHandler(OnPaint);

                // We also want to handle resizing, since the glass should be repainted on resize
                _form.Resize -= new EventHandler(OnResize);

                // The resize handler is only attached when the margins are not the whole window.
                if (_margins != DwmMargins.EntireWindow)
                    _form.Resize += new EventHandler(OnResize);
                
                // The actual method that extends the Glass into the client area
                Api.DwmExtendFrameIntoClientArea(_hwnd, ref _margins);
            }
            
            // remember to redraw even if dwm is not enabled/available
            Api.RedrawWindow(_hwnd, IntPtr.Zero, IntPtr.Zero, 0x0001 | 0x0004 | 0x0080);
        }
        
        public bool Enabled
        {
            get { return Dwm.CompositionEnabled; }
            set
            {
                // When DWM is not available, the assignment is ignored and no exception is raised.
                if (Dwm.DwmAvailable)
                    Dwm.CompositionEnabled = value;
            }
        }

        // form is closed or no longer needed, undo the glass
        public void Restore()
        {
            // do nothing if dwm is not available
            if (!Dwm.DwmAvailable)
                return;

            // Extending with zero margins draws the frame back to its normal size. When
            // composition is off, only the stored value is reset.
            if (Enabled)
                Extend(DwmMargins.None);
            else
                _margins = DwmMargins.None;

            // stop handling painting the form ourselves, after Extend has added the handlers again
            if (_form != null)
            {
                _form.Paint -= new PaintEventHandler(OnPaint);
                _form.Resize -= new EventHandler(OnResize);
            }
        }

        public bool ExtendedAreaIsDragable
        {
            get { return true; }
        }

        #endregion


        #region Private Methods

        // This method paints the extended glass regions of the form black,
        // so that they are rendered as glass.
        private void OnPaint(Object sender, PaintEventArgs e)
        {
            // A frame covering the whole window has negative widths, so the rectangle math below
            // would not apply; the full client area is filled instead.
            if (_margins.IsEntireWindow)
            {
                // Paint the Form black if the whole window should glass
                e.Graphics.FillRectangle(Brushes.Black, _form.ClientRectangle);
            }
            else
            {
                Rectangle rect = new Rectangle(0, 0, _form.ClientSize.Width, _margins.TopHeight);
                // Only the strips that overlap the clip region are filled, so partial repaints do
                // not draw more than they need to.
                if (rect.IntersectsWith(e.ClipRectangle))
                    e.Graphics.FillRectangle(Brushes.Black, rect);
                

                rect = new Rectangle(0, 0, _margins.LeftWidth, _form.ClientSize.Height);
                if (rect.IntersectsWith(e.ClipRectangle))
                    e.Graphics.FillRectangle(Brushes.Black, rect);
                

                // The bottom strip is placed from the lower edge; for example, a client height of
                // 300 and a bottom height of 40 give a strip starting at y = 260.
                rect = new Rectangle(0, (_form.ClientSize.Height - _margins.BottomHeight), _form.ClientSize.Width, _margins.BottomHeight); 
                if (rect.IntersectsWith(e.ClipRectangle))
                    e.Graphics.FillRectangle(Brushes.Black, rect);
                
                    
                // The right strip starts at the client width minus its width; for example, 500 -
                // 20 gives x = 480.
                rect = new Rectangle(_form.ClientSize.Width - _margins.RightWidth, 0, _margins.RightWidth, _form.ClientSize.Height);
                if (rect.IntersectsWith(e.ClipRectangle))
                    e.Graphics.FillRectangle(Brushes.Black, rect);
            }
        }

        private void OnResize(Object sender, EventArgs e)
        {
            // Redraw the form when it's resized, so that it's always fully painted
            Api.RedrawWindow(_hwnd, IntPtr.Zero, IntPtr.Zero, 0x0001 | 0x0004 | 0x0080);
        }

        #endregion
    }
}
