/*
 * Stops a second copy of the program from starting by creating a named native mutex from the
 * assembly name before the form runs. If a mutex with that name already exists, an error message
 * is shown instead of the form. The mutex is released on both paths.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Reflection;
using Utils;

namespace Coletor
{
    static class SingleInstanceApplication
    {
        private const long ERROR_ALREADY_EXISTS = 183;
        [DllImport("coredll.dll", SetLastError = true)]
        public static extern IntPtr CreateMutex(IntPtr Attr, bool Own, string Name);

        [DllImport("coredll.dll", SetLastError = true)]
        public static extern bool ReleaseMutex(IntPtr hMutex);
        
        public static void Run(Form formulario)
        {
            
            IntPtr mutex;
            string nomeProcesso;
            long lastError;
            
            nomeProcesso = Assembly.GetExecutingAssembly().GetName().Name;

            // When another running copy already created a mutex with this name, the call hands
            // back that mutex instead of a new one.
            mutex = SingleInstanceApplication.CreateMutex(System.IntPtr.Zero, true, nomeProcesso);

            // Read straight after the call, because SetLastError keeps only the code from the most
            // recent P/Invoke.
            lastError = Marshal.GetLastWin32Error();

            if (lastError == SingleInstanceApplication.ERROR_ALREADY_EXISTS)
            {
                GUIUtils.Erro("Sistema em execução!");
            }
            else
            {
                // Blocks until the form closes; only then is the mutex released.
                Application.Run(formulario);
            }

            SingleInstanceApplication.ReleaseMutex(mutex);
        }
    }
}
