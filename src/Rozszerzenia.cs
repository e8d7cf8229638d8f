/*
 * Reflection reaches Control's protected DoubleBuffered property, which DataGridView does not
 * expose, to switch double buffering.
 */
using System.Reflection;
using System.Windows.Forms;

namespace Alnenia
{
    static class Rozszerzenia
    {
        // włącza chronioną właściwość DoubleBuffered kontrolki
        public static void DoubleBuffered(this DataGridView grid, bool par_wlacz)
        {
            typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(grid, par_wlacz, null);
        }
    }
}
