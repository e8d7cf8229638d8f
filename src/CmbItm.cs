namespace Alnenia
{
    /// <summary>
    /// Pozycja listy rozwijanej z wartością liczbową: DisplayMember "Display", ValueMember "Value".
    /// </summary>
    public class CmbItmNumVal
    {
        public CmbItmNumVal(string par_display, long par_value, string par_dane)
        {
            Display = par_display;
            Value = par_value;
            Dane = par_dane;
        }

        public string Display { get; private set; }
        public long Value { get; private set; }
        public string Dane { get; private set; }
    }

    /// <summary>
    /// Pozycja listy rozwijanej z wartością tekstową.
    /// </summary>
    public class CmbItmStrVal
    {
        public CmbItmStrVal(string par_display, string par_value, string par_dane)
        {
            Display = par_display;
            Value = par_value;
            Dane = par_dane;
        }

        public string Display { get; private set; }
        public string Value { get; private set; }
        public string Dane { get; private set; }
    }
}
