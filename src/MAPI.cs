/*
 * Builds a Simple MAPI message from collected recipients and attachments and hands it to
 * MAPISendMail, which opens the mail client's compose window. The Add methods fill two lists;
 * SendMailPopup copies them into unmanaged arrays, points the message at them, makes the call and
 * frees the arrays afterwards. The lists are never cleared, so a later call sends the same
 * recipients and files again.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Alnenia
{
    /// <summary>
    /// Nowa wiadomość programu pocztowego przez Simple MAPI (MAPISendMail z oknem wiadomości).
    /// </summary>
    class MAPI
    {
        private const int MAPI_LOGON_UI = 0x1;
        private const int MAPI_DIALOG = 0x8;
        private const int MAPI_TO = 1;

        [DllImport("MAPI32.DLL")]
        private static extern int MAPISendMail(IntPtr sesja, IntPtr okno, MapiMessage wiadomosc, int flagi, int zarezerwowane);

        /// <summary>
        /// Declared as a class so the marshaller passes MapiMessage by reference, as MAPISendMail
        /// expects a pointer to the message.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiMessage
        {
            public int reserved;
            public string subject;
            public string noteText;
            public string messageType;
            public string dateReceived;
            public string conversationID;
            public int flags;
            public IntPtr originator;
            public int recipCount;
            public IntPtr recips;
            public int fileCount;
            public IntPtr files;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiRecipDesc
        {
            public int reserved;
            public int recipClass;
            public string name;
            public string address;
            public int eIDSize;
            public IntPtr entryID;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiFileDesc
        {
            public int reserved;
            public int flags;
            /// <summary>
            /// -1 ties the attachment to no position in the body text.
            /// </summary>
            public int position = -1;
            public string path;
            public string name;
            public IntPtr type;
        }

        private readonly List<object> adresaci = new List<object>();
        private readonly List<object> zalaczniki = new List<object>();

        public void AddRecipientTo(string par_adres)
        {
            adresaci.Add(new MapiRecipDesc { recipClass = MAPI_TO, name = par_adres, address = par_adres });
        }

        public void AddAttachment(string par_plik)
        {
            zalaczniki.Add(new MapiFileDesc { path = par_plik });
        }

        public int SendMailPopup(string par_temat, string par_tresc)
        {
            MapiMessage wiadomosc = new MapiMessage { subject = par_temat, noteText = par_tresc };
            wiadomosc.recips = Tablica(adresaci, out wiadomosc.recipCount);
            wiadomosc.files = Tablica(zalaczniki, out wiadomosc.fileCount);
            try
            {
                // The return value is the MAPI result code, 0 on success; the finally block frees
                // the arrays even if the call throws.
                return MAPISendMail(IntPtr.Zero, IntPtr.Zero, wiadomosc, MAPI_LOGON_UI | MAPI_DIALOG, 0);
            }
            finally
            {
                Zwolnij(wiadomosc.recips, adresaci);
                Zwolnij(wiadomosc.files, zalaczniki);
            }
        }

        // struktury kolejno w pamięci niezarządzanej
        private static IntPtr Tablica(List<object> lista, out int ile)
        {
            ile = lista.Count;
            if (ile == 0) return IntPtr.Zero;
            // All items in a list share one type, so the first gives the element size; three
            // recipients of size S take 3S bytes at offsets 0, S and 2S.
            int rozmiar = Marshal.SizeOf(lista[0]);
            IntPtr wsk = Marshal.AllocHGlobal(rozmiar * ile);
            for (int i = 0; i < ile; i++)
                Marshal.StructureToPtr(lista[i], (IntPtr)((long)wsk + i * rozmiar), false);
            return wsk;
        }

        private static void Zwolnij(IntPtr wsk, List<object> lista)
        {
            if (wsk == IntPtr.Zero) return;
            int rozmiar = Marshal.SizeOf(lista[0]);
            for (int i = 0; i < lista.Count; i++)
                Marshal.DestroyStructure((IntPtr)((long)wsk + i * rozmiar), lista[i].GetType());
            Marshal.FreeHGlobal(wsk);
        }
    }
}
