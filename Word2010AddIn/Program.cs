using System;
using System.Windows.Forms;

namespace Word2010AddIn
{
    /// <summary>
    /// Does the host's part: the add-in's ribbon button opened the letter window.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new form2());
        }
    }
}
