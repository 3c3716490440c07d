/*
 * Imports the comctl32 property-sheet entry point, which displays a filled PROPSHEETHEADER
 * natively.
 */
using System;
using System.Runtime.InteropServices;

namespace Jalbevo.MSTask
{
    public class comctl32
    {
        [DllImport("comctl32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr PropertySheetW([In, MarshalAs(UnmanagedType.Struct)] ref PROPSHEETHEADER psh);
    }

}
