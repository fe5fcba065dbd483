/*
 * Declares P/Invoke entry points into the Desktop Window Manager and visual styles APIs, along
 * with the structs, enum and flag bits they take. With PreserveSig false, the two dwmapi calls
 * throw on a failing HRESULT and DwmIsCompositionEnabled returns its output flag as a bool.
 */
using System;
using System.Runtime.InteropServices;



namespace WpfWordsLearner.Interop
{
    public class DWM
    {
        /// <summary>
        /// Sequential layout keeps the field order matching the native MARGINS, one width per
        /// window edge.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MARGINS
        {
            public int Left;
            public int Right;
            public int Top;
            public int Bottom;
        }

        [DllImport("dwmapi.dll", EntryPoint = "DwmExtendFrameIntoClientArea", PreserveSig = false)]
        public static extern void DwmExtendFrameIntoClientArea(IntPtr hWnd, ref MARGINS Margins);

        [DllImport("dwmapi.dll", EntryPoint = "DwmIsCompositionEnabled", PreserveSig = false)]
        public static extern bool DwmIsCompositionEnabled();

        /// <summary>
        /// Unlike the dwmapi calls, this one returns its HRESULT as an int instead of throwing.
        /// </summary>
        [DllImport("UxTheme.dll", EntryPoint = "SetWindowThemeAttribute")]
        public static extern int SetWindowThemeAttribute(IntPtr hWnd, WindowThemeAttributeType wtype, ref WTA_OPTIONS attributes, uint size);

        public enum WindowThemeAttributeType
        { 
            WTA_NONCLIENT = 1,
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct WTA_OPTIONS
        { 
            /// <summary>
            /// Mask picks which WTNCA bits to change and Flags gives their values, so the bit
            /// constants below can be combined with OR.
            /// </summary>
            public uint Flags;
            public uint Mask;
        }

        public static uint WTNCA_NODRAWCAPTION = 0x00000001;
        public static uint WTNCA_NODRAWICON = 0x00000002;
        public static uint WTNCA_NOSYSMENU = 0x00000004;
        public static uint WTNCA_NOMIRRORHELP = 0x00000008;

    }
}
