/*
 * Shows error dialogs for the app's IExceptionHandler and offers to save the full exception to a
 * text file. Each overload shows a Yes/No box; on Yes, SaveException asks for a .txt path and
 * hands the exception to ErrorHelper. The overloads differ only in title and message text.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using QuabeRa.Core.Helpers;
using QuabeRa.Utils.Attributes;
using QuabeRa.Utils.Interfaces;

namespace Esb.UI.Module.Helper
{
    [Singleton]
    public class ExceptionHelper : IExceptionHandler
    {
        #region Properties

        private static ExceptionHelper instance;

        /// <summary>
        /// Created on the first get; every later call returns that same object.
        /// </summary>
        public static ExceptionHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ExceptionHelper();
                }
                return instance;
            }
        }

        #endregion Properties

        #region Methods

        public void ShowError(Exception ex)
        {
            if (XtraMessageBox.Show(ex.Message + Environment.NewLine + "Would you like to save whole error to text file?", "Error", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                SaveException(ex);
            }
        }

        public void ShowError(Exception ex, string title)
        {
            if (XtraMessageBox.Show(ex.Message + Environment.NewLine + "Would you like to save whole error to text file?", title, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                SaveException(ex);
            }
        }

        /// <summary>
        /// Shows the caller's message in place of ex.Message, but the full exception is still the
        /// one that gets saved.
        /// </summary>
        public void ShowError(Exception ex, string message, string title)
        {
            if (XtraMessageBox.Show(message + Environment.NewLine + "Would you like to save whole error to text file?", title, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                SaveException(ex);
            }
        }

        #endregion Methods

        #region Support Methods

        /// <summary>
        /// Any exception thrown while saving is swallowed, so reporting one error cannot raise
        /// another from inside the handler.
        /// </summary>
        private void SaveException(Exception ex)
        {
            try
            {
                const string format = "Text File|*.txt";
                using (var dlg = new XtraSaveFileDialog())
                {
                    dlg.Filter = format;
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        // An empty file name is skipped rather than passed to ErrorHelper.
                        if (!string.IsNullOrEmpty(dlg.FileName))
                        {
                            ErrorHelper.SaveError(ex, dlg.FileName);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // ignored
            }
        }

        #endregion Support Methods
    }
}
