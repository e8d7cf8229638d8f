/*
 * Asks the Windows shell for the icon it shows for a file name and returns a managed copy of it.
 * SHGFI_USEFILEATTRIBUTES with FILE_ATTRIBUTE_NORMAL makes the shell judge by the name alone, so
 * the file need not exist.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Alnenia
{
    /// <summary>
    /// Ikona powłoki systemu dla rodzaju pliku (SHGetFileInfo), 16 lub 32 piksele.
    /// </summary>
    class FileIconLoader
    {
        private const uint SHGFI_ICON = 0x100;
        private const uint SHGFI_SMALLICON = 0x1;
        private const uint SHGFI_USEFILEATTRIBUTES = 0x10;
        private const uint FILE_ATTRIBUTE_NORMAL = 0x80;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }

        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);

        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        public static Icon GetFileIcon(string par_nazwa, bool par_duza)
        {
            SHFILEINFO info = new SHFILEINFO();
            // For a small icon the flags are 0x100 | 0x10 | 0x1 = 0x111; for a large one they are
            // 0x110.
            uint flagi = SHGFI_ICON | SHGFI_USEFILEATTRIBUTES | (par_duza ? 0 : SHGFI_SMALLICON);
            // cbFileInfo gives the API the size of the marshalled struct, which the fixed 260 and
            // 80 character buffers determine.
            SHGetFileInfo(par_nazwa, FILE_ATTRIBUTE_NORMAL, ref info, (uint)Marshal.SizeOf(info), flagi);
            // kopia ikony, bo uchwyt systemowy zostaje zwolniony
            Icon ikona = (Icon)Icon.FromHandle(info.hIcon).Clone();
            DestroyIcon(info.hIcon);
            return ikona;
        }
    }
}
