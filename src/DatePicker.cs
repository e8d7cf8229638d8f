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

        // ustawienie wartości, także pustej, zawsze zgłasza ValueChanged
        public new DateTime? Value
        {
            get { return pusty ? (DateTime?)null : base.Value; }
            set
            {
                if (value == null)
                {
                    Pokaz(true);
                    base.OnValueChanged(EventArgs.Empty);
                }
                else if (base.Value == value.Value)
                    OnValueChanged(EventArgs.Empty);
                else
                    base.Value = value.Value;
            }
        }

        private void Pokaz(bool par_pusty)
        {
            pusty = par_pusty;
            Format = pusty ? DateTimePickerFormat.Custom : DateTimePickerFormat.Short;
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            Pokaz(false);
            base.OnValueChanged(eventargs);
        }

        // data wybrana z kalendarza wypełnia puste pole, także gdy jest tą ukrytą
        protected override void OnCloseUp(EventArgs eventargs)
        {
            if (pusty) OnValueChanged(EventArgs.Empty);
            base.OnCloseUp(eventargs);
        }
    }
}
