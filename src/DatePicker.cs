using System;
using System.Windows.Forms;

namespace Alnenia
{
    /// <summary>
    /// Pole daty, które może być puste (Value == null) i wtedy nic nie pokazuje.
    /// </summary>
    public class DatePicker : DateTimePicker
    {
        private bool pusty = true;

        // ustawienie wartości, także pustej, zawsze zgłasza ValueChanged; kalendarz pustego pola
        // otwiera się na dzisiejszej dacie
        public new DateTime? Value
        {
            get { return pusty ? (DateTime?)null : base.Value; }
            set
            {
                Pokaz(value == null);
                DateTime data = value ?? DateTime.Today;
                if (base.Value == data)
                    OnValueChanged(EventArgs.Empty);
                else
                    base.Value = data;
            }
        }

        private void Pokaz(bool par_pusty)
        {
            pusty = par_pusty;
            Format = pusty ? DateTimePickerFormat.Custom : DateTimePickerFormat.Short;
        }

        // data wybrana z kalendarza wypełnia puste pole
        protected override void OnCloseUp(EventArgs eventargs)
        {
            if (pusty)
            {
                Pokaz(false);
                OnValueChanged(EventArgs.Empty);
            }
            base.OnCloseUp(eventargs);
        }
    }
}
