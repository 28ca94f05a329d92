// Stand-in for the viewer program Desktop.exe (see README.md): it only shows the arguments it was
// started with, one a line.
using System;
using System.Windows.Forms;

namespace Esb.Desktop
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            var text = new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Both, Text = string.Join(Environment.NewLine, args) };
            var form = new Form { Text = "ESB Desktop (stand-in)", Width = 600, Height = 300 };
            form.Controls.Add(text);
            Application.Run(form);
        }
    }
}
