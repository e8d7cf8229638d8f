// Stand-in for what the Windows clipboard gives a program and Mono's does not: an object that cannot
// be serialized (the copied task rows, a DataGridView) comes back while it is on the clipboard, and a
// stream comes back from its start. The rest is handed on to System.Windows.Forms.Clipboard; code in
// namespace Alnenia that names Clipboard without its namespace reaches this class.
using System.IO;
using System.Windows.Forms;

namespace Alnenia
{
    static class Clipboard
    {
        static IDataObject kept;

        public static void SetDataObject(object data)
        {
            SetDataObject(data, false);
        }

        public static void SetDataObject(object data, bool copy)
        {
            System.Windows.Forms.Clipboard.SetDataObject(data, copy);
            kept = data as IDataObject ?? new DataObject(data);
        }

        public static IDataObject GetDataObject()
        {
            IDataObject data = System.Windows.Forms.Clipboard.GetDataObject();
            // Mono's clipboard shows no format while it holds an object it could not take, and gives
            // null where Windows gives an empty data object.
            if (data == null || data.GetFormats().Length == 0) return kept ?? new DataObject();
            var copy = new DataObject();
            foreach (string format in data.GetFormats())
            {
                object value = data.GetData(format);
                if (value is MemoryStream) ((MemoryStream)value).Position = 0;
                copy.SetData(format, value);
            }
            return copy;
        }
    }
}
