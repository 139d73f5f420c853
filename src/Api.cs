/*
 * Declares the native Windows entry points and constants used for Desktop Window Manager glass
 * effects: DWM calls, a RedrawWindow import, window message and hit-test values, theme part ids
 * and key event flags. The DWM imports use PreserveSig = false, so a failing HRESULT surfaces as
 * an exception and the declared return value comes from the function's last out parameter.
 * RedrawWindow instead returns its raw result. The two DWM structures are declared as classes, so
 * passing them by value hands the native side a pointer.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Drawing;
using System.Windows.Forms;


namespace dwmLib
{
    class Api
    {
        /// <summary>
        /// HRESULT success code, where zero means success.
        /// </summary>
        internal const int S_OK = 0;

        /// <summary>
        /// Hit-test results for a WM_NCHITTEST reply, held as IntPtr because a window procedure
        /// returns a pointer-sized value. HTCAPTION makes the system treat the point as title bar
        /// so the window can be dragged there, and HTTRANSPARENT passes the hit to the window
        /// beneath.
        /// </summary>
        public static readonly IntPtr HTTRANSPARENT = new IntPtr(-1);
        public static readonly IntPtr HTCLIENT = new IntPtr(1);
        public static readonly IntPtr HTCAPTION = new IntPtr(2);
        /// <summary>
        /// Pointer-sized 0 and 1 for returning Win32 BOOL results from message handling.
        /// </summary>
        public static readonly IntPtr FALSE = (IntPtr)0;
        public static readonly IntPtr TRUE = (IntPtr)1;

        /// <summary>
        /// Library names for DllImport, which adds the .dll extension when loading.
        /// </summary>
        internal const String DwmApi = "DwmApi";
        internal const String UxTheme = "UxTheme";
        internal const String User32 = "User32";
        internal const String Gdi32 = "Gdi32";

        /// <summary>
        /// Notifications sent when the theme, composition state, non-client rendering, colorization
        /// color or maximized state changes.
        /// </summary>
        internal const int WM_THEMECHANGED = 0x031A;
        internal const int WM_DWMCOMPOSITIONCHANGED = 0x031E;
        internal const int WM_DWMNCRENDERINGCHANGED = 0x031F;
        internal const int WM_DWMCOLORIZATIONCOLORCHANGED = 0x0320;
        internal const int WM_DWMWINDOWMAXIMIZEDCHANGE = 0x0321;

        internal const int WM_NCHITTEST = 0x0084;

        /// <summary>
        /// Visual-style part id for the bottom window frame, with its active and inactive state
        /// ids.
        /// </summary>
        internal const int WP_FRAMEBOTTOM = 9;
        internal const int FS_ACTIVE = 1;
        internal const int FS_INACTIVE = 2;

        /// <summary>
        /// Flags for synthesized keyboard events: extended key and key release.
        /// </summary>
        internal const int KEYEVENTF_EXTENDEDKEY = 0x0001;
        internal const int KEYEVENTF_KEYUP = 0x0002;

        #region Structs

        /// <summary>
        /// Sequential layout keeps the field order matching the native struct. DWM reads only the
        /// fields whose bit is set in dwFlags, so a field set without its flag is ignored.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal class DWM_THUMBNAIL_PROPERTIES
        {
            public const uint DWM_TNP_RECTDESTINATION = 0x00000001;
            public const uint DWM_TNP_RECTSOURCE = 0x00000002;
            public const uint DWM_TNP_OPACITY = 0x00000004;
            public const uint DWM_TNP_VISIBLE = 0x00000008;
            public const uint DWM_TNP_SOURCECLIENTAREAONLY = 0x00000010;
            public uint dwFlags;
            public RECT rcDestination;
            public RECT rcSource;
            /// <summary>
            /// Opacity from 0, fully transparent, to 255, opaque.
            /// </summary>
            public byte opacity;
            [MarshalAs(UnmanagedType.Bool)]
            public bool fVisible;
            [MarshalAs(UnmanagedType.Bool)]
            public bool fSourceClientAreaOnly;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal class DWM_BLURBEHIND
        {
            public const uint DWM_BB_ENABLE = 0x00000001;
            public const uint DWM_BB_BLURREGION = 0x00000002;
            public const uint DWM_BB_TRANSITIONONMAXIMIZED = 0x00000004;
            public uint dwFlags;
            [MarshalAs(UnmanagedType.Bool)]
            public bool fEnable;
            /// <summary>
            /// Region handle limiting the blur, read only when DWM_BB_BLURREGION is set in dwFlags.
            /// </summary>
            public IntPtr hRegionBlur;
            [MarshalAs(UnmanagedType.Bool)]
            public bool fTransitionOnMaximized;
        }

        /// <summary>
        /// Win32 RECT in edge form: right and bottom are coordinates, not sizes, so new RECT(10,
        /// 20, 110, 70) covers 100 by 50 pixels.
        /// </summary>
        public struct RECT
        {
            public int left, top, right, bottom;
            public RECT(int left, int top, int right, int bottom)
            {
                this.left = left;
                this.top = top;
                this.right = right;
                this.bottom = bottom;
            }
        }

        #endregion
        #region DwmApi

        // http://msdn.microsoft.com/en-us/library/aa969508(VS.85).aspx
        [DllImport(DwmApi, EntryPoint = "DwmEnableBlurBehindWindow", PreserveSig = false)]
        public static extern void DwmEnableBlurBehindWindow(IntPtr hWnd, DWM_BLURBEHIND pBlurBehind);

        // http://msdn.microsoft.com/en-us/library/aa969512(VS.85).aspx
        [DllImport(DwmApi, EntryPoint = "DwmExtendFrameIntoClientArea", PreserveSig = false)]
        public static extern void DwmExtendFrameIntoClientArea(IntPtr hWnd, ref DwmMargins pMargins);
        
        // http://msdn.microsoft.com/en-us/library/aa969518(VS.85).aspx
        [DllImport(DwmApi, EntryPoint = "DwmIsCompositionEnabled", PreserveSig = false)]
        public static extern bool DwmIsCompositionEnabled();

        // http://msdn.microsoft.com/en-us/library/aa969519(VS.85).aspx
        [DllImport(DwmApi, EntryPoint = "DwmEnableComposition", PreserveSig = false)]
        public static extern void DwmEnableComposition(bool bEnable);

        // http://msdn.microsoft.com/en-us/library/aa969514(VS.85).aspx
        [DllImport(DwmApi, EntryPoint = "DwmGetColorizationColor", PreserveSig = false)]
        public static extern void DwmGetColorizationColor(out int pcrColorization, [MarshalAs(UnmanagedType.Bool)] out bool pfOpaqueBlend);

        // http://msdn.microsoft.com/en-us/library/aa969510(VS.85).aspx
        [DllImport(DwmApi, EntryPoint = "DwmRegisterThumbnail", PreserveSig = false)]
        public static extern IntPtr DwmRegisterThumbnail(IntPtr dest, IntPtr source);

        // http://msdn.microsoft.com/en-us/library/aa969520(VS.85).aspx
        [DllImport(DwmApi, EntryPoint = "DwmUnregisterThumbnail", PreserveSig = false)]
        public static extern void DwmUnregisterThumbnail(IntPtr hThumbnail);

        // http://msdn.microsoft.com/en-us/library/aa969521(VS.85).aspx
        [DllImport(DwmApi, EntryPoint = "DwmUpdateThumbnailProperties", PreserveSig = false)]
        public static extern void DwmUpdateThumbnailProperties(IntPtr hThumbnail, DWM_THUMBNAIL_PROPERTIES props);

        // http://msdn.microsoft.com/en-us/library/aa969515(VS.85).aspx
        [DllImport(DwmApi, EntryPoint = "DwmQueryThumbnailSourceSize", PreserveSig = false)]
        public static extern void DwmQueryThumbnailSourceSize(IntPtr hThumbnail, out Size size);

        #endregion
        #region User32

        /// <summary>
        /// Returns nonzero on success. Passing IntPtr.Zero for both the rectangle and the region
        /// applies the flags to the whole client area.
        /// </summary>
        [DllImport(User32, EntryPoint = "RedrawWindow")]
        public static extern int RedrawWindow(IntPtr hwnd, IntPtr rcUpdate, IntPtr hrgnUpdate, int flags);

        #endregion
    }
}
