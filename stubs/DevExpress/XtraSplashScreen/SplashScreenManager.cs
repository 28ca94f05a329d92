// Stand-in for DevExpress XtraSplashScreen (see README.md): the splash form shows at once and
// closes ClosingDelay ms after its parent form is shown (or when the parent is disposed); the
// default wait form is a small form with the caption and description.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DevExpress.XtraSplashScreen;

public class SplashScreen : XtraForm
{
    public SplashScreen()
    {
        FormBorderStyle = FormBorderStyle.None;
        StartPosition = FormStartPosition.CenterScreen;
        ShowInTaskbar = false;
        TopMost = true;
    }

    public Image SplashImage { get; set; }

    public virtual void ProcessCommand(Enum cmd, object arg) { }
}

public class SplashScreenManager : Component
{
    private static Form waitForm;
    private Form splash;

    public SplashScreenManager(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut)
    {
        splash = (Form)Activator.CreateInstance(splashFormType);
        splash.Show();
        splash.Refresh();
        parentForm.Shown += (s, e) =>
        {
            var timer = new Timer { Interval = Math.Max(1, ClosingDelay) };
            timer.Tick += (s2, e2) =>
            {
                timer.Dispose();
                CloseSplash();
            };
            timer.Start();
        };
        parentForm.Disposed += (s, e) => CloseSplash();
    }

    public int ClosingDelay { get; set; }

    public static void ShowDefaultWaitForm(string caption, string description)
    {
        CloseDefaultWaitForm();
        waitForm = new XtraForm { Text = caption, FormBorderStyle = FormBorderStyle.FixedDialog, ControlBox = false, ShowInTaskbar = false, TopMost = true, StartPosition = FormStartPosition.CenterScreen, ClientSize = new Size(320, 80) };
        waitForm.Controls.Add(new Label { Text = caption + Environment.NewLine + description, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
        waitForm.Show();
        waitForm.Refresh();
    }

    /// <summary>Does nothing when no wait form is shown.</summary>
    public static void CloseDefaultWaitForm()
    {
        waitForm?.Dispose();
        waitForm = null;
    }

    private void CloseSplash()
    {
        splash?.Dispose();
        splash = null;
    }
}
