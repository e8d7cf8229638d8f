using System;
using System.Globalization;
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

        // pole ma zawsze format własny: zmiana Format odtwarza w Mono okno pola, które traci klawiaturę
        private void Pokaz(bool par_pusty)
        {
            pusty = par_pusty;
            Format = DateTimePickerFormat.Custom;
            CustomFormat = pusty ? " " : CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
            Invalidate();
        }

        // puste pole wypełnia pokazany dzień: kliknięcie w pole, otwarcie kalendarza lub data z niego
        // wybrana (Mono nie zgłasza CloseUp); kalendarz i strzałki zmieniają go dalej
        private void Wypelnij()
        {
            if (pusty)
            {
                Pokaz(false);
                OnValueChanged(EventArgs.Empty);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Wypelnij();
            base.OnMouseDown(e);
        }

        protected override void OnDropDown(EventArgs eventargs)
        {
            Wypelnij();
            base.OnDropDown(eventargs);
        }

        protected override void OnCloseUp(EventArgs eventargs)
        {
            Wypelnij();
            base.OnCloseUp(eventargs);
        }
    }
}
