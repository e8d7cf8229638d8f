using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Alnenia
{
    static class Program
    {
        /// <summary>
        /// Start programu; pierwszy parametr to nazwa połączenia z bazą danych.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // klucz autostartu, który dlgParProg odczytuje i zapisuje
            Registry.CurrentUser.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run").Close();

            if (args.Length > 0)
            {
                ParBaza.BazaPolaczenie = args[0];
            }
            Application.Run(new karPLANER());
        }
    }
}
