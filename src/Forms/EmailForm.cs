/*
 * A small DevExpress dialog that asks for an email address and exposes the typed text through
 * Email once the user presses Register.
 */
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;

namespace Esb.UI.Forms
{
    public partial class EmailForm : XtraForm
    {
        public EmailForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads the text box live, so callers should read it after ShowDialog returns OK; Cancel
        /// leaves whatever was typed.
        /// </summary>
        public string Email { get { return txtEmail.Text; } }

        /// <summary>
        /// Setting DialogResult on a modal form closes it, so this handler alone ends the dialog
        /// with OK.
        /// </summary>
        private void btnRegister_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }
    }
}
