// Stand-in for what Windows' shell gives Process.Start and Mono's does not: the program starts only
// documents and web addresses (UseShellExecute), and Mono fails on those; here they open in the
// desktop's opener through the native stand-in (winstub.c). Called members only; being in the exe,
// this type is the one the program's System.Diagnostics.Process names.
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace System.Diagnostics
{
    public class Process : IDisposable
    {
        [DllImport("libwinstub.so")]
        static extern int DesktopOpen(string file);

        public Process()
        {
            StartInfo = new ProcessStartInfo();
        }

        public ProcessStartInfo StartInfo { get; set; }

        public bool Start()
        {
            if (DesktopOpen(StartInfo.FileName) == 0)
                throw new Win32Exception();
            return true;
        }

        public static Process Start(string fileName)
        {
            var process = new Process();
            process.StartInfo.FileName = fileName;
            process.Start();
            return process;
        }

        public void Dispose()
        {
        }
    }
}
