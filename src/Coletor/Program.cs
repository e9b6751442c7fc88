/*
 * Starts the application by running the main form through the single-instance guard.
 */
using System;
using System.Windows.Forms;
using Formularios;
using Utils;

namespace Coletor
{
    static class Program
    {
        [MTAThread]
        static void Main()
        {
            SingleInstanceApplication.Run(new FormPrincipal());
        }
    }
}
