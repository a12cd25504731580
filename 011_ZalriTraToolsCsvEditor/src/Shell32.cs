/*
 * Declares the Windows shell call SHGetFileInfo, the structure it fills, and the flags that
 * request an icon and pick its size. The two string fields are fixed buffers of 260 and 80
 * characters, so the structure keeps a fixed size.
 */
using System;
using System.Runtime.InteropServices;

namespace ZalriTra.ToolsCsvEditor
{
    public static class Shell32
    {
        /// <summary>
        /// SHGFI_ICON is combined with one size flag. LARGEICON is zero, so leaving out the size
        /// flag gives the large icon.
        /// </summary>
        public const uint SHGFI_ICON = 0x000000100;     // ICON
        public const uint SHGFI_LARGEICON = 0x000000000;     // LARGEICON
        public const uint SHGFI_SMALLICON = 0x000000001;     // SMALLICON

        [DllImport("shell32.dll")]
        public static extern IntPtr SHGetFileInfo(
            string pszPath,
            uint dwFileAttributes,
            ref SHFILEINFO psfi,
            uint cbSizeFileInfo,
            uint uFlags
        );

        public struct SHFILEINFO
        {
            public IntPtr hIcon;            // out: icon
            public int iIcon;               // out: icon index
            public uint dwAttributes;       // out: SFGAO_ flags
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;    // out: display name (or path)
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;       // out: type name
        }
    }
}
