/*
 * Lets the user pick a certificate file in an open-file dialog and loads it into a
 * CertificateContainer. BrowseForAndLoadCertificateFile first calls BrowseForCertificateFile,
 * which builds the dialog filter from the supported file types and reports the chosen type and
 * path, then passes both to CertificateUtils.LoadCertificateFile. Loaded contents cause an
 * exception when they are empty, hold an encrypted key, or DetermineUsage gives None, while a
 * cancelled dialog just returns false. The caller's certificateFolder carries over between calls
 * and is updated after each successful pick, so the next dialog opens there.
 */
using System;
using System.Linq;
using Cognex.GalnoRia.DataMan.Business;

namespace Cognex.GalnoRia.DataMan.UI
{
    public static class CertificateUtilsGui
    {
        public static bool BrowseForAndLoadCertificateFile(System.Windows.Forms.IWin32Window ownerWindow, ref string certificateFolder, out CertificateContainer certificates, out CertificateUsage usage)
        {
            // Assigned before browsing so the out parameter holds an empty container even when the
            // user cancels.
            certificates = new CertificateContainer();

            string selectedFileName;
            CertificateFileType selectedFileType;
            if (!BrowseForCertificateFile(ownerWindow, ref certificateFolder, out selectedFileType, out selectedFileName))
            {
                usage = CertificateUsage.None;
                return false;
            }

            CertificateUtils.LoadCertificateFile(selectedFileType, selectedFileName, certificates);

            if (certificates.Count < 1)
            {
                throw new Exception("Selected file does not contain any valid certificate or key");
            }

            // Every entry is checked, and a single encrypted key rejects the whole file.
            for (int i = 0; i < certificates.Count; i++)
            {
                Certificate c = certificates.Certificates[i];
                if (c.IsEncrypted)
                {
                    throw new Exception("Selected file contains an encrypted key");
                }
            }

            string certMissingKeyMsg, keyMissingCertMsg;
            CertificateUsage _usage = certificates.DetermineUsage(out certMissingKeyMsg, out keyMissingCertMsg);

            // None means no usable certificate and key combination was found, and the message from
            // DetermineUsage becomes the exception text.
            if (_usage == CertificateUsage.None)
            {
                throw new Exception(certMissingKeyMsg);
            }

            usage = _usage;
            return true;
        }

        public static bool BrowseForCertificateFile(System.Windows.Forms.IWin32Window ownerWindow, ref string certificateFolder, out CertificateFileType selectedFileType, out string selectedFileName)
        {
            // ToArray fixes the order so the dialog's FilterIndex can be mapped back to an entry
            // further down.
            var certificateFileTypesFilter = CertificateUtils.GetSupportedCertificateFileTypeNames().ToArray();

            string filterString = "";
            foreach (var keyValue in certificateFileTypesFilter)
            {
                // Joins each Value with a '|' separator, so with two types the result is
                // Value1|Value2 with no leading bar.
                filterString += String.Format("{0}{1}", filterString.Length > 0 ? "|" : "", keyValue.Value);
            }

            System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
            openFileDialog.Filter = filterString;
            openFileDialog.FilterIndex = 1;
            openFileDialog.RestoreDirectory = true;
            openFileDialog.InitialDirectory = String.IsNullOrEmpty(certificateFolder) ? System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + System.IO.Path.DirectorySeparatorChar : certificateFolder + System.IO.Path.DirectorySeparatorChar;
            openFileDialog.Multiselect = false;

            if (openFileDialog.ShowDialog(ownerWindow) == System.Windows.Forms.DialogResult.OK)
            {
                // FilterIndex counts filter pairs from 1, so subtracting 1 gives the matching
                // array entry only if each Value is one complete description|pattern pair.
                selectedFileType = certificateFileTypesFilter[openFileDialog.FilterIndex - 1].Key;
                selectedFileName = openFileDialog.FileName;
                certificateFolder = System.IO.Path.GetDirectoryName(openFileDialog.FileName);
                return true;
            }
            // On cancel these out values carry no selection, and the false return is what tells
            // the caller nothing was chosen.
            selectedFileType = CertificateFileType.Der;
            selectedFileName = null;
            return false;
        }
    }
}
