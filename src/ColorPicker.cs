/*
 * A combo box of named colours in which item 0 stands for DefaultColor and each later item is a
 * KnownColor name that Color.FromName turns back into a colour. SelectedValue and SelectedText map
 * between colours, names and indices, and OnDrawItem paints a colour swatch beside each name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Alnenia
{
    /// <summary>
    /// Lista kolorów rysowana z próbką koloru; pierwsza pozycja "(domyślny)" oznacza DefaultColor.
    /// </summary>
    public class ColorPicker : ComboBox
    {
        public const string Domyslny = "(domyślny)";

        public ColorPicker()
        {
            Items.Add(Domyslny);
            foreach (KnownColor kolor in Enum.GetValues(typeof(KnownColor)))
            {
                // System colours and Transparent are left out, so every index above 0 holds a
                // plain named colour.
                if (!Color.FromKnownColor(kolor).IsSystemColor && kolor != KnownColor.Transparent)
                    Items.Add(kolor.ToString());
            }
        }

        public Color DefaultColor { get; set; }

        // wybrany kolor; DefaultColor dla pozycji domyślnej i braku wyboru
        public new Color SelectedValue
        {
            get { return SelectedIndex > 0 ? Color.FromName((string)SelectedItem) : DefaultColor; }
            // A colour whose name is not in the list, such as one built from ARGB values, finds no
            // item; IndexOf gives -1 and SelectedText falls back to index 0, the default entry.
            set { SelectedText = value == DefaultColor ? Domyslny : value.Name; }
        }

        // nazwa wybranego koloru; nieznana nazwa wybiera pozycję domyślną
        public new string SelectedText
        {
            get { return SelectedIndex < 0 ? "" : (string)SelectedItem; }
            set { SelectedIndex = Math.Max(0, Items.IndexOf(value)); }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                Color kolor = e.Index == 0 ? DefaultColor : Color.FromName((string)Items[e.Index]);
                // For a 17-pixel row at x 0 the swatch is 20 by 12 at (2, 2), and the name starts
                // at x 26.
                Rectangle probka = new Rectangle(e.Bounds.Left + 2, e.Bounds.Top + 2, 20, e.Bounds.Height - 5);
                using (SolidBrush pedzel = new SolidBrush(kolor))
                    e.Graphics.FillRectangle(pedzel, probka);
                e.Graphics.DrawRectangle(Pens.Black, probka);
                TextRenderer.DrawText(e.Graphics, (string)Items[e.Index], e.Font, new Point(probka.Right + 4, e.Bounds.Top), e.ForeColor);
            }
            e.DrawFocusRectangle();
        }
    }
}
