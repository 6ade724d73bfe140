/*
 * Starts the Windows Forms app and hands the command-line arguments to the main form.
 */
using System;
using System.Windows.Forms;

namespace CodeInspector
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.Run(new Form1(args));
        }
    }
}
