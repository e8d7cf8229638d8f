// Grafika programu: puste obrazy zastępcze (brak oryginalnych grafik).
namespace Alnenia.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("Alnenia.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap aktualizuj
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("aktualizuj", resourceCulture); }
        }

        internal static System.Drawing.Bitmap baza
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("baza", resourceCulture); }
        }

        internal static System.Drawing.Bitmap bold
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("bold", resourceCulture); }
        }

        internal static System.Drawing.Bitmap cofnij
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("cofnij", resourceCulture); }
        }

        internal static System.Drawing.Bitmap dodaj
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("dodaj", resourceCulture); }
        }

        internal static System.Drawing.Bitmap dol
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("dol", resourceCulture); }
        }

        internal static System.Drawing.Bitmap edytuj
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("edytuj", resourceCulture); }
        }

        internal static System.Drawing.Bitmap exit
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("exit", resourceCulture); }
        }

        internal static System.Drawing.Bitmap gora
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("gora", resourceCulture); }
        }

        internal static System.Drawing.Bitmap italic
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("italic", resourceCulture); }
        }

        internal static System.Drawing.Bitmap kopiuj
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("kopiuj", resourceCulture); }
        }

        internal static System.Drawing.Bitmap nodeadd
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("nodeadd", resourceCulture); }
        }

        internal static System.Drawing.Bitmap odswiez
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("odswiez", resourceCulture); }
        }

        internal static System.Drawing.Bitmap oprogramie
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("oprogramie", resourceCulture); }
        }

        internal static System.Drawing.Bitmap otworz
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("otworz", resourceCulture); }
        }

        internal static System.Drawing.Bitmap parametry
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("parametry", resourceCulture); }
        }

        internal static System.Drawing.Bitmap pomoc
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pomoc", resourceCulture); }
        }

        internal static System.Drawing.Bitmap przywroc
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("przywroc", resourceCulture); }
        }

        internal static System.Drawing.Bitmap pytanie
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pytanie", resourceCulture); }
        }

        internal static System.Drawing.Bitmap slownik
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("slownik", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sort_az
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sort_az", resourceCulture); }
        }

        internal static System.Drawing.Bitmap status
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("status", resourceCulture); }
        }

        internal static System.Drawing.Bitmap strikethrough
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("strikethrough", resourceCulture); }
        }

        internal static System.Drawing.Bitmap underline
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("underline", resourceCulture); }
        }

        internal static System.Drawing.Bitmap usun
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("usun", resourceCulture); }
        }

        internal static System.Drawing.Bitmap website
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("website", resourceCulture); }
        }

        internal static System.Drawing.Bitmap widok
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("widok", resourceCulture); }
        }

        internal static System.Drawing.Bitmap wklej
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("wklej", resourceCulture); }
        }

        internal static System.Drawing.Bitmap wlasciwosci
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("wlasciwosci", resourceCulture); }
        }

        internal static System.Drawing.Bitmap wyslij
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("wyslij", resourceCulture); }
        }

        internal static System.Drawing.Bitmap wytnij
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("wytnij", resourceCulture); }
        }

        internal static System.Drawing.Bitmap zamknij
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("zamknij", resourceCulture); }
        }

        internal static System.Drawing.Bitmap zapisz
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("zapisz", resourceCulture); }
        }

        internal static System.Drawing.Bitmap zaznacz
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("zaznacz", resourceCulture); }
        }
    }
}
