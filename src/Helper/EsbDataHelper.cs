/*
 * Manages the local data file with backups that happen at once, while repair and restore only
 * leave a file in the data folder and ask for a restart. RestoreDatabase stages the chosen backup
 * as a copy in that folder, and RepairDatabase creates a marker file there. RunDataUpdates acts on
 * both: it copies a staged backup over the data file, then runs the database tools' repair if the
 * marker exists, deleting each file after its step succeeds. Every failure is passed to the
 * IExceptionHandler resolved from TypeRepository, and the caller gets false.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using QuabeRa.Data;
using QuabeRa.Utils;
using QuabeRa.Utils.Interfaces;

namespace Esb.UI.Helper
{
    public class EsbDataHelper
    {
        #region Properties

        /// <summary>
        /// The second part starts with a backslash, so plain concatenation gives a path such as
        /// "&lt;LocalAppData&gt;\QuabeRa\ESB".
        /// </summary>
        public static string EsbFolder => Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) +
                                          @"\QuabeRa\ESB";

        public static string DataFile => Path.Combine(EsbFolder, "builder.esb");

        public string BackupFormat => "esbx";

        public string RepairName => "esb.fix";

        private string RepairFullPath => Path.Combine(EsbFolder, RepairName);

        /// <summary>
        /// Derived from BackupFormat, so it is "backup.esbx"; RestoreDatabase writes this staged
        /// file and RunDataUpdates consumes it.
        /// </summary>
        public string BackupName => $"backup.{BackupFormat}";

        private string BackupFullPath => Path.Combine(EsbFolder, BackupName);

        #endregion Properties

        #region Methods

        /// <summary>
        /// The marker file's existence is the repair request, and its contents are never read.
        /// Returns true whether the marker was just created or already existed, and false only when
        /// creating it throws.
        /// </summary>
        public bool RepairDatabase()
        {
            try
            {
                // A marker already exists, so a repair is pending and the file is not created
                // again.
                if (File.Exists(RepairFullPath))
                {
                    XtraMessageBox.Show("Please restart program to complete repair",
                        "Data Repair", MessageBoxButtons.OK);
                    return true;
                }
                File.Create(RepairFullPath);
                XtraMessageBox.Show("Please restart the program for repair to complete.",
                    "Data Repair", MessageBoxButtons.OK);
                return true;
            }
            catch (Exception e)
            {
                TypeRepository.GetItem<IExceptionHandler>().ShowError(e, "Repair Error");
            }
            return false;
        }

        /// <summary>
        /// Copies the live data file to a path the user picks. Returns false if the dialog is
        /// cancelled or the copy fails.
        /// </summary>
        public bool BackupDatabase()
        {
            using (var dialog = new XtraSaveFileDialog())
            {
                dialog.Filter = $@"Backup File (*.{BackupFormat})|*.{BackupFormat}";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // Overwrite is allowed because the save dialog can return an existing
                        // file.
                        File.Copy(DataFile, dialog.FileName, true);
                        return true;
                    }
                    catch (Exception exception)
                    {
                        TypeRepository.GetItem<IExceptionHandler>().ShowError(exception, "Backup Error");
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Leaves the live data file untouched and copies the chosen backup to the staged path,
        /// replacing any earlier staged copy; the next RunDataUpdates applies it. Returns false if
        /// the user declines, cancels the dialog or the copy fails.
        /// </summary>
        public bool RestoreDatabase()
        {
            if (XtraMessageBox.Show("Restore will erase all data that was added after your backup file. Would you like to continue?",
                    "Data Restore", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                using (var dialog = new XtraOpenFileDialog())
                {
                    dialog.Filter = $@"Backup File (*.{BackupFormat})|*.{BackupFormat}";
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            File.Copy(dialog.FileName, BackupFullPath, true);
                            XtraMessageBox.Show("Please restart the program for restoration to finish.",
                                "Database");
                            return true;
                        }
                        catch (Exception exception)
                        {
                            TypeRepository.GetItem<IExceptionHandler>().ShowError(exception, "Restore Error");
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Restore runs before repair, so when both are pending the repair works on the restored
        /// file. Each step has its own try block, so a failed restore still lets the repair check
        /// run.
        /// </summary>
        public void RunDataUpdates()
        {
            if (File.Exists(BackupFullPath))
            {
                try
                {
                    File.Copy(BackupFullPath, DataFile, true);
                    // The delete comes after the copy, so a failed copy keeps the staged backup
                    // and the restore is tried again on the next run.
                    File.Delete(BackupFullPath);
                    XtraMessageBox.Show("Database restore was completed successfully", "Database");
                }
                catch (Exception exception)
                {
                    TypeRepository.GetItem<IExceptionHandler>().ShowError(exception, "Restore Error");
                }
            }

            if (File.Exists(RepairFullPath))
            {
                try
                {
                    TypeRepository.GetItem<IDatabaseTools>().RepairDatabase(DataFile, "");
                    // The marker is deleted only after a repair that did not throw, so a failed
                    // repair is tried again next time.
                    File.Delete(RepairFullPath);
                    XtraMessageBox.Show("Repair was completed successfully", "Database");
                }
                catch (Exception e)
                {
                    TypeRepository.GetItem<IExceptionHandler>().ShowError(e, "Repair Error");
                }
            }
        }

        #endregion Methods
    }
}
