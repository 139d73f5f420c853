/*
 * Holds the four margin widths handed by reference to DwmExtendFrameIntoClientArea. It has named
 * values for the whole-window case, with all sides -1, and for no glass, with all zeros. Equals
 * and the == and != operators compare all four widths, and IsEntireWindow switches between
 * whole-window mode and explicit margins.
 */
using System;


namespace dwmLib
{
    public struct DwmMargins
    {
        #region Members

        /// <summary>
        /// The field order left, right, top, bottom must match the native MARGINS layout, because
        /// the struct is marshalled as it stands.
        /// </summary>
        Int32 m_iLeftWidth;
        Int32 m_iRightWidth;
        Int32 m_iTopHeight;
        Int32 m_iBottomHeight;

        #endregion


        #region Public Properties

        public static DwmMargins EntireWindow
        {
            // Every side is -1. IsEntireWindow is true only when all four are -1, so (-1, 0, 0, 0)
            // counts as ordinary margins.
            get { return new DwmMargins(-1); }
        }

        public static DwmMargins None
        {
            get { return new DwmMargins(); }
        }

        #endregion


        #region Public Accessors

        public Int32 LeftWidth
        {
            get { return m_iLeftWidth; }
            set { m_iLeftWidth = value; }
        }

        public Int32 RightWidth
        {
            get { return m_iRightWidth; }
            set { m_iRightWidth = value; }
        }

        public Int32 TopHeight
        {
            get { return m_iTopHeight; }
            set { m_iTopHeight = value; }
        }

        public Int32 BottomHeight
        {
            get { return m_iBottomHeight; }
            set { m_iBottomHeight = value; }
        }

        public Boolean IsEntireWindow
        {
            get { return Equals(EntireWindow); }
            set
            {
                // False turns whole-window mode off with no margins; other margins stay as they are.
                DwmMargins margins = value ? EntireWindow : (IsEntireWindow ? None : this);
                // Copies the chosen value into this instance field by field. For example, false on
                // (-1, -1, -1, -1) yields all zeros, while false on (5, 5, 20, 0) leaves it
                // unchanged.
                LeftWidth = margins.LeftWidth; 
                TopHeight = margins.TopHeight; 
                RightWidth = margins.RightWidth; 
                BottomHeight = margins.BottomHeight; 
            }
        }

        #endregion
        

        #region Constructors

        public DwmMargins(Int32 global)
        {
            m_iLeftWidth = global;
            m_iRightWidth = global;
            m_iTopHeight = global;
            m_iBottomHeight = global;
        }

        /// <summary>
        /// Arguments go left, right, top, bottom, the field order, while ToString prints left, top,
        /// right, bottom.
        /// </summary>
        public DwmMargins(Int32 leftWidth, Int32 rightWidth, Int32 topHeight, Int32 bottomHeight)
        {
            m_iLeftWidth = leftWidth;
            m_iRightWidth = rightWidth;
            m_iTopHeight = topHeight;
            m_iBottomHeight = bottomHeight;
        }

        #endregion


        #region Public Methods

        public override bool Equals(Object obj)
        {
            // Null or an object of any other type is never equal, which also keeps the cast below
            // from failing.
            if (obj == null || obj.GetType() != typeof(DwmMargins))
                return false;

            DwmMargins oTmp = (DwmMargins)obj;
            return (oTmp.m_iTopHeight == this.m_iTopHeight && oTmp.m_iLeftWidth == this.m_iLeftWidth && oTmp.m_iBottomHeight == this.m_iBottomHeight && oTmp.m_iRightWidth == this.m_iRightWidth);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Both operators box their argument and call Equals(Object).
        /// </summary>
        public static bool operator ==(DwmMargins objOne, DwmMargins objTwo)
        {
            return (objOne.Equals(objTwo));
        }

        public static bool operator !=(DwmMargins objOne, DwmMargins objTwo)
        {
            return (!objOne.Equals(objTwo));
        }

        public override String ToString()
        {
            // Doubled braces print literal braces, and invariant culture keeps number formatting
            // the same on every system.
            return String.Format(System.Globalization.CultureInfo.InvariantCulture, "{{Left = {0}, Top = {1}, Right = {2}, Bottom = {3}}}", m_iLeftWidth, m_iTopHeight, m_iRightWidth, m_iBottomHeight);
        }

        #endregion
    }
}
