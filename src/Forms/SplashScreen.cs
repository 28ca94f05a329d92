/*
 * A DevExpress splash screen whose layout and image are defined by InitializeComponent; commands
 * are passed straight to the base class.
 */
using DevExpress.XtraSplashScreen;
using System;
using System.Windows.Forms;
using Esb.Properties;

namespace Esb.UI.Forms
{
    public partial class SplashScreen : DevExpress.XtraSplashScreen.SplashScreen
    {
        public SplashScreen()
        {
            InitializeComponent();
        }

        public override void ProcessCommand(Enum cmd, object arg)
        {
            base.ProcessCommand(cmd, arg);
        }
    }
}
