using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Core.Singletons;

namespace Esb.UI.Controls
{
    /// <summary>
    /// The trial licence (LicenseSingleton, in a session of its own): activation serial, trial
    /// HTML and trial days. The caller ignores the dialog's result, so the control commits its
    /// session itself when the window it is shown in closes with OK, and rolls it back otherwise.
    /// </summary>
    public class TrialControl : EditorControlBase
    {
        private readonly LicenseObject license = LicenseSingleton.Instance.License;

        public TrialControl(SoftwareObject software)
        {
            Text = "Trial: " + software.SoftwareTitle;
            Bind(AddRow("Activation Serial", new TextEdit()), license, nameof(LicenseObject.ActivationSerial));
            Bind(AddRow("Trial HTML", new MemoEdit(), 120), license, nameof(LicenseObject.TrialHTML));
            Bind(AddRow("Trial Days", new TextEdit()), license, nameof(LicenseObject.TrialPeriodDays));
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            var form = Parent as Form;
            if (form != null)
            {
                form.FormClosed += (s, a) =>
                {
                    if (form.DialogResult == DialogResult.OK)
                    {
                        license.Save();
                        license.Session.CommitTransaction();
                    }
                    else
                    {
                        license.Session.RollbackTransaction();
                    }
                };
            }
        }
    }
}
