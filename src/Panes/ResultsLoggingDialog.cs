#define DoWritePdfReport

namespace Cognex.GalnoRia.DataMan.UI.Panes {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Data;
    using System.IO;
    using System.Media;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using System.Xml;
    using System.Threading;
    using System.Drawing.Printing;
    using System.Reflection;
    using System.Runtime.Serialization;
    using Cognex.GalnoRia.DataMan.Business;
    using static Cognex.GalnoRia.DataMan.Business.SetupToolBusinessLayer;
    using Cognex.GalnoRia.DataMan.Data;
    using Cognex.GalnoRia.DataMan.DataObjects;
    using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
    using Cognex.GalnoRia.DataMan.UI.Resources;
    using Cognex.GalnoRia.DataMan.UIBase;
    using Cognex.GalnoRia.DataMan.UIBase.Controls;
    using Cognex.GalnoRia.DataMan.Utils;

    #region pdfWriter usings
    using dbAutoTrack.PDFWriter;
    using dbAutoTrack.PDFWriter.Graphics;
    using SizeMode = dbAutoTrack.PDFWriter.Graphics.SizeMode;
    #endregion

    /// <summary>
    /// Implements the Results Logging UI
    /// </summary>
    public class ResultsLoggingDialog : PaneDialogBase {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;

        ///<summary>
        /// Panel that holds the decoded images group box
        ///</summary>
        private System.Windows.Forms.Panel panelDecodedImages;

        /// <summary>
        /// GroupBox that holds the decoded images components
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxDecodedImages;

        /// <summary>
        /// Checkbox for saving decoded images
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxSaveDecodedImages;

        /// <summary>
        /// Edit box for filling the saving the location
        /// </summary>
        private System.Windows.Forms.TextBox textBoxSaveDecodedImagesPath;

        /// <summary>
        /// Button for selecting the location
        /// </summary>
        private System.Windows.Forms.Button buttonSelectDecodedImagesPath;

        /// <summary>
        /// Checkbox for enabling saving decoded images with
        /// timestamps AND a prefix
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxSaveDecodedImagesPrefix;

        /// <summary>
        /// Edit box for setting the prefix for the decoded images
        /// </summary>
        private System.Windows.Forms.TextBox textBoxSaveDecodedImagesPrefix;

        /// <summary>
        /// Panel that holds the code quality group box
        /// </summary>
        private System.Windows.Forms.Panel panelCodeQuality;

        /// <summary>
        /// GroupBox that holds the code quality components
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxCodeQuality;

        /// <summary>
        /// Edit box for setting the prefix for the code quality images
        /// </summary>
        private System.Windows.Forms.TextBox textBoxSaveCodeQualityPrefix;

        /// <summary>
        /// Checkbox for enabling saving code quality images with
        /// timestamps AND a prefix
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxSaveCodeQualityPrefix;

        /// <summary>
        /// Button for selecting the location
        /// </summary>
        private System.Windows.Forms.Button buttonSelectCodeQualityPath;

        /// <summary>
        /// Edit box for filling the saving the location
        /// </summary>
        private System.Windows.Forms.TextBox textBoxSaveCodeQualityPath;

        /// <summary>
        /// Checkbox for saving code quality images
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxSaveCodeQuality;

        /// <summary>
        /// Panel that holds the bad images group box
        /// </summary>
        private System.Windows.Forms.Panel panelFailedImages;

        /// <summary>
        /// Edit box for setting the prefix for the bad images
        /// </summary>
        private System.Windows.Forms.TextBox textBoxSaveFailedImagesPrefix;

        /// <summary>
        /// Checkbox for enabling saving bad images with
        /// timestamps AND a prefix
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxSaveFailedImagesPrefix;

        /// <summary>
        /// Button for selecting the location
        /// </summary>
        private System.Windows.Forms.Button buttonSelectFailedImagesPath;

        /// <summary>
        /// Edit box for filling the saving the location
        /// </summary>
        private System.Windows.Forms.TextBox textBoxSaveFailedImagesPath;

        /// <summary>
        /// Checkbox for saving bad images
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxSaveFailedImages;

        /// <summary>
        /// Panel that holds the display images group box
        /// </summary>
        private System.Windows.Forms.Panel panelBufferedImages;

        /// <summary>
        /// Edit box for setting the prefix for the display images
        /// </summary>
        private System.Windows.Forms.TextBox textBoxSaveBufferedImagesPrefix;

        /// <summary>
        /// Checkbox for enabling saving display images with
        /// timestamps AND a prefix
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxSaveBufferedImagesPrefix;

        /// <summary>
        /// Button for selecting the location
        /// </summary>
        private System.Windows.Forms.Button buttonSelectBufferedImagesPath;

        /// <summary>
        /// Edit box for filling the saving the location
        /// </summary>
        private System.Windows.Forms.TextBox textBoxSaveBufferedImagesPath;

        /// <summary>
        /// GroupBox that holds the bad images components
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxFailedImages;

        /// <summary>
        /// GroupBox that holds the display images components
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxBufferedImages;

        /// <summary>
        /// Label for all the components
        /// </summary>
        private System.Windows.Forms.Label labelSaveBufferedImages;

        private System.Windows.Forms.ComboBox comboBoxCQFilenameStructure;
        private System.Windows.Forms.Label labelCQFilenameStructure;
        private System.Windows.Forms.CheckBox checkBoxDisableOverlayGraphics;
        private System.Windows.Forms.PictureBox pictureBoxCognexLogo;
        private System.Windows.Forms.PictureBox pictureBoxDataManLogo;
        private System.Windows.Forms.Panel panelBack;
        private string mApplicationDataFolder = "Cognex\\DataMan\\Setup Tool v5.4.3";
        private string imageStorageSizePathId = "/Communication/Interfaces/Input/Image storage size";
        private string imageStorageSizeImageLiftPathId = "/Image lift/Image buffer size";
        private string filePath;
        private string filePathWoName;
        private System.Drawing.Image _cognexLogo;
        private System.Drawing.Image _dataManLogo;


        private static string formStateFileName = "rlFormState";

        /// <summary>
        /// Border variables
        /// </summary>
        private static Border borderThick = new Border(2, PDFColor.Black, LineStyle.Solid);
        private static Border borderThin = new Border(1, PDFColor.Black, LineStyle.Solid);

        /// <summary>
        /// Constants that regulate the layout of the pdf generated reports
        /// </summary>
        private static int titleFontSize = 18;
        private static int sectionFontSize = 13;
        private static int contentFontSize = 13;
        private static int tableFontSize = 10;
        private static int titleSpace = 45; // do not change into float; used for increments
        private static int lineSpace = 18; // do not change into float; used for increments
        private static int displayedImgWidth = 100;
        private static int displayedImgHeight = 100;
        private static float topMargin = 50;
        private static float bottomMargin = 50;
        private static float leftMargin = 50;
        private static float rightMargin = 50;
        private static float tableCellPadding = 4.5f;
        private static float pageNoPositionFromBottom = 30;

        private static float pageBreakMagicNo = 99999;

        private bool initialized = false;

        private ManagerBase mManager = null;
        private IntegerParameter imageStorageParameter = null;
        private List<DataManReadResult> mLastReadResults = new List<DataManReadResult>();
        private bool IsFTPImageSupportedButImageLiftIsNot = false;

        #region reporting

        private string mLastFileName = ""; // base file name of the next report

        private DataManReadResult mLastCode = null;
        private Snapshot mLastSnapshot = null;

        private object writerSyncObj = new object();

        /*************************************************************************************************************************************************************
        ** START OF PDF WRITING
        **************************************************************************************************************************************************************/

        private string text = "";

        /*****************************************************************************************************************************************
        * creates the report pdf
        * @param path path where the report will be written- extension must be pdf (asserted!)
        * @param snapshotImage snapshot image associated with the input <code reader_result> generating the report
        * @param result input <code reader_result> -  we need it for all the code & verification info embedded in it
        ******************************************************************************************************************************************/

        #if DoWritePdfReport
        [System.Diagnostics.Conditional("DoWritePdfReport")]
        #endif
        private void WritePDF(string path, System.Drawing.Image snapshotImage, DataManReadResult result)
        {
            // i. a) INITIALIZE THE PDF DOCUMENT AND GENERAL PROPERTIES - FOR DOCUMENTATION, SEE http://www.docudesign.eu/index.php?page=pdf-writer;
            path = path + ".pdf";
            Document doc = new Document();
            doc.LicenseKey = "<PDF_WRITER_LICENSE_KEY>"; // license key
            doc.LicenseHash = "<PDF_WRITER_LICENSE_HASH>"; // license hash
            ReportsToGenerate rtg = ReportsToGenerate.None;              // do we generate a verification report, a validation one, or both
            List<Delegate> drawersTodo = new List<Delegate>();  // a list of delegates that determines what to dump in the pdf report
            lock (writerSyncObj) {
                InitDocAndSetProperties(doc);
                rtg = GetEnabledReports(result);
                if (rtg == ReportsToGenerate.None)
                    return;
                drawersTodo = InitAndGetDrawingTaskList(rtg);
                CreateDocument(doc, drawersTodo, snapshotImage, result);
                AddPageNumbers(doc);
                SaveDocumentToDisk(doc, path, result);
            }
        }

        /*****************************************************************************************************************************************
        * get the font in the appropiate language
        *
        * depending on Setup Tool UI language, get the appropiate font
        *
        * @return proportional font object for the current UI language
        *****************************************************************************************************************************************/
        private PDFFont regularFont
        {
            get
            {
                switch (UIResources.ResourceBase)
                {
                    case "Strings_ja": return new PDFFont(CJKFontFace.Japanese_HeiseiKakuGothic_W5);
                    case "Strings_zh-CHS": return new PDFFont(CJKFontFace.Chinese_STSong_Light);
                    case "Strings_ko": return new PDFFont(CJKFontFace.Korean_HLaTeilHyeonggiSare_Light);
                    default: return new PDFFont(StandardFonts.Helvetica, FontStyle.Regular);
                }
            }
        }

        private PDFFont boldFont
        {
            get
            {
                switch (UIResources.ResourceBase)
                {
                    case "Strings_ja": return new PDFFont(CJKFontFace.Japanese_HeiseiKakuGothic_W5);
                    case "Strings_zh-CHS": return new PDFFont(CJKFontFace.Chinese_STSong_Light);
                    case "Strings_ko": return new PDFFont(CJKFontFace.Korean_HLaTeilHyeonggiSare_Light);
                    default: return new PDFFont(StandardFonts.Helvetica, FontStyle.Bold);
                }
            }
        }

        private TableStyle _tsHeader = null;
        private TableStyle tsHeader
        {
            get
            {
                if (_tsHeader == null)
                    _tsHeader = new TableStyle(regularFont, tableFontSize, PDFColor.White, TextAlignment.Center,
                         ContentAlignment.MiddleCenter, true, new CMYKColor(0, 0, 0, 255), borderThin, false);
                return _tsHeader;
            }
        }

        private TableStyle _tsNormalCell = null;
        private TableStyle tsNormalCell
        {
            get
            {
                if (_tsNormalCell == null)
                    _tsNormalCell = new TableStyle(regularFont, tableFontSize, PDFColor.Black, TextAlignment.Left,
                        ContentAlignment.MiddleLeft, false, false, borderThin);
                return _tsNormalCell;
            }
        }

        private TableStyle _tsCenteredText = null;
        private TableStyle tsCenteredText
        {
            get
            {
                if (_tsCenteredText == null)
                    _tsCenteredText = new TableStyle(regularFont, tableFontSize, PDFColor.Black, TextAlignment.Center,
                        ContentAlignment.MiddleCenter, false, false, borderThin);
                return _tsCenteredText;
            }
        }

        private string passStringUpper
        {
            get { return UIResources.GetString("Valid").ToUpper(); }
        }

        private string failStringUpper
        {
            get { return UIResources.GetString("Invalid").ToUpper(); }
        }

        // ii) AN INVENTORY OF THE PDF REPORT PAGE ELEMENT DRAWING DEVICES - DELEGATES.
        // It is crucial for the following code that all DrawerDelegates expose precisely the same signature!

        private delegate bool DrawerDelegate(Page page, DataManReadResult result, ref float x, ref float y, System.Drawing.Image img);

        /*****************************************************************************************************************************************
        * draw the page header that will appear throughout the report page(s)
        *
        * draw logo, possible link and selected page title from constants that depend on report (verification/validation) type
        * @param page a PDF document page
        * @param x mutable x coordinate for sibling drawing delegates
        * @param y mutable y coordinate for sibling drawing delegates
        *****************************************************************************************************************************************/
        private bool DrawPageHeader(Page page, DataManReadResult result, ref float x, ref float y, System.Drawing.Image img)
        {
            PDFGraphics g = page.Graphics;

            g.DrawImage(_dataManLogo, page.Width - rightMargin - 120, y, 120, 18, PictureAlignment.Far, SizeMode.Scaled);
            g.DrawImage(_cognexLogo, x, y, 230, 64, PictureAlignment.Far, SizeMode.Scaled);

            // second line on the report page contains a link, and is vertically shifted down
            y = y + 45;

            g.DrawLinkToURI("http://www.cognex.example", "www.cognex.example", regularFont, contentFontSize, PDFColor.Blue, x + 5, y, false);

            // then the title
            y = y + titleSpace;
            g.DrawString(x, y, UIResources.GetString("pdfTitle"), boldFont, titleFontSize);
            y = y + titleSpace;

            return true;
        }

        /*****************************************************************************************************************************************
        * draw the serial number section
        *
        * @param page PDF document page
        * @param x mutable x coordinate for sibling drawing delegates
        * @param y mutable y coordinate for sibling drawing delegates
        *****************************************************************************************************************************************/
        private bool DrawSerialNo(Page page, DataManReadResult result, ref float x, ref float y, System.Drawing.Image img)
        {

            // ADD DEVICE SERIAL NUMBER
            PDFGraphics g = page.Graphics;
            text = string.Format(UIResources.GetString("lblSystemInfoDialogSerialNumber"), "");
            g.DrawString(x, y, text, boldFont, contentFontSize);
            ContentParameter p = (ContentParameter)mManager.CurrentParameter("/Info/Serial number");
            g.DrawString(boldFont.GetTextWidth(text, contentFontSize) + x, y, p.ValueString, regularFont, contentFontSize);
            // readjust y coordinate
            y = y + lineSpace;
            return true;
        }

        /*****************************************************************************************************************************************
        * draw the timestamp section
        *
        * @param page PDF document page
        * @param x mutable x coordinate for sibling drawing delegates
        * @param y mutable y coordinate for sibling drawing delegates
        *****************************************************************************************************************************************/
        private bool DrawTimeStamp(Page page, DataManReadResult result, ref float x, ref float y, System.Drawing.Image img)
        {
            // ADD TIMESTAMP
            PDFGraphics g = page.Graphics;
            text = UIResources.GetString("lblTimeStamp") + " ";
            g.DrawString(x, y, text, boldFont, contentFontSize);
            g.DrawString(boldFont.GetTextWidth(text, contentFontSize) + x, y, result.TimeStamp.ToString(), regularFont, contentFontSize);
            // readjust y coordinate
            y = y + lineSpace;
            return true;
        }

        /*****************************************************************************************************************************************
        * draw the overall results section
        *
        * @param page PDF document page
        * @param x mutable x coordinate for sibling drawing delegates
        * @param y mutable y coordinate for sibling drawing delegates
        *****************************************************************************************************************************************/
        private bool DrawOverall(Page page, DataManReadResult result, ref float x, ref float y, System.Drawing.Image img)
        {
            // CHECK IF BOTTOM REACHED
            if (BottomMarginReached(page, y, lineSpace))
                return false;

            // Add Overall Results
            PDFGraphics g = page.Graphics;
            text = UIResources.GetString("pdfOverallTitle") + ": ";
            g.DrawString(x, y, text, boldFont, sectionFontSize);
            switch (GetEnabledReports(result))
            {
                case ReportsToGenerate.Both:
                    if (result.CodeQualityStatus == DataManResultAvailability.Passed && result.ValidationStatus == DataManResultAvailability.Passed)
                        g.DrawString(boldFont.GetTextWidth(text, sectionFontSize) + x, y, passStringUpper, PDFColor.Green, boldFont, sectionFontSize);
                    else
                        g.DrawString(boldFont.GetTextWidth(text, sectionFontSize) + x, y, failStringUpper, PDFColor.Red, boldFont, sectionFontSize);
                    break;
                case ReportsToGenerate.Verification:
                    if (result.CodeQualityStatus == DataManResultAvailability.Passed)
                        g.DrawString(boldFont.GetTextWidth(text, sectionFontSize) + x, y, passStringUpper, PDFColor.Green, boldFont, sectionFontSize);
                    else
                        g.DrawString(boldFont.GetTextWidth(text, sectionFontSize) + x, y, failStringUpper, PDFColor.Red, boldFont, sectionFontSize);
                    break;
                case ReportsToGenerate.Validation:
                    if (result.ValidationStatus == DataManResultAvailability.Passed)
                        g.DrawString(boldFont.GetTextWidth(text, sectionFontSize) + x, y, passStringUpper, PDFColor.Green, boldFont, sectionFontSize);
                    else
                        g.DrawString(boldFont.GetTextWidth(text, sectionFontSize) + x, y, failStringUpper, PDFColor.Red, boldFont, sectionFontSize);
                    break;
            }
            // readjust y coordinate
            y = y + lineSpace;
            return true;
        }

        /*****************************************************************************************************************************************
        * draw the overall QUALITY VERIFICATION section
        *
        * @param page PDF document page
        * @param x mutable x coordinate for sibling drawing delegates
        * @param y mutable y coordinate for sibling drawing delegates
        *****************************************************************************************************************************************/
        private bool DrawQualityVerification(Page page, DataManReadResult result, ref float x, ref float y, System.Drawing.Image img)
        {
            // CHECK IF BOTTOM REACHED
            if (BottomMarginReached(page, y, lineSpace))
                return false;

            // Add Verification Results
            PDFGraphics g = page.Graphics;
            if (result.CodeQualityStatus != DataManResultAvailability.NotAvailable)
            {
                text = UIResources.GetString("pdfQualityVerifTitle") + ": ";
                g.DrawString(x, y, text, PDFColor.Black, boldFont, sectionFontSize, true, false);
                if (result.CodeQualityStatus == DataManResultAvailability.Passed)
                    g.DrawString(boldFont.GetTextWidth(text, sectionFontSize) + x, y, passStringUpper, PDFColor.Green, boldFont, sectionFontSize);
                else
                    g.DrawString(boldFont.GetTextWidth(text, sectionFontSize) + x, y, failStringUpper, PDFColor.Red, boldFont, sectionFontSize);
            }
            // readjust y coordinate
            y = y + lineSpace;
            return true;
        }

        /*****************************************************************************************************************************************
        * draw the VERIFICATION RESULT section
        *
        * @param page PDF document page
        * @param x mutable x coordinate for sibling drawing delegates
        * @param y mutable y coordinate for sibling drawing delegates
        *****************************************************************************************************************************************/
        private bool DrawVR(Page page, DataManReadResult result, ref float x, ref float y, System.Drawing.Image img)
        {
            // Add Verification Result
            CodeQualityMainData cqmd = ExtractMainData(result);
            string res = "";
            if (cqmd != null && cqmd.AimDpmGrade != null && !cqmd.AimDpmGrade.Equals(""))
                res = cqmd.AimDpmGrade;
            else if (cqmd != null && cqmd.Iso15415Grade != null && !cqmd.Iso15415Grade.Equals(""))
                res = cqmd.Iso15415Grade;
            if (res != "")
            {
                // CHECK IF BOTTOM REACHED
                if (BottomMarginReached(page, y, lineSpace))
                    return false;

                PDFGraphics g = page.Graphics;
                text = UIResources.GetString("pdfVerificationResult") + ": ";
                g.DrawString(x, y, text, boldFont, contentFontSize);
                g.DrawString(boldFont.GetTextWidth(text, contentFontSize) + x, y, res, regularFont, contentFontSize);
                // readjust y coordinate
                y = y + lineSpace;
            }
            return true;
        }

        /*****************************************************************************************************************************************
        * draw the VERIFICATION STANDARD section
        *
        * @param page PDF document page
        * @param x mutable x coordinate for sibling drawing delegates
        * @param y mutable y coordinate for sibling drawing delegates
        *****************************************************************************************************************************************/
        private bool DrawVerifSpecification(Page page, DataManReadResult result, ref float x, ref float y, System.Drawing.Image img)
        {
            // CHECK IF BOTTOM REACHED
            if (BottomMarginReached(page, y, lineSpace))
                return false;

            // Add Verification Specification
            PDFGraphics g = page.Graphics;
            CodeQualityMainData cqmd = ExtractMainData(result);
            string s = UIResources.GetString("pdfVerifSpecif") + ": ";
            g.DrawString(x, y, s, boldFont, contentFontSize);
            if (cqmd.Method.Contains("15415"))
                text = UIResources.GetString("rbIso15415");
            else if (cqmd.Method.Trim().Equals("AS9132-LaserEtch"))
                text = UIResources.GetString("rbLaserEtch");
            else if (cqmd.Method.Trim().Equals("AS9132-Dotpeen"))
                text = UIResources.GetString("rbDotPeen");
            else
                text = cqmd.Method.Trim();

            g.DrawString(boldFont.GetTextWidth(s, contentFontSize) + x, y, text, regularFont, contentFontSize);
            // readjust y coordinate
            y = y + lineSpace;
            return true;
        }

        /*****************************************************************************************************************************************
        * draw the result data section
        *
        * @param page PDF document page
        * @param x mutable x coordinate for sibling drawing delegates
        * @param y mutable y coordinate for sibling drawing delegates
        *****************************************************************************************************************************************/
        private bool DrawData(Page page, DataManReadResult result, ref float x, ref float y, System.Drawing.Image img)
        {
            // Add Result Data
            PDFGraphics g = page.Graphics;
            text = UIResources.GetString("pdfResultData") + ": ";
            g.DrawString(x, y, text, boldFont, contentFontSize);
            float decodedWidth = regularFont.GetTextWidth(result.CodeString, contentFontSize);
            float maxWidth = page.Width - (boldFont.GetTextWidth(text, contentFontSize) + leftMargin + rightMargin);
            if (decodedWidth <= maxWidth)
            {
                // CHECK IF BOTTOM REACHED
                if (BottomMarginReached(page, y, lineSpace))
                    return false;

                g.DrawString(boldFont.GetTextWidth(text, contentFontSize) + x, y, result.CodeString, regularFont, contentFontSize);
                // readjust y coordinate
                y = y + lineSpace;
            }
            else
            {
                int charsPrinted = 0;
                string dataMatrixLine = "";
                float w = regularFont.GetTextWidth(dataMatrixLine, contentFontSize);
                while (charsPrinted < result.CodeString.Length)
                {
                    if (w < maxWidth)
                    {
                        dataMatrixLine += result.CodeString[charsPrinted];
                        w = regularFont.GetTextWidth(dataMatrixLine, contentFontSize);
                        charsPrinted++;
                    }
                    else
                    {
                        // CHECK IF BOTTOM REACHED
                        if (BottomMarginReached(page, y, lineSpace))
                            return false;

                        g.DrawString(boldFont.GetTextWidth(text, contentFontSize) + x, y, dataMatrixLine, regularFont, contentFontSize);
                        dataMatrixLine = "";
                        w = 0;
                        // readjust y coordinate
                        y = y + lineSpace;
                    }
                }
                if (dataMatrixLine != "")
                {
                    // CHECK IF BOTTOM REACHED
                    if (BottomMarginReached(page, y, lineSpace))
                        return false;

                    g.DrawString(boldFont.GetTextWidth(text, contentFontSize) + x, y, dataMatrixLine, regularFont, contentFontSize);
                    // readjust y coordinate
                    y = y + lineSpace;
                }
            }
            return true;
        }

        /*****************************************************************************************************************************************
        * draw the symbology
        *
        * @param page PDF document page
        * @param x mutable x coordinate for sibling drawing delegates
        * @param y mutable y coordinate for sibling drawing delegates
        *****************************************************************************************************************************************/
        private bool DrawSymbology(Page page, DataManReadResult result, ref float x, ref float y, System.Drawing.Image img)
        {
            // CHECK IF BOTTOM REACHED
            if (BottomMarginReached(page, y, lineSpace))
                return false;

            // ADD SYMBOLOGY
            PDFGraphics g = page.Graphics;
            text = UIResources.GetString("htmlSymbology") + " ";
            g.DrawString(x, y, text, boldFont, contentFontSize);
            g.DrawString(boldFont.GetTextWidth(text, contentFontSize) + x, y, result.Symbology, regularFont, contentFontSize);
            // readjust y coordinate
            y = y + lineSpace;

            return true;
        }

        /*****************************************************************************************************************************************
        * draw the snapshot image section
        *
        * @param page PDF document page
        * @param x mutable x coordinate for sibling drawing delegates
        * @param y mutable y coordinate for sibling drawing delegates
        *****************************************************************************************************************************************/
        private bool DrawImage(Page page, DataManReadResult result, ref float x, ref float y, System.Drawing.Image image)
        {
            // ADD IMAGE
            PDFGraphics g = page.Graphics;
            text = UIResources.GetString("pdfImage") + ": ";
            //i. must also perform scaling operations, in order to preserve the image aspect ratio!
            float ratio = (float)image.Width / (float)image.Height, invRatio = (float)image.Height / (float)image.Width;
            float scaledImgW = 0, scaledImgH = 0;
            if (ratio >= invRatio)
            {
                scaledImgW = displayedImgWidth;
                scaledImgH = (int)Math.Round(displayedImgHeight * invRatio);
            }
            else
            {
                scaledImgW = (int)Math.Round(displayedImgWidth * ratio);
                scaledImgH = displayedImgHeight;
            }

            // CHECK IF BOTTOM REACHED
            if (BottomMarginReached(page, y, scaledImgH + lineSpace))
                return false;

            g.DrawString(x, y, text, boldFont, contentFontSize);
            g.DrawImageFrame(image, 0, (page.Width - displayedImgWidth) / 2, y, scaledImgW, scaledImgH, PictureAlignment.Center, SizeMode.Scaled, new Border(.1f, PDFColor.Black, LineStyle.Solid));
            // readjust y coordinate
            y = y + scaledImgH + lineSpace;
            return true;
        }

        /*****************************************************************************************************************************************
        * draw the calibration section
        *
        * @param page PDF document page
        * @param x mutable x coordinate for sibling drawing delegates
        * @param y mutable y coordinate for sibling drawing delegates
        *****************************************************************************************************************************************/
        private bool DrawCalibrated(Page page, DataManReadResult result, ref float x, ref float y, System.Drawing.Image img)
        {
            // CHECK IF BOTTOM REACHED
            if (BottomMarginReached(page, y, lineSpace))
                return false;

            // Add Calibrated(Yes/No)
            PDFGraphics g = page.Graphics;
            text = UIResources.GetString("pdfCalibrated") + ": ";
            g.DrawString(x, y, text, boldFont, contentFontSize);
            if (result.CalibrationStatus == DataManResultAvailability.Passed)
                g.DrawString(boldFont.GetTextWidth(text, contentFontSize) + x, y, UIResources.GetString("pdfYes"), regularFont, contentFontSize);
            else
                g.DrawString(boldFont.GetTextWidth(text, contentFontSize) + x, y, UIResources.GetString("pdfNo"), regularFont, contentFontSize);
            // readjust y coordinate
            y = y + lineSpace;

            return true;
        }

        private bool DrawDarkFieldAngle(Page page, DataManReadResult result, ref float x, ref float y, System.Drawing.Image img)
        {
            // Add Dark Field Angle
            CodeQualityMainData cqmd = ExtractMainData(result);
            if (cqmd.Method.Trim().Equals("AS9132-LaserEtch") || cqmd.Method.Trim().Equals("AS9132-Dotpeen"))
            {
                string s = "/Code Quality Settings/Verifier Setups/Dark field angle";
                if (mManager != null && mManager.SetupContainer != null && mManager.SetupContainer.MainSetup != null &&
                    !mManager.SetupContainer.MainSetup.ContentDataObjectsIsNull)
                {
                    EnumerationParameter p = (EnumerationParameter)mManager.CurrentParameter(s);
                    if (p != null)
                    {
                        bool isVisible = mManager.EvaluateExpression(p.State, p);
                        if (isVisible)
                        {
                            string dfa = p.ValueDescription;

                            // CHECK IF BOTTOM REACHED
                            if (BottomMarginReached(page, y, lineSpace))
                                return false;

                            // Add AS9132-LaserEtch
                            PDFGraphics g = page.Graphics;
                            text = UIResources.GetString("pdfDarkFieldAngle") + ": ";
                            g.DrawString(x, y, text, boldFont, contentFontSize);
                            g.DrawString(boldFont.GetTextWidth(text, contentFontSize) + x, y, dfa + "°", regularFont, contentFontSize);
                            y = y + lineSpace;
                        }

                    }
                }
            }
            return true;
        }

        /*****************************************************************************************************************************************
        * draw the cells per column/row section
        *
        * @param page PDF document page
        * @param x mutable x coordinate for sibling drawing delegates
        * @param y mutable y coordinate for sibling drawing delegates
        *****************************************************************************************************************************************/
        private bool DrawPPC(Page page, DataManReadResult result, ref float x, ref float y, System.Drawing.Image img)
        {
            // CHECK IF BOTTOM REACHED
            if (BottomMarginReached(page, y, lineSpace))
                return false;

            if (!string.IsNullOrEmpty(result.ModuleSize))
            {
                // ADD PIXELS PER CELL
                PDFGraphics g = page.Graphics;
                text = UIResources.GetString("pdfPixelsPerCell") + ": ";
                g.DrawString(x, y, text, boldFont, contentFontSize);
                Debug.print(this, ThreadPriority.AboveNormal, "Module size (string!) is: " + result.ModuleSize);
                g.DrawString(boldFont.GetTextWidth(text, contentFontSize) + x, y, result.ModuleSize, regularFont, contentFontSize);
                // readjust y coordinate
                y = y + lineSpace;
            }
            return true;
        }

        /*****************************************************************************************************************************************
        * draw the complete verification table
        *
        * chooses the correct parameters to use based on verification method (ISO-AIM, LaserEtch, Dotpeen) and adds the correct
        * arrangement of column labels/cell entries
        *
        * @param page PDF document page
        * @param x mutable x coordinate for sibling drawing delegates
        * @param y mutable y coordinate for sibling drawing delegates
        *****************************************************************************************************************************************/
        private bool DrawVerificationTable(Page page, DataManReadResult result, ref float x, ref float y, System.Drawing.Image img)
        {
            PDFGraphics g = page.Graphics;

            // FOR THE VERIFICATION TABLE GENERATOR
            CodeQualityMainData cqmd = ExtractMainData(result);
            Table t = new dbAutoTrack.PDFWriter.Graphics.Table(tsCenteredText);
            t.CellPadding = tableCellPadding;
            t.Columns.Add(200);
            t.Columns.Add(100);
            t.Columns.Add(100);

            Row r = new Row(t, tsHeader);
            r.Height = 20; // do not change into float; used for increments
            r.Cells.Add(UIResources.GetString("htmlQualityParameter"));
            r.Cells.Add(UIResources.GetString("htmlResult"));
            r.Cells.Add(UIResources.GetString("htmlGrade"));
            t.Rows.Add(r);

            if (cqmd.Method.Contains("15415"))
            {
                r = new Row(t, tsCenteredText);
                r.Height = 20; // do not change into float; used for increments
                r.Cells.Add(UIResources.GetString("lblSymbolGrade"));
                r.Cells.Add("");
                r.Cells.Add(cqmd.SymbolGrade);
                r.Cells[0].TextAlign = TextAlignment.Left;
                t.Rows.Add(r);

                r = new Row(t, tsCenteredText);
                r.Height = 20; // do not change into float; used for increments
                r.Cells.Add(UIResources.GetString("lblModulation"));
                r.Cells.Add("");
                r.Cells.Add(cqmd.Modulation);
                r.Cells[0].TextAlign = TextAlignment.Left;
                t.Rows.Add(r);

                r = new Row(t, tsCenteredText);
                r.Height = 20; // do not change into float; used for increments
                r.Cells.Add(UIResources.GetString("lblfpd"));
                r.Cells.Add("");
                r.Cells.Add(cqmd.Fpd);
                r.Cells[0].TextAlign = TextAlignment.Left;
                t.Rows.Add(r);

                r = new Row(t, tsCenteredText);
                r.Height = 20; // do not change into float; used for increments
                r.Cells.Add(UIResources.GetString("lblRd"));
                r.Cells.Add("");
                r.Cells.Add(cqmd.Rd);
                r.Cells[0].TextAlign = TextAlignment.Left;
                t.Rows.Add(r);

                r = new Row(t, tsCenteredText);
                r.Height = 20; // do not change into float; used for increments
                r.Cells.Add(UIResources.GetString("lbl15415SC"));
                r.Cells.Add(cqmd.SymbolContrast.Value);
                r.Cells.Add(cqmd.SymbolContrast.Grade);
                r.Cells[0].TextAlign = TextAlignment.Left;
                t.Rows.Add(r);

                r = new Row(t, tsCenteredText);
                r.Height = 20; // do not change into float; used for increments
                r.Cells.Add(UIResources.GetString("lblAxialNonUnifomity"));
                r.Cells.Add(cqmd.AxialNonUniformity.Value);
                r.Cells.Add(cqmd.AxialNonUniformity.Grade);
                r.Cells[0].TextAlign = TextAlignment.Left;
                t.Rows.Add(r);

                r = new Row(t, tsCenteredText);
                r.Height = 20; // do not change into float; used for increments
                r.Cells.Add(UIResources.GetString("lblUnusedErrorCorrection"));
                r.Cells.Add(cqmd.UnusedErrorCorrection.Value);
                r.Cells.Add(cqmd.UnusedErrorCorrection.Grade);
                r.Cells[0].TextAlign = TextAlignment.Left;
                t.Rows.Add(r);

                r = new Row(t, tsCenteredText);
                r.Height = 20; // do not change into float; used for increments
                r.Cells.Add(UIResources.GetString("lblGridNonUniformity"));
                r.Cells.Add(cqmd.GridNonUniformity.Value);
                r.Cells.Add(cqmd.GridNonUniformity.Grade);
                r.Cells[0].TextAlign = TextAlignment.Left;
                t.Rows.Add(r);

                r = new Row(t, tsCenteredText);
                r.Height = 20; // do not change into float; used for increments
                r.Cells.Add(UIResources.GetString("ve_extrfg"));
                r.Cells.Add(cqmd.ExtremeReflectance);
                r.Cells.Add("");
                r.Cells[0].TextAlign = TextAlignment.Left;
                t.Rows.Add(r);
            }
            else if (cqmd.Method.Trim().Equals("AS9132-LaserEtch"))
            {
                r = new Row(t, tsCenteredText);
                r.Height = 20; // do not change into float; used for increments
                r.Cells.Add(UIResources.GetString("lblLEDA"));
                r.Cells.Add(cqmd.AngleOfDistortion.Value);
                r.Cells.Add(cqmd.AngleOfDistortion.Grade);
                r.Cells[0].TextAlign = TextAlignment.Left;
                t.Rows.Add(r);

                r = new Row(t, tsCenteredText);
                r.Height = 20; // do not change into float; used for increments
                r.Cells.Add(UIResources.GetString("lblLECC"));
                r.Cells.Add(cqmd.SymbolContrast.Value);
                r.Cells.Add(cqmd.SymbolContrast.Grade);
                r.Cells[0].TextAlign = TextAlignment.Left;
                t.Rows.Add(r);

                r = new Row(t, tsCenteredText);
                r.Height = 20; // do not change into float; used for increments
                r.Cells.Add(UIResources.GetString("lblLECFH"));
                r.Cells.Add(cqmd.CellFillX.Value);
                r.Cells.Add(cqmd.CellFillX.Grade);
                r.Cells[0].TextAlign = TextAlignment.Left;
                t.Rows.Add(r);

                r = new Row(t, tsCenteredText);
                r.Height = 20; // do not change into float; used for increments
                r.Cells.Add(UIResources.GetString("lblLECFV"));
                r.Cells.Add(cqmd.CellFillY.Value);
                r.Cells.Add(cqmd.CellFillY.Grade);
                r.Cells[0].TextAlign = TextAlignment.Left;
                t.Rows.Add(r);
            }
            else if (cqmd.Method.Trim().Equals("AS9132-Dotpeen"))
            {
                r = new Row(t, tsCenteredText);
                r.Height = 20; // do not change into float; used for increments
                r.Cells.Add(UIResources.GetString("lblDPDA"));
                r.Cells.Add(cqmd.AngleOfDistortion.Value);
                r.Cells.Add(cqmd.AngleOfDistortion.Grade);
                r.Cells[0].TextAlign = TextAlignment.Left;
                t.Rows.Add(r);

                r = new Row(t, tsCenteredText);
                r.Height = 20; // do not change into float; used for increments
                r.Cells.Add(UIResources.GetString("lblDPSOF").Replace("&&", "&"));
                r.Cells.Add(cqmd.SizeOvalityFailed.Value);
                r.Cells.Add(cqmd.SizeOvalityFailed.Grade);
                r.Cells[0].TextAlign = TextAlignment.Left;
                t.Rows.Add(r);

                r = new Row(t, tsCenteredText);
                r.Height = 20; // do not change into float; used for increments
                r.Cells.Add(UIResources.GetString("lblDPPF"));
                r.Cells.Add(cqmd.PositionFailed.Value);
                r.Cells.Add(cqmd.PositionFailed.Grade);
                r.Cells[0].TextAlign = TextAlignment.Left;
                t.Rows.Add(r);
            }
            else
            {
                r = new Row(t, tsCenteredText);
                r.Height = 20; // do not change into float; used for increments
                r.Cells.Add(UIResources.GetString("lblSymbolGrade"));
                r.Cells.Add("");
                r.Cells.Add(cqmd.SymbolGrade);
                r.Cells[0].TextAlign = TextAlignment.Left;
                t.Rows.Add(r);

                r = new Row(t, tsCenteredText);
                r.Height = 20; // do not change into float; used for increments
                r.Cells.Add(UIResources.GetString("lblModulation"));
                r.Cells.Add("");
                r.Cells.Add(cqmd.Modulation);
                r.Cells[0].TextAlign = TextAlignment.Left;
                t.Rows.Add(r);

                r = new Row(t, tsCenteredText);
                r.Height = 20; // do not change into float; used for increments
                r.Cells.Add(UIResources.GetString("lblfpd"));
                r.Cells.Add("");
                r.Cells.Add(cqmd.Fpd);
                r.Cells[0].TextAlign = TextAlignment.Left;
                t.Rows.Add(r);

                r = new Row(t, tsCenteredText);
                r.Height = 20; // do not change into float; used for increments
                r.Cells.Add(UIResources.GetString("lblRd"));
                r.Cells.Add("");
                r.Cells.Add(cqmd.Rd);
                r.Cells[0].TextAlign = TextAlignment.Left;
                t.Rows.Add(r);

                r = new Row(t, tsCenteredText);
                r.Height = 20; // do not change into float; used for increments
                r.Cells.Add(UIResources.GetString("lblLMin"));
                r.Cells.Add(cqmd.LMin.Value);
                r.Cells.Add(cqmd.LMin.Grade);
                r.Cells[0].TextAlign = TextAlignment.Left;
                t.Rows.Add(r);

                r = new Row(t, tsCenteredText);
                r.Height = 20; // do not change into float; used for increments
                r.Cells.Add(UIResources.GetString("lblSymbolContrast"));
                r.Cells.Add(cqmd.SymbolContrast.Value);
                r.Cells.Add(cqmd.SymbolContrast.Grade);
                r.Cells[0].TextAlign = TextAlignment.Left;
                t.Rows.Add(r);

                r = new Row(t, tsCenteredText);
                r.Height = 20; // do not change into float; used for increments
                r.Cells.Add(UIResources.GetString("lblAxialNonUnifomity"));
                r.Cells.Add(cqmd.AxialNonUniformity.Value);
                r.Cells.Add(cqmd.AxialNonUniformity.Grade);
                r.Cells[0].TextAlign = TextAlignment.Left;
                t.Rows.Add(r);

                r = new Row(t, tsCenteredText);
                r.Height = 20; // do not change into float; used for increments
                r.Cells.Add(UIResources.GetString("lblUnusedErrorCorrection"));
                r.Cells.Add(cqmd.UnusedErrorCorrection.Value);
                r.Cells.Add(cqmd.UnusedErrorCorrection.Grade);
                r.Cells[0].TextAlign = TextAlignment.Left;
                t.Rows.Add(r);

                r = new Row(t, tsCenteredText);
                r.Height = 20; // do not change into float; used for increments
                r.Cells.Add(UIResources.GetString("lblGridNonUniformity"));
                r.Cells.Add(cqmd.GridNonUniformity.Value);
                r.Cells.Add(cqmd.GridNonUniformity.Grade);
                r.Cells[0].TextAlign = TextAlignment.Left;
                t.Rows.Add(r);
            }

            if (cqmd.PrintGrowthHorizontal.Value != null && cqmd.PrintGrowthHorizontal.Value != "" &&
                cqmd.PrintGrowthHorizontal.Units != null && cqmd.PrintGrowthHorizontal.Units != "" &&
                cqmd.PrintGrowthVertical.Value != null && cqmd.PrintGrowthVertical.Value != "" &&
                cqmd.PrintGrowthVertical.Units != null && cqmd.PrintGrowthVertical.Units != "")
            {
                r = new Row(t, tsCenteredText);
                r.Height = 20; // do not change into float; used for increments
                r.Cells.Add(UIResources.GetString("lblPrintGrowthHorizontal"));
                r.Cells.Add(cqmd.PrintGrowthHorizontal.Value + " " + cqmd.PrintGrowthHorizontal.Units);
                r.Cells.Add("");
                r.Cells[0].TextAlign = TextAlignment.Left;
                t.Rows.Add(r);
                r = new Row(t, tsCenteredText);
                r.Height = 20; // do not change into float; used for increments
                r.Cells.Add(UIResources.GetString("lblPrintGrowthVertical"));
                r.Cells.Add(cqmd.PrintGrowthVertical.Value + " " + cqmd.PrintGrowthVertical.Units);
                r.Cells.Add("");
                r.Cells[0].TextAlign = TextAlignment.Left;
                t.Rows.Add(r);
            }

            if (BottomMarginReached(page, y, lineSpace + t.Height))
                return false;

            g.DrawString(x, y, UIResources.GetString("pdfDetailedResults") + ": ", boldFont, contentFontSize);
            y = y + lineSpace;

            g.DrawTable((float)((page.Width / 2.0) - (t.Width / 2.0)), y, t);
            // readjust y coordinate
            y = y + t.Height + (lineSpace * 2);
            return true;
        }

        /*****************************************************************************************************************************************
        * draw the DATA VALIDATION section
        *
        * @param page PDF document page
        * @param x mutable x coordinate for sibling drawing delegates
        * @param y mutable y coordinate for sibling drawing delegates
        *****************************************************************************************************************************************/
        private bool DrawDataValidation(Page page, DataManReadResult result, ref float x, ref float y, System.Drawing.Image img)
        {
            // CHECK IF BOTTOM REACHED
            if (BottomMarginReached(page, y, lineSpace))
                return false;

            // Add Data Validation(Advanced Usage)
            PDFGraphics g = page.Graphics;
            if (result.ValidationStatus != DataManResultAvailability.NotAvailable)
            {
                text = UIResources.GetString("lblDataValidation") + ": ";
                g.DrawString(x, y, text, boldFont, sectionFontSize);
                if (result.ValidationStatus == DataManResultAvailability.Passed)
                    g.DrawString(boldFont.GetTextWidth(text, sectionFontSize) + x, y, passStringUpper, PDFColor.Green, boldFont, sectionFontSize);
                else
                    g.DrawString(boldFont.GetTextWidth(text, sectionFontSize) + x, y, failStringUpper, PDFColor.Red, boldFont, sectionFontSize);
                y = y + lineSpace;
                return true;
            }
            return false;
        }

        /*****************************************************************************************************************************************
        * draw the validation specification
        *
        * @param page PDF document page
        * @param x mutable x coordinate for sibling drawing delegates
        * @param y mutable y coordinate for sibling drawing delegates
        *****************************************************************************************************************************************/
        private bool DrawValidSpecification(Page page, DataManReadResult result, ref float x, ref float y, System.Drawing.Image img)
        {
            // CHECK IF BOTTOM REACHED
            if (BottomMarginReached(page, y, lineSpace))
                return false;

            // Add Validation Specification
            PDFGraphics g = page.Graphics;
            text = UIResources.GetString("pdfValidSpecific") + ": ";
            g.DrawString(x, y, text, boldFont, contentFontSize);
            string s = "";
            switch (result.Symbology)
            {
                case "Data Matrix":
                    s = PaneManager.DataValidationPane.ValidationSettingsDataMatrix.GetSelectedRadioButtonString();
                    break;
                case "QR":
                    s = PaneManager.DataValidationPane.ValidationSettingsQRCode.GetSelectedRadioButtonString();
                    break;
                case "UPC/EAN":
                case "Interleaved 2 of 5":
                case "Code 39":
                case "Code 128":
                case "Codabar":
                case "Code 93":
                case "Pharmacode":
                case "MSI":
                case "POSTNET":
                case "PLANET":
                case "Australia Post":
                case "UPU":
                case "Japan Post":
                case "USPS OneCode":
                case "PDF417":
                case "Micro PDF417":
                case "Databar Composite":
                case "Databar":
                    s = PaneManager.DataValidationPane.ValidationSettingsUPC.GetSelectedRadioButtonString();
                    break;
            }
            g.DrawString(boldFont.GetTextWidth(text, contentFontSize) + x, y, s, regularFont, contentFontSize);
            // readjust y coordinate
            y = y + lineSpace;

            return true;
        }

        /*****************************************************************************************************************************************
        * draw the validation element table
        *
        * @param page PDF document page
        * @param x mutable x coordinate for sibling drawing delegates
        * @param y mutable y coordinate for sibling drawing delegates
        *****************************************************************************************************************************************/
        private bool DrawValidationTable(Page page, DataManReadResult result, ref float x, ref float y, System.Drawing.Image img)
        {
            // Add Validation Table
            PDFGraphics g = page.Graphics;
            Table t = new dbAutoTrack.PDFWriter.Graphics.Table(tsCenteredText);
            t.CellPadding = tableCellPadding;
            t.Columns.Add(150);
            t.Columns.Add(150);
            if (result.ValidationStatus == DataManResultAvailability.Passed)
            {
                // ADD VALIDATION HEADER
                Row r = new Row(t, tsHeader);
                r.Height = 20; // do not change into float; used for increments
                r.Cells.Add(UIResources.GetString("htmlValidationParameter"));
                r.Cells.Add(UIResources.GetString("htmlResult"));
                t.Rows.Add(r);

                // ADD VALIDATION TYPE
                if (result.ValidationType == DataValidationType.ValidPI)
                {
                    r = new Row(t, tsCenteredText);
                    r.Height = 20; // do not change into float; used for increments
                    r.Cells.Add(UIResources.GetString("lblConcatenatedUII"));
                    r.Cells.Add(result.ConcatenatedUID);
                    r.Cells[0].TextAlign = TextAlignment.Left;
                    t.Rows.Add(r);
                }
                else if (result.ValidationType == DataValidationType.ValidISO17001)
                {
                    r = new Row(t, tsCenteredText);
                    r.Height = 20; // do not change into float; used for increments
                    r.Cells.Add(UIResources.GetString("lblConcatenatedUII"));
                    r.Cells.Add(result.ValidationISO);
                    r.Cells[0].TextAlign = TextAlignment.Left;
                    t.Rows.Add(r);
                }
                else if (result.ValidationType == DataValidationType.ValidGS1)
                {
                    r = new Row(t, tsCenteredText);
                    r.Height = 20; // do not change into float; used for increments
                    r.Cells.Add(UIResources.GetString("lblVaGS1"));
                    r.Cells.Add("");
                    r.Cells[0].TextAlign = TextAlignment.Left;
                    t.Rows.Add(r);
                }
                else if (result.ValidationType == DataValidationType.ValidMatch)
                {
                    r = new Row(t, tsCenteredText);
                    r.Height = 20; // do not change into float; used for increments
                    r.Cells.Add(UIResources.GetString("lblVaMatchPattern"));
                    r.Cells.Add(result.ValidationMatchPattern);
                    r.Cells[0].TextAlign = TextAlignment.Left;
                    t.Rows.Add(r);
                }

                //ADD FORMAT HEADER AND DATA ELEMENTS
                r = new Row(t, tsCenteredText);
                r.Height = 20; // do not change into float; used for increments
                r.Cells.Add(UIResources.GetString("lblFormatHeader"));
                r.Cells.Add(result.FormatHeader);
                r.Cells[0].TextAlign = TextAlignment.Left;
                t.Rows.Add(r);
                r = new Row(t, tsCenteredText);
                r.Height = 20; // do not change into float; used for increments
                r.Cells.Add(UIResources.GetString("lblDataElements"));
                text = "";
                for (int i = 0; i < result.DataElements.Length; i++)
                    text += result.DataElements[i] + "\r\n";
                r.Cells.Add(text);
                r.Cells[0].TextAlign = TextAlignment.Left;
                t.Rows.Add(r);
            }
            else if (result.ValidationStatus == DataManResultAvailability.Failed)
            {
                // ADD VALIDATION HEADER
                Row r = new Row(t, tsHeader);
                r.Height = 20; // do not change into float; used for increments
                r.Cells.Add(UIResources.GetString("htmlValidationParameter"));
                r.Cells.Add(UIResources.GetString("htmlResult"));
                t.Rows.Add(r);

                // ADD VALIDATION ERROR POS
                r = new Row(t, tsCenteredText);
                r.Height = 20; // do not change into float; used for increments
                r.Cells.Add(UIResources.GetString("lblVaErrorPos"));
                r.Cells.Add(result.ValidationErrorPosition.ToString());
                r.Cells[0].TextAlign = TextAlignment.Left;
                t.Rows.Add(r);

                // ADD VALIDATION ERROR CODE
                r = new Row(t, tsCenteredText);
                r.Height = 20; // do not change into float; used for increments
                r.Cells.Add(UIResources.GetString("lblVaErrorCode"));
                r.Cells.Add(result.ValidationErrorCode.ToString());
                r.Cells[0].TextAlign = TextAlignment.Left;
                t.Rows.Add(r);

                // ADD VALIDATION ERROR STRING
                r = new Row(t, tsCenteredText);
                r.Height = 20; // do not change into float; used for increments
                r.Cells.Add(UIResources.GetString("lblVaErrorString"));
                r.Cells.Add(result.ValidationErrorString);
                r.Cells[0].TextAlign = TextAlignment.Left;
                t.Rows.Add(r);
            }
            // CHECK IF BOTTOM REACHED
            if (BottomMarginReached(page, y, lineSpace + t.Height))
                return false;

            text = UIResources.GetString("pdfValidDetails") + ": ";
            g.DrawString(x, y, text, boldFont, contentFontSize);
            y = y + lineSpace;

            g.DrawTable((float)((page.Width / 2.0) - (t.Width / 2.0)), y, t);
            // readjust y coordinate
            y = y + t.Height + lineSpace;
            return true;
        }

        /*****************************************************************************************************************************************
        * draw the constant trigger pagebreak section
        *
        * @param page PDF document page
        * @param x mutable x coordinate for sibling drawing delegates
        * @param y mutable y coordinate for sibling drawing delegates
        *****************************************************************************************************************************************/
        private bool TriggerPageBreak(Page page, DataManReadResult result, ref float x, ref float y, System.Drawing.Image img)
        {
            // TRIGGER PAGE BREAK
            y = pageBreakMagicNo;
            return false;
        }

        #region Helpers
        /// <summary>
        /// Returns the correct calcite code quality object
        /// to draw from, depending on what data is present
        /// </summary>
        /// <param name="result">current data manager result</param>
        /// <returns>correct CodeQualityMainData object</returns>
        private CodeQualityMainData ExtractMainData(DataManReadResult result)
        {
            CodeQualityMainData cqmd = result.CodeQualityContractCompliantVerification;
            if (result.CodeQualityContractCompliantVerification != null)
                cqmd = result.CodeQualityContractCompliantVerification;
            else if (result.CodeQualityMarkQualityAssessment != null)
                cqmd = result.CodeQualityMarkQualityAssessment;
            else if (result.CodeQualityProcessControlMetrics != null)
                cqmd = result.CodeQualityProcessControlMetrics;
            else if (result.CodeQualityCalibrateSystem != null)
                cqmd = result.CodeQualityCalibrateSystem;
            else if (result.CodeQualityCustom != null)
                cqmd = result.CodeQualityCustom;
            return cqmd;
        }

        /// <summary>
        /// Returns whether the bottom margin has been reached
        /// i.e. whether the bounded y coordinate plus a part of the writing height
        /// exceed the pdf page height minus the bottom margin
        /// </summary>
        /// <param name="page">pdf page</param>
        /// <param name="y">y coordinate</param>
        /// <param name="itemHeight">the height of the item after it is written</param>
        /// <returns>whether the printing area has been exceeded</returns>
        private bool BottomMarginReached(Page page, float y, float itemHeight)
        {
            if (y + itemHeight > page.Height - bottomMargin)
                return true;
            return false;
        }

        #endregion

        #region PDF functions

        /// <summary>
        /// Inits the document drawing tasklist according to report type
        /// </summary>
        /// <param name="t"></param>
        /// <returns>the list</returns>
        private List<Delegate> InitAndGetDrawingTaskList(ReportsToGenerate t)
        {
            List<Delegate> list = new List<Delegate>();
            switch (t)
            {
                case ReportsToGenerate.Both:
                    list.Add(new DrawerDelegate(DrawSerialNo));
                    list.Add(new DrawerDelegate(DrawTimeStamp));
                    list.Add(new DrawerDelegate(DrawData));
                    list.Add(new DrawerDelegate(DrawOverall));
                    list.Add(new DrawerDelegate(DrawQualityVerification));
                    list.Add(new DrawerDelegate(DrawVR));
                    list.Add(new DrawerDelegate(DrawVerifSpecification));
                    list.Add(new DrawerDelegate(DrawSymbology));
                    list.Add(new DrawerDelegate(DrawImage));
                    list.Add(new DrawerDelegate(DrawVerificationTable));
                    list.Add(new DrawerDelegate(DrawPPC));
                    list.Add(new DrawerDelegate(DrawCalibrated));
                    list.Add(new DrawerDelegate(TriggerPageBreak));
                    list.Add(new DrawerDelegate(DrawSerialNo));
                    list.Add(new DrawerDelegate(DrawTimeStamp));
                    list.Add(new DrawerDelegate(DrawData));
                    list.Add(new DrawerDelegate(DrawDataValidation));
                    list.Add(new DrawerDelegate(DrawValidSpecification));
                    list.Add(new DrawerDelegate(DrawImage));
                    list.Add(new DrawerDelegate(DrawValidationTable));
                    break;
                case ReportsToGenerate.Verification:
                    list.Add(new DrawerDelegate(DrawSerialNo));
                    list.Add(new DrawerDelegate(DrawTimeStamp));
                    list.Add(new DrawerDelegate(DrawData));
                    list.Add(new DrawerDelegate(DrawOverall));
                    list.Add(new DrawerDelegate(DrawQualityVerification));
                    list.Add(new DrawerDelegate(DrawVR));
                    list.Add(new DrawerDelegate(DrawVerifSpecification));
                    list.Add(new DrawerDelegate(DrawSymbology));
                    list.Add(new DrawerDelegate(DrawImage));
                    list.Add(new DrawerDelegate(DrawVerificationTable));
                    list.Add(new DrawerDelegate(DrawPPC));
                    list.Add(new DrawerDelegate(DrawCalibrated));
                    list.Add(new DrawerDelegate(DrawDarkFieldAngle));
                    break;
                case ReportsToGenerate.Validation:
                    list.Add(new DrawerDelegate(DrawSerialNo));
                    list.Add(new DrawerDelegate(DrawTimeStamp));
                    list.Add(new DrawerDelegate(DrawData));
                    list.Add(new DrawerDelegate(DrawOverall));
                    list.Add(new DrawerDelegate(DrawDataValidation));
                    list.Add(new DrawerDelegate(DrawValidSpecification));
                    list.Add(new DrawerDelegate(DrawImage));
                    list.Add(new DrawerDelegate(DrawValidationTable));
                    break;
            }
            return list;
        }
        /// <summary>
        /// creates the pdf document and saves it to an array of bytes
        /// </summary>
        /// <param name="document">the pdf document to save to</param>
        /// <param name="drawingTasks">the tasklist generated previously</param>
        /// <param name="snapshotImage">The image</param>
        /// <param name="result">the result object</param>
        private void CreateDocument(Document document, List<Delegate> drawingTasks, System.Drawing.Image snapshotImage, DataManReadResult result)
        {
            // ii. b) CREATE PAGES - DRAWING COMPONENTS ARE THE PREVIOUSLY DECLARED DELEGATES (ALSO CHECK "g" FOR GRAPHICS INSTANCE AND INITIAL XY COORDINATES)
            int taskId = 0;
            while (taskId < drawingTasks.Count)
            {
                Page pdfPage = new Page(PageSize.A4);
                try {
                    PDFGraphics graphics = pdfPage.Graphics; // <- this line actually creates a graphics object! you should almost certainly keep it here

                    float currX = leftMargin, currY = topMargin;

                    // draw the header - page will not be created if one is positioned at the drawing area end 
                    bool finished = DrawPageHeader(pdfPage, result, ref currX, ref currY, snapshotImage);

                    // go through all delegates and execute them in order, until no delegate can be executed anymore
                    while (taskId < drawingTasks.Count)
                    {
                        DrawerDelegate currentTask = (DrawerDelegate)drawingTasks[taskId];

                        // execute drawer method
                        finished = currentTask.Invoke(pdfPage, result, ref currX, ref currY, snapshotImage);

                        // evaluate return code and act accordingly
                        if (finished)
                        {
                            taskId++;
                            continue;

                            /*
				        	* task completed => show next page, continue working on the task list...
				        	* note: even if this runs to the end of the "for" cycle, it's OK, because the "pdfPage" object instance
				        	* is a different one than last time (as the "while" cycle has preserved 'i'). so essentially we get a "goto next page".
				        	*/
                        }
                        else
                        {
                            if (currY == pageBreakMagicNo)
                            {
                                taskId++;
                            }
                            break;

                            /*
                            * drawing method is out of physical page height; we must show next page, and resume work from the SAME STATE that we're now in,
                            * because we reached the page end in the middle of printing something...
                            */

                        }

                    }
                    // add current page to document
                    document.Pages.Add(pdfPage);

                } catch (Exception e)
                {
                    Debug.print(this, ThreadPriority.AboveNormal, e);
                    document.Pages.Add(pdfPage);
                    taskId++;
                }
            }
        }

        /// <summary>
        /// creates a line at the end of the page in the style of \\n [page no.] / [total pages]
        /// </summary>
        /// <param name="document">the pdf document in which to add them</param>
        private void AddPageNumbers(Document document)
        {
            for (int i = 0; i < document.Pages.Count; i++)
            {
                Page pdfPage = document.Pages[i];
                PDFGraphics g = pdfPage.Graphics;
                text = "Page " + (i+1).ToString() + " / " + document.Pages.Count.ToString();
                g.DrawString((float)(pdfPage.Width / 2.0 - regularFont.GetTextWidth(text, contentFontSize) / 2.0),
                    pdfPage.Height - pageNoPositionFromBottom, text, regularFont, contentFontSize);
            }
        }

        /// <summary>
        /// saves pdf document as byte array to a file path
        /// </summary>
        /// <param name="document">the document byte array to write</param>
        /// <param name="path">path where to store it</param>
        /// <param name="result">The dmcc object</param>
        private void SaveDocumentToDisk(Document document, string path, DataManReadResult result)
        {
            // CREATE AND WRITE TO OUTPUT STREAM...
            FileStream fs = null;
            string fileNameExtender;
            while (true)
            {
                try
                {
                    Debug.print(this, ThreadPriority.AboveNormal, "Opening filestream for: " + path);
                    fs = new FileStream(path, FileMode.Create, FileAccess.Write);
                    break;
                }
                catch (System.UnauthorizedAccessException ex)
                {
                    Debug.print(this, ThreadPriority.AboveNormal, "Could not create filestream for: " + path + "(" + ex + ") Will re-try with another filename.");
                    fileNameExtender = "_" + result.TimeStamp;
                    fileNameExtender = fileNameExtender.Replace("/", string.Empty);
                    fileNameExtender = fileNameExtender.Replace(":", string.Empty);
                    fileNameExtender = fileNameExtender.Replace(" ", "_");
                    path = path.Substring(0, path.LastIndexOf(".pdf"));
                    path = path + fileNameExtender + ".pdf";
                    Debug.print(this, ThreadPriority.AboveNormal, "Will try to create new filestream for: " + path);
                    continue;
                }
                catch (Exception ex)
                {
                    Debug.print(this, ThreadPriority.AboveNormal, "Could not create filestream for: " + path + "(" + ex + ") Will now EXIT.");
                }
                break;
            }
            try {
                Debug.print(this, ThreadPriority.AboveNormal, "Writing PDF document...");
                document.Generate(fs);
                Debug.print(this, ThreadPriority.AboveNormal, "Writing PDF document SUCCEEDED");
            } catch (Exception ex)
            {
                Debug.print(this, ThreadPriority.AboveNormal, "Writing PDF document FAILED: (" + ex + ")");
            } finally
            {
                if (fs != null)
                {
                    fs.Flush();
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// Return what reports to generate
        /// </summary>
        /// <returns></returns>
        private ReportsToGenerate GetEnabledReports(DataManReadResult result)
        {
            ReportsToGenerate tr = ReportsToGenerate.None;

            if (result.CodeQualityStatus != DataManResultAvailability.NotAvailable && result.ValidationStatus != DataManResultAvailability.NotAvailable)
                tr = ReportsToGenerate.Both; // validation AND verification report
            else if (result.CodeQualityStatus != DataManResultAvailability.NotAvailable && result.ValidationStatus == DataManResultAvailability.NotAvailable)
                tr = ReportsToGenerate.Verification; // only verification report
            else if (result.CodeQualityStatus == DataManResultAvailability.NotAvailable && result.ValidationStatus != DataManResultAvailability.NotAvailable)
                tr = ReportsToGenerate.Validation; // only validation report
            else if (result.CodeQualityStatus == DataManResultAvailability.NotAvailable && result.ValidationStatus == DataManResultAvailability.NotAvailable)
                tr = ReportsToGenerate.None; // none available, PDF object na ailable

            return tr;
        }

        /// <summary>
        /// creates a new PDF document, initializes it and sets all the props
        /// </summary>
        /// <returns>PDF document</returns>
        private void InitDocAndSetProperties(Document document)
        {
            // i.3. Setting the document metadata, found by opening the end result (.pdf document) with ADOBE ACROBAT (R) READER (TM):
            document.Author = "Cognex DataMan Setup Tool";
            document.Title = "Verification / Validation Report " + DateTime.Now;
            document.Subject = "Verification / Validation Report " + DateTime.Now;
            document.Keywords = "Cognex, DataMan, ID, ID Reader, Verification, Verification Report, Validation, Validation Report, Code Quality";
        }

        /// <summary>
        /// A class for reports to generate
        /// </summary>
        private enum ReportsToGenerate { Both, Verification, Validation, None }


        #endregion pdf functions
        #endregion reporting

        public ResultsLoggingDialog()
        {
            //This call is required by the Windows.Forms Designer.
            InitializeComponent();


            //Uses resource support to set text values    
            //TitleText is the text that appears in the Etch-a-Sketch
            Text = TitleText = UIResources.GetString("ResultsLoggingDialogName");

            //The name is the text that appears in the grey title bare when the pane is docked
            Name = UIResources.GetString("ResultsLoggingDialogNameEnglish");

            //get the save folder's path from the deployment settings, if it's available
            string applicationDataFolder = CompanySpecificResources.ApplicationDataFolder;
            if (applicationDataFolder != null)
            {
                mApplicationDataFolder = applicationDataFolder;
            }

            //set the folder in which form state is stored
            filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + mApplicationDataFolder, formStateFileName);
            filePathWoName = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + mApplicationDataFolder;

            comboBoxCQFilenameStructure.Items.Clear();
            comboBoxCQFilenameStructure.Items.AddRange(new string[] { UIResources.GetString("cbFS_Timestamp"), UIResources.GetString("cbFS_Code_overwrite"), UIResources.GetString("cbFS_Code_inc") });

            LoadStoredFormState();

            // get snapshot images from resources
            _cognexLogo = pictureBoxCognexLogo.Image;
            _dataManLogo = pictureBoxDataManLogo.Image;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultsLoggingDialog));
            this.panelBack = new System.Windows.Forms.Panel();
            this.panelFailedImages = new System.Windows.Forms.Panel();
            this.groupBoxFailedImages = new System.Windows.Forms.GroupBox();
            this.textBoxSaveFailedImagesPrefix = new System.Windows.Forms.TextBox();
            this.checkBoxSaveFailedImagesPrefix = new System.Windows.Forms.CheckBox();
            this.buttonSelectFailedImagesPath = new System.Windows.Forms.Button();
            this.textBoxSaveFailedImagesPath = new System.Windows.Forms.TextBox();
            this.checkBoxSaveFailedImages = new System.Windows.Forms.CheckBox();
            this.panelDecodedImages = new System.Windows.Forms.Panel();
            this.groupBoxDecodedImages = new System.Windows.Forms.GroupBox();
            this.textBoxSaveDecodedImagesPrefix = new System.Windows.Forms.TextBox();
            this.checkBoxSaveDecodedImagesPrefix = new System.Windows.Forms.CheckBox();
            this.buttonSelectDecodedImagesPath = new System.Windows.Forms.Button();
            this.textBoxSaveDecodedImagesPath = new System.Windows.Forms.TextBox();
            this.checkBoxSaveDecodedImages = new System.Windows.Forms.CheckBox();
            this.panelCodeQuality = new System.Windows.Forms.Panel();
            this.groupBoxCodeQuality = new System.Windows.Forms.GroupBox();
            this.pictureBoxDataManLogo = new System.Windows.Forms.PictureBox();
            this.pictureBoxCognexLogo = new System.Windows.Forms.PictureBox();
            this.checkBoxDisableOverlayGraphics = new System.Windows.Forms.CheckBox();
            this.labelCQFilenameStructure = new System.Windows.Forms.Label();
            this.comboBoxCQFilenameStructure = new System.Windows.Forms.ComboBox();
            this.textBoxSaveCodeQualityPrefix = new System.Windows.Forms.TextBox();
            this.checkBoxSaveCodeQualityPrefix = new System.Windows.Forms.CheckBox();
            this.buttonSelectCodeQualityPath = new System.Windows.Forms.Button();
            this.textBoxSaveCodeQualityPath = new System.Windows.Forms.TextBox();
            this.checkBoxSaveCodeQuality = new System.Windows.Forms.CheckBox();
            this.panelBufferedImages = new System.Windows.Forms.Panel();
            this.groupBoxBufferedImages = new System.Windows.Forms.GroupBox();
            this.textBoxSaveBufferedImagesPrefix = new System.Windows.Forms.TextBox();
            this.checkBoxSaveBufferedImagesPrefix = new System.Windows.Forms.CheckBox();
            this.buttonSelectBufferedImagesPath = new System.Windows.Forms.Button();
            this.textBoxSaveBufferedImagesPath = new System.Windows.Forms.TextBox();
            this.labelSaveBufferedImages = new System.Windows.Forms.Label();
            this.panelBack.SuspendLayout();
            this.panelFailedImages.SuspendLayout();
            this.groupBoxFailedImages.SuspendLayout();
            this.panelDecodedImages.SuspendLayout();
            this.groupBoxDecodedImages.SuspendLayout();
            this.panelCodeQuality.SuspendLayout();
            this.groupBoxCodeQuality.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDataManLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCognexLogo)).BeginInit();
            this.panelBufferedImages.SuspendLayout();
            this.groupBoxBufferedImages.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.panelFailedImages);
            this.panelBack.Controls.Add(this.panelDecodedImages);
            this.panelBack.Controls.Add(this.panelCodeQuality);
            this.panelBack.Controls.Add(this.panelBufferedImages);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(0, 32);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(464, 456);
            this.panelBack.TabIndex = 2;
            // 
            // panelFailedImages
            // 
            this.panelFailedImages.Controls.Add(this.groupBoxFailedImages);
            this.panelFailedImages.Location = new System.Drawing.Point(0, 104);
            this.panelFailedImages.Name = "panelFailedImages";
            this.panelFailedImages.Size = new System.Drawing.Size(464, 104);
            this.panelFailedImages.TabIndex = 2;
            // 
            // groupBoxFailedImages
            // 
            this.groupBoxFailedImages.Controls.Add(this.textBoxSaveFailedImagesPrefix);
            this.groupBoxFailedImages.Controls.Add(this.checkBoxSaveFailedImagesPrefix);
            this.groupBoxFailedImages.Controls.Add(this.buttonSelectFailedImagesPath);
            this.groupBoxFailedImages.Controls.Add(this.textBoxSaveFailedImagesPath);
            this.groupBoxFailedImages.Controls.Add(this.checkBoxSaveFailedImages);
            this.groupBoxFailedImages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxFailedImages.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxFailedImages.Location = new System.Drawing.Point(0, 0);
            this.groupBoxFailedImages.Name = "groupBoxFailedImages";
            this.groupBoxFailedImages.Size = new System.Drawing.Size(464, 104);
            this.groupBoxFailedImages.TabIndex = 0;
            this.groupBoxFailedImages.TabStop = false;
            this.groupBoxFailedImages.Text = "failed images";
            // 
            // textBoxSaveFailedImagesPrefix
            // 
            this.textBoxSaveFailedImagesPrefix.Location = new System.Drawing.Point(290, 64);
            this.textBoxSaveFailedImagesPrefix.MaxLength = 32;
            this.textBoxSaveFailedImagesPrefix.Name = "textBoxSaveFailedImagesPrefix";
            this.textBoxSaveFailedImagesPrefix.Size = new System.Drawing.Size(168, 20);
            this.textBoxSaveFailedImagesPrefix.TabIndex = 4;
            this.textBoxSaveFailedImagesPrefix.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxSaveFailedImagesPrefix_KeyPress);
            // 
            // checkBoxSaveFailedImagesPrefix
            // 
            this.checkBoxSaveFailedImagesPrefix.AutoSize = true;
            this.checkBoxSaveFailedImagesPrefix.Location = new System.Drawing.Point(48, 64);
            this.checkBoxSaveFailedImagesPrefix.Name = "checkBoxSaveFailedImagesPrefix";
            this.checkBoxSaveFailedImagesPrefix.Size = new System.Drawing.Size(115, 17);
            this.checkBoxSaveFailedImagesPrefix.TabIndex = 3;
            this.checkBoxSaveFailedImagesPrefix.Text = "prefix filename with";
            // 
            // buttonSelectFailedImagesPath
            // 
            this.buttonSelectFailedImagesPath.Location = new System.Drawing.Point(383, 24);
            this.buttonSelectFailedImagesPath.Name = "buttonSelectFailedImagesPath";
            this.buttonSelectFailedImagesPath.Size = new System.Drawing.Size(75, 23);
            this.buttonSelectFailedImagesPath.TabIndex = 2;
            this.buttonSelectFailedImagesPath.Text = "select";
            this.buttonSelectFailedImagesPath.Click += new System.EventHandler(this.buttonSelectFailedImagesPath_Click);
            // 
            // textBoxSaveFailedImagesPath
            // 
            this.textBoxSaveFailedImagesPath.Location = new System.Drawing.Point(209, 24);
            this.textBoxSaveFailedImagesPath.Name = "textBoxSaveFailedImagesPath";
            this.textBoxSaveFailedImagesPath.Size = new System.Drawing.Size(168, 20);
            this.textBoxSaveFailedImagesPath.TabIndex = 1;
            this.textBoxSaveFailedImagesPath.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxSaveFailedImagesPath_KeyDown);
            this.textBoxSaveFailedImagesPath.Leave += new System.EventHandler(this.textBoxSaveFailedImagesPath_Leave);
            this.textBoxSaveFailedImagesPath.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxSaveFailedImagesPath_KeyPress);
            // 
            // checkBoxSaveFailedImages
            // 
            this.checkBoxSaveFailedImages.AutoSize = true;
            this.checkBoxSaveFailedImages.Location = new System.Drawing.Point(24, 24);
            this.checkBoxSaveFailedImages.Name = "checkBoxSaveFailedImages";
            this.checkBoxSaveFailedImages.Size = new System.Drawing.Size(65, 17);
            this.checkBoxSaveFailedImages.TabIndex = 0;
            this.checkBoxSaveFailedImages.Text = "Save in:";
            // 
            // panelDecodedImages
            // 
            this.panelDecodedImages.Controls.Add(this.groupBoxDecodedImages);
            this.panelDecodedImages.Location = new System.Drawing.Point(0, 0);
            this.panelDecodedImages.Name = "panelDecodedImages";
            this.panelDecodedImages.Size = new System.Drawing.Size(464, 104);
            this.panelDecodedImages.TabIndex = 0;
            // 
            // groupBoxDecodedImages
            // 
            this.groupBoxDecodedImages.Controls.Add(this.textBoxSaveDecodedImagesPrefix);
            this.groupBoxDecodedImages.Controls.Add(this.checkBoxSaveDecodedImagesPrefix);
            this.groupBoxDecodedImages.Controls.Add(this.buttonSelectDecodedImagesPath);
            this.groupBoxDecodedImages.Controls.Add(this.textBoxSaveDecodedImagesPath);
            this.groupBoxDecodedImages.Controls.Add(this.checkBoxSaveDecodedImages);
            this.groupBoxDecodedImages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxDecodedImages.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxDecodedImages.Location = new System.Drawing.Point(0, 0);
            this.groupBoxDecodedImages.Name = "groupBoxDecodedImages";
            this.groupBoxDecodedImages.Size = new System.Drawing.Size(464, 104);
            this.groupBoxDecodedImages.TabIndex = 0;
            this.groupBoxDecodedImages.TabStop = false;
            this.groupBoxDecodedImages.Text = "decoded images";
            // 
            // textBoxSaveDecodedImagesPrefix
            // 
            this.textBoxSaveDecodedImagesPrefix.Location = new System.Drawing.Point(290, 64);
            this.textBoxSaveDecodedImagesPrefix.MaxLength = 32;
            this.textBoxSaveDecodedImagesPrefix.Name = "textBoxSaveDecodedImagesPrefix";
            this.textBoxSaveDecodedImagesPrefix.Size = new System.Drawing.Size(168, 20);
            this.textBoxSaveDecodedImagesPrefix.TabIndex = 4;
            this.textBoxSaveDecodedImagesPrefix.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxSaveDecodedImagesPrefix_KeyPress);
            // 
            // checkBoxSaveDecodedImagesPrefix
            // 
            this.checkBoxSaveDecodedImagesPrefix.AutoSize = true;
            this.checkBoxSaveDecodedImagesPrefix.Location = new System.Drawing.Point(48, 64);
            this.checkBoxSaveDecodedImagesPrefix.Name = "checkBoxSaveDecodedImagesPrefix";
            this.checkBoxSaveDecodedImagesPrefix.Size = new System.Drawing.Size(115, 17);
            this.checkBoxSaveDecodedImagesPrefix.TabIndex = 3;
            this.checkBoxSaveDecodedImagesPrefix.Text = "prefix filename with";
            // 
            // buttonSelectDecodedImagesPath
            // 
            this.buttonSelectDecodedImagesPath.Location = new System.Drawing.Point(383, 24);
            this.buttonSelectDecodedImagesPath.Name = "buttonSelectDecodedImagesPath";
            this.buttonSelectDecodedImagesPath.Size = new System.Drawing.Size(75, 23);
            this.buttonSelectDecodedImagesPath.TabIndex = 2;
            this.buttonSelectDecodedImagesPath.Text = "select";
            this.buttonSelectDecodedImagesPath.Click += new System.EventHandler(this.buttonSelectDecodedImagesPath_Click);
            // 
            // textBoxSaveDecodedImagesPath
            // 
            this.textBoxSaveDecodedImagesPath.Location = new System.Drawing.Point(209, 24);
            this.textBoxSaveDecodedImagesPath.Name = "textBoxSaveDecodedImagesPath";
            this.textBoxSaveDecodedImagesPath.Size = new System.Drawing.Size(168, 20);
            this.textBoxSaveDecodedImagesPath.TabIndex = 1;
            this.textBoxSaveDecodedImagesPath.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxSaveDecodedImagesPath_KeyDown);
            this.textBoxSaveDecodedImagesPath.Leave += new System.EventHandler(this.textBoxSaveDecodedImagesPath_Leave);
            this.textBoxSaveDecodedImagesPath.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxSaveDecodedImagesPath_KeyPress);
            // 
            // checkBoxSaveDecodedImages
            // 
            this.checkBoxSaveDecodedImages.AutoSize = true;
            this.checkBoxSaveDecodedImages.Location = new System.Drawing.Point(24, 24);
            this.checkBoxSaveDecodedImages.Name = "checkBoxSaveDecodedImages";
            this.checkBoxSaveDecodedImages.Size = new System.Drawing.Size(65, 17);
            this.checkBoxSaveDecodedImages.TabIndex = 0;
            this.checkBoxSaveDecodedImages.Text = "Save in:";
            // 
            // panelCodeQuality
            // 
            this.panelCodeQuality.Controls.Add(this.groupBoxCodeQuality);
            this.panelCodeQuality.Location = new System.Drawing.Point(0, 312);
            this.panelCodeQuality.Name = "panelCodeQuality";
            this.panelCodeQuality.Size = new System.Drawing.Size(464, 144);
            this.panelCodeQuality.TabIndex = 1;
            // 
            // groupBoxCodeQuality
            // 
            this.groupBoxCodeQuality.Controls.Add(this.pictureBoxDataManLogo);
            this.groupBoxCodeQuality.Controls.Add(this.pictureBoxCognexLogo);
            this.groupBoxCodeQuality.Controls.Add(this.checkBoxDisableOverlayGraphics);
            this.groupBoxCodeQuality.Controls.Add(this.labelCQFilenameStructure);
            this.groupBoxCodeQuality.Controls.Add(this.comboBoxCQFilenameStructure);
            this.groupBoxCodeQuality.Controls.Add(this.textBoxSaveCodeQualityPrefix);
            this.groupBoxCodeQuality.Controls.Add(this.checkBoxSaveCodeQualityPrefix);
            this.groupBoxCodeQuality.Controls.Add(this.buttonSelectCodeQualityPath);
            this.groupBoxCodeQuality.Controls.Add(this.textBoxSaveCodeQualityPath);
            this.groupBoxCodeQuality.Controls.Add(this.checkBoxSaveCodeQuality);
            this.groupBoxCodeQuality.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxCodeQuality.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxCodeQuality.Location = new System.Drawing.Point(0, 0);
            this.groupBoxCodeQuality.Name = "groupBoxCodeQuality";
            this.groupBoxCodeQuality.Size = new System.Drawing.Size(464, 144);
            this.groupBoxCodeQuality.TabIndex = 0;
            this.groupBoxCodeQuality.TabStop = false;
            this.groupBoxCodeQuality.Text = "code quality";
            // 
            // pictureBoxDataManLogo
            // 
            this.pictureBoxDataManLogo.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDataManLogo.Image")));
            this.pictureBoxDataManLogo.Location = new System.Drawing.Point(228, 109);
            this.pictureBoxDataManLogo.Name = "pictureBoxDataManLogo";
            this.pictureBoxDataManLogo.Size = new System.Drawing.Size(21, 19);
            this.pictureBoxDataManLogo.TabIndex = 9;
            this.pictureBoxDataManLogo.TabStop = false;
            this.pictureBoxDataManLogo.Visible = false;
            // 
            // pictureBoxCognexLogo
            // 
            this.pictureBoxCognexLogo.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxCognexLogo.Image")));
            this.pictureBoxCognexLogo.Location = new System.Drawing.Point(201, 109);
            this.pictureBoxCognexLogo.Name = "pictureBoxCognexLogo";
            this.pictureBoxCognexLogo.Size = new System.Drawing.Size(21, 19);
            this.pictureBoxCognexLogo.TabIndex = 8;
            this.pictureBoxCognexLogo.TabStop = false;
            this.pictureBoxCognexLogo.Visible = false;
            // 
            // checkBoxDisableOverlayGraphics
            // 
            this.checkBoxDisableOverlayGraphics.AutoSize = true;
            this.checkBoxDisableOverlayGraphics.Location = new System.Drawing.Point(48, 112);
            this.checkBoxDisableOverlayGraphics.Name = "checkBoxDisableOverlayGraphics";
            this.checkBoxDisableOverlayGraphics.Size = new System.Drawing.Size(139, 17);
            this.checkBoxDisableOverlayGraphics.TabIndex = 7;
            this.checkBoxDisableOverlayGraphics.Text = "disable overlay graphics";
            // 
            // labelCQFilenameStructure
            // 
            this.labelCQFilenameStructure.Location = new System.Drawing.Point(64, 51);
            this.labelCQFilenameStructure.Name = "labelCQFilenameStructure";
            this.labelCQFilenameStructure.Size = new System.Drawing.Size(136, 34);
            this.labelCQFilenameStructure.TabIndex = 6;
            this.labelCQFilenameStructure.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxCQFilenameStructure
            // 
            this.comboBoxCQFilenameStructure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCQFilenameStructure.Location = new System.Drawing.Point(209, 53);
            this.comboBoxCQFilenameStructure.Name = "comboBoxCQFilenameStructure";
            this.comboBoxCQFilenameStructure.Size = new System.Drawing.Size(249, 21);
            this.comboBoxCQFilenameStructure.TabIndex = 5;
            // 
            // textBoxSaveCodeQualityPrefix
            // 
            this.textBoxSaveCodeQualityPrefix.Location = new System.Drawing.Point(282, 88);
            this.textBoxSaveCodeQualityPrefix.MaxLength = 32;
            this.textBoxSaveCodeQualityPrefix.Name = "textBoxSaveCodeQualityPrefix";
            this.textBoxSaveCodeQualityPrefix.Size = new System.Drawing.Size(176, 20);
            this.textBoxSaveCodeQualityPrefix.TabIndex = 4;
            this.textBoxSaveCodeQualityPrefix.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxSaveCodeQualityPrefix_KeyPress);
            // 
            // checkBoxSaveCodeQualityPrefix
            // 
            this.checkBoxSaveCodeQualityPrefix.AutoSize = true;
            this.checkBoxSaveCodeQualityPrefix.Location = new System.Drawing.Point(48, 88);
            this.checkBoxSaveCodeQualityPrefix.Name = "checkBoxSaveCodeQualityPrefix";
            this.checkBoxSaveCodeQualityPrefix.Size = new System.Drawing.Size(115, 17);
            this.checkBoxSaveCodeQualityPrefix.TabIndex = 3;
            this.checkBoxSaveCodeQualityPrefix.Text = "prefix filename with";
            // 
            // buttonSelectCodeQualityPath
            // 
            this.buttonSelectCodeQualityPath.Location = new System.Drawing.Point(383, 24);
            this.buttonSelectCodeQualityPath.Name = "buttonSelectCodeQualityPath";
            this.buttonSelectCodeQualityPath.Size = new System.Drawing.Size(75, 23);
            this.buttonSelectCodeQualityPath.TabIndex = 2;
            this.buttonSelectCodeQualityPath.Text = "select";
            this.buttonSelectCodeQualityPath.Click += new System.EventHandler(this.buttonSelectCodeQualityPath_Click);
            // 
            // textBoxSaveCodeQualityPath
            // 
            this.textBoxSaveCodeQualityPath.Location = new System.Drawing.Point(209, 24);
            this.textBoxSaveCodeQualityPath.Name = "textBoxSaveCodeQualityPath";
            this.textBoxSaveCodeQualityPath.Size = new System.Drawing.Size(168, 20);
            this.textBoxSaveCodeQualityPath.TabIndex = 1;
            this.textBoxSaveCodeQualityPath.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxSaveCodeQualityPath_KeyDown);
            this.textBoxSaveCodeQualityPath.Leave += new System.EventHandler(this.textBoxSaveCodeQualityPath_Leave);
            this.textBoxSaveCodeQualityPath.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxSaveCodeQualityPath_KeyPress);
            // 
            // checkBoxSaveCodeQuality
            // 
            this.checkBoxSaveCodeQuality.AutoSize = true;
            this.checkBoxSaveCodeQuality.Location = new System.Drawing.Point(24, 24);
            this.checkBoxSaveCodeQuality.Name = "checkBoxSaveCodeQuality";
            this.checkBoxSaveCodeQuality.Size = new System.Drawing.Size(65, 17);
            this.checkBoxSaveCodeQuality.TabIndex = 0;
            this.checkBoxSaveCodeQuality.Text = "Save in:";
            // 
            // panelBufferedImages
            // 
            this.panelBufferedImages.Controls.Add(this.groupBoxBufferedImages);
            this.panelBufferedImages.Location = new System.Drawing.Point(0, 208);
            this.panelBufferedImages.Name = "panelBufferedImages";
            this.panelBufferedImages.Size = new System.Drawing.Size(464, 104);
            this.panelBufferedImages.TabIndex = 1;
            // 
            // groupBoxBufferedImages
            // 
            this.groupBoxBufferedImages.Controls.Add(this.textBoxSaveBufferedImagesPrefix);
            this.groupBoxBufferedImages.Controls.Add(this.checkBoxSaveBufferedImagesPrefix);
            this.groupBoxBufferedImages.Controls.Add(this.buttonSelectBufferedImagesPath);
            this.groupBoxBufferedImages.Controls.Add(this.textBoxSaveBufferedImagesPath);
            this.groupBoxBufferedImages.Controls.Add(this.labelSaveBufferedImages);
            this.groupBoxBufferedImages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxBufferedImages.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxBufferedImages.Location = new System.Drawing.Point(0, 0);
            this.groupBoxBufferedImages.Name = "groupBoxBufferedImages";
            this.groupBoxBufferedImages.Size = new System.Drawing.Size(464, 104);
            this.groupBoxBufferedImages.TabIndex = 0;
            this.groupBoxBufferedImages.TabStop = false;
            this.groupBoxBufferedImages.Text = "buffered images";
            // 
            // textBoxSaveBufferedImagesPrefix
            // 
            this.textBoxSaveBufferedImagesPrefix.Location = new System.Drawing.Point(290, 64);
            this.textBoxSaveBufferedImagesPrefix.MaxLength = 32;
            this.textBoxSaveBufferedImagesPrefix.Name = "textBoxSaveBufferedImagesPrefix";
            this.textBoxSaveBufferedImagesPrefix.Size = new System.Drawing.Size(168, 20);
            this.textBoxSaveBufferedImagesPrefix.TabIndex = 4;
            this.textBoxSaveBufferedImagesPrefix.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxSaveBufferedImagesPrefix_KeyPress);
            // 
            // checkBoxSaveBufferedImagesPrefix
            // 
            this.checkBoxSaveBufferedImagesPrefix.AutoSize = true;
            this.checkBoxSaveBufferedImagesPrefix.Location = new System.Drawing.Point(48, 64);
            this.checkBoxSaveBufferedImagesPrefix.Name = "checkBoxSaveBufferedImagesPrefix";
            this.checkBoxSaveBufferedImagesPrefix.Size = new System.Drawing.Size(115, 17);
            this.checkBoxSaveBufferedImagesPrefix.TabIndex = 3;
            this.checkBoxSaveBufferedImagesPrefix.Text = "prefix filename with";
            // 
            // buttonSelectBufferedImagesPath
            // 
            this.buttonSelectBufferedImagesPath.Location = new System.Drawing.Point(383, 24);
            this.buttonSelectBufferedImagesPath.Name = "buttonSelectBufferedImagesPath";
            this.buttonSelectBufferedImagesPath.Size = new System.Drawing.Size(75, 23);
            this.buttonSelectBufferedImagesPath.TabIndex = 2;
            this.buttonSelectBufferedImagesPath.Text = "select";
            this.buttonSelectBufferedImagesPath.Click += new System.EventHandler(this.buttonSelectBufferedImagesPath_Click);
            // 
            // textBoxSaveBufferedImagesPath
            // 
            this.textBoxSaveBufferedImagesPath.Location = new System.Drawing.Point(209, 24);
            this.textBoxSaveBufferedImagesPath.Name = "textBoxSaveBufferedImagesPath";
            this.textBoxSaveBufferedImagesPath.Size = new System.Drawing.Size(168, 20);
            this.textBoxSaveBufferedImagesPath.TabIndex = 1;
            this.textBoxSaveBufferedImagesPath.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxSaveBufferedImagesPath_KeyDown);
            this.textBoxSaveBufferedImagesPath.Leave += new System.EventHandler(this.textBoxSaveBufferedImagesPath_Leave);
            this.textBoxSaveBufferedImagesPath.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxSaveBufferedImagesPath_KeyPress);
            // 
            // labelSaveBufferedImages
            // 
            this.labelSaveBufferedImages.AutoSize = true;
            this.labelSaveBufferedImages.Location = new System.Drawing.Point(40, 24);
            this.labelSaveBufferedImages.Name = "labelSaveBufferedImages";
            this.labelSaveBufferedImages.Size = new System.Drawing.Size(46, 13);
            this.labelSaveBufferedImages.TabIndex = 5;
            this.labelSaveBufferedImages.Text = "Save in:";
            this.labelSaveBufferedImages.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ResultsLoggingDialog
            // 
            this.Controls.Add(this.panelBack);
            this.MenuItemIcon = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIcon")));
            this.MenuItemIconGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIconGr")));
            this.Name = "ResultsLoggingDialog";
            this.Size = new System.Drawing.Size(464, 488);
            this.Controls.SetChildIndex(this.panelBack, 0);
            this.panelBack.ResumeLayout(false);
            this.panelFailedImages.ResumeLayout(false);
            this.groupBoxFailedImages.ResumeLayout(false);
            this.groupBoxFailedImages.PerformLayout();
            this.panelDecodedImages.ResumeLayout(false);
            this.groupBoxDecodedImages.ResumeLayout(false);
            this.groupBoxDecodedImages.PerformLayout();
            this.panelCodeQuality.ResumeLayout(false);
            this.groupBoxCodeQuality.ResumeLayout(false);
            this.groupBoxCodeQuality.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDataManLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCognexLogo)).EndInit();
            this.panelBufferedImages.ResumeLayout(false);
            this.groupBoxBufferedImages.ResumeLayout(false);
            this.groupBoxBufferedImages.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        public override void SetLanguage()
        {
            // update PDF reporting utility styles
            _tsHeader = _tsNormalCell = _tsCenteredText = null;

            //Uses resource support to set text values
            //TitleText is the text that appears in the Etch-a-Sketch
            Text = TitleText = UIResources.GetString("ResultsLoggingDialogName");

            //The name is the text that appears in the grey title bare when the pane is docked
            Name = UIResources.GetString("ResultsLoggingDialogNameEnglish");

            // Save decoded images group box
            groupBoxDecodedImages.Text = UIResources.GetString("gbDecodedImages");
            checkBoxSaveDecodedImages.Text = UIResources.GetString("cbSaveDecodedImages");
            buttonSelectDecodedImagesPath.Text = UIResources.GetString("btnSelect");
            checkBoxSaveDecodedImagesPrefix.Text = UIResources.GetString("cbSaveDecodedImagesPrefix");

            //Save code quality
            groupBoxCodeQuality.Text = UIResources.GetString("gbCodeQuality");
            checkBoxSaveCodeQuality.Text = UIResources.GetString("cbSaveCodeQuality");
            buttonSelectCodeQualityPath.Text = UIResources.GetString("btnSelectCodeQualityPath");
            checkBoxSaveCodeQualityPrefix.Text = UIResources.GetString("cbSaveCodeQualityPrefix");

            //Save failed images
            groupBoxFailedImages.Text = UIResources.GetString("gbFailedImages");
            checkBoxSaveFailedImages.Text = UIResources.GetString("cbSaveFailedImages");
            checkBoxSaveFailedImagesPrefix.Text = UIResources.GetString("cbSaveFailedImagesPrefix");
            buttonSelectFailedImagesPath.Text = UIResources.GetString("btnSelectCFailedImagesPath");

            //Save buffered images
            groupBoxBufferedImages.Text = UIResources.GetString("gbBufferedImages");
            labelSaveBufferedImages.Text = UIResources.GetString("cbSaveBufferedImages");
            checkBoxSaveBufferedImagesPrefix.Text = UIResources.GetString("cbSaveBufferedImagesPrefix");
            buttonSelectBufferedImagesPath.Text = UIResources.GetString("btnSelectBufferedImagesPath");

            checkBoxDisableOverlayGraphics.Text = UIResources.GetString("cbDisableOverlayInReport");

            //Save codes
            labelCQFilenameStructure.Text = UIResources.GetString("lblFilenameStructure");
            int id = comboBoxCQFilenameStructure.SelectedIndex;
            comboBoxCQFilenameStructure.Items.Clear();
            comboBoxCQFilenameStructure.Items.AddRange(new string[] { UIResources.GetString("cbFS_Timestamp"), UIResources.GetString("cbFS_Code_overwrite"), UIResources.GetString("cbFS_Code_inc") });

            comboBoxCQFilenameStructure.SelectedIndex = id;

        }

        /// <summary>
        /// true for all devices except base stations
        /// </summary>
        [Browsable(false), ReadOnly(true), Description("True for all devices except base stations.")]
        public override bool Active
        {
            get
            {
                // The default behavior for Active is to return true; if we're not the active imager, nothing is active
                if (mManager == null)
                    return false;
                bool isActiveImager = mManager.DeviceDetails.IsActiveImager;
                Active = isActiveImager;
                return isActiveImager;
            }
            set
            {
                base.Active = value;
            }
        }

        /// <summary>
        /// Get the recommended dock style from the designer
        /// </summary>
        [Browsable(true)]
        [Description("This is the dockstyle that the dialog was designed to have")]
        [Category("Layout")]
        public override DockStyle RecommendedDockStyle
        {
            get
            {
                return DockStyle.None;
            }
        }

        #region Init / Uninit
        private void InitPanels()
        {
            int yPos = panelDecodedImages.Location.Y; // this is where the decoded image panel starts, i.e. 0
            yPos += panelDecodedImages.Size.Height;

            // check if we have this capability and set its visibility accordingly
            if (!DeviceUtils.ForciblyHideFailedImagesForDataLogging(mManager.DeviceID))
            {
                panelFailedImages.Visible = true;
                yPos += panelFailedImages.Size.Height;
            }
            else
            {
                panelFailedImages.Visible = false;
            }

            if (DeviceUtils.IsBufferedImagesSupportedForDataLogging(mManager.DeviceID))
            {
                panelBufferedImages.Visible = true;
                yPos += panelBufferedImages.Size.Height;
            }
            else
            {
                panelBufferedImages.Visible = false;
            }

            panelCodeQuality.Top = yPos;
            checkBoxDisableOverlayGraphics.Visible = true;
            yPos += panelCodeQuality.Height;
        }

        /// <summary>
        /// Resolve a reference to the ManagerBase object and initialize the UI elements
        /// </summary>
        public void Init()
        {
            UnInit();

            mContentParameters.Clear();

            ClearTableViewNodes();
            AddTableViewNode(new TableViewHeaderNode(this, TableView.Columns.ParameterValue));

            IsFTPImageSupportedButImageLiftIsNot = mManager.DeviceDetails.IsFTPImageSupportedButImageLiftIsNot;
            imageStorageParameter = mManager.CurrentParameter(IsFTPImageSupportedButImageLiftIsNot ? imageStorageSizePathId : imageStorageSizeImageLiftPathId) as IntegerParameter; // can be null
            if (imageStorageParameter == null)	// allow at least 6 slots if the imager doesn't support this parameter
            {
                if (mLastReadResults.Capacity < 6)
                    mLastReadResults.Capacity = 6;

                for (int i = mLastReadResults.Count; i < 6; i++)
                    mLastReadResults.Add(null);
            }
            else
            {
                mContentParameters.Add(imageStorageParameter);
                if (mLastReadResults.Capacity < imageStorageParameter.Value)
                    mLastReadResults.Capacity = imageStorageParameter.Value;

                for (int i = mLastReadResults.Count; i < imageStorageParameter.Value; i++)
                    mLastReadResults.Add(null);

                imageStorageParameter.ValueChanged += new ParameterValueChangedHandler(imageStorageParameter_ValueChanged);
            }
            InitPanels();
            mManager.CodeReadArrived += new CodeHandler(mManager_CodeReadArrived);
            mManager.SnapshotArrived += new SnapShotHandler(mManager_SnapshotArrived);
            if (mManager.IsDeviceIDOneOf(DeviceID.DMMX7500, DeviceID.DMMX4000, DeviceID.DMA120))
                mManager.BufferedImageArrived += new BufferedImageHandler(mManager_BufferedImageArrived);

            SubscribeDependentParams();

            initialized = true;
        }

        /// <summary>
        /// Remove internal references to the ManagerBase object
        /// </summary>
        public void UnInit()
        {
            if (initialized)
            {
                mManager.CodeReadArrived -= new CodeHandler(mManager_CodeReadArrived);
                mManager.SnapshotArrived -= new SnapShotHandler(mManager_SnapshotArrived);
                if (mManager.IsDeviceIDOneOf(DeviceID.DMMX7500, DeviceID.DMMX4000, DeviceID.DMA120))
                    mManager.BufferedImageArrived -= new BufferedImageHandler(mManager_BufferedImageArrived);
            }
            UnSubscribeDependentParams();

            ClearTableViewNodes();
        }

        #endregion

        #region Set/Get form state
        /// <summary>
        /// Used to remember a form state
        /// </summary>
        [Serializable]
        private class ResultsLogFormState
        {
            public bool cbSaveDecodedImages = false;
            public bool cbSaveFailedImages = false;
            public bool cbSaveCodeQuality = false;

            public string tbSaveDecodedImagesPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            public string tbSaveFailedImagesPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            public string tbSaveBufferedImagesPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            public string tbSaveCodeQualityPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            public bool cbSaveDecodedImagesPrefix = false;
            public bool cbSaveFailedImagesPrefix = false;
            public bool cbSaveBufferedImagesPrefix = false;
            public bool cbSaveCodeQualityPrefix = false;

            public string tbSaveDecodedImagesPrefix = "";
            public string tbSaveFailedImagesPrefix = "";
            public string tbSaveBufferedImagesPrefix = "";
            public string tbSaveCodeQualityPrefix = "";

            public int cbCQFilenameStructure = 0;
            public bool cbCQDisableOverlayGraphics = true;
        }

        // convenience remote class for form state access
        private ResultsLogFormState FormState
        {
            get
            {
                return new ResultsLogFormState()
                {
                    cbSaveDecodedImages = checkBoxSaveDecodedImages.Checked,
                    cbSaveFailedImages = checkBoxSaveFailedImages.Checked,
                    cbSaveCodeQuality = checkBoxSaveCodeQuality.Checked,

                    tbSaveDecodedImagesPath = textBoxSaveDecodedImagesPath.Text,
                    tbSaveFailedImagesPath = textBoxSaveFailedImagesPath.Text,
                    tbSaveBufferedImagesPath = textBoxSaveBufferedImagesPath.Text,
                    tbSaveCodeQualityPath = textBoxSaveCodeQualityPath.Text,

                    cbSaveDecodedImagesPrefix = checkBoxSaveDecodedImagesPrefix.Checked,
                    cbSaveFailedImagesPrefix = checkBoxSaveFailedImagesPrefix.Checked,
                    cbSaveBufferedImagesPrefix = checkBoxSaveBufferedImagesPrefix.Checked,
                    cbSaveCodeQualityPrefix = checkBoxSaveCodeQualityPrefix.Checked,

                    tbSaveDecodedImagesPrefix = textBoxSaveDecodedImagesPrefix.Text,
                    tbSaveFailedImagesPrefix = textBoxSaveFailedImagesPrefix.Text,
                    tbSaveBufferedImagesPrefix = textBoxSaveBufferedImagesPrefix.Text,
                    tbSaveCodeQualityPrefix = textBoxSaveCodeQualityPrefix.Text,

                    cbCQFilenameStructure = comboBoxCQFilenameStructure.SelectedIndex,
                    cbCQDisableOverlayGraphics = checkBoxDisableOverlayGraphics.Checked
                };
            }
            set
            {
                ResultsLogFormState state = (ResultsLogFormState)value;
                checkBoxSaveDecodedImages.Checked = state.cbSaveDecodedImages;
                checkBoxSaveFailedImages.Checked = state.cbSaveFailedImages;
                checkBoxSaveCodeQuality.Checked = state.cbSaveCodeQuality;

                textBoxSaveDecodedImagesPath.Text = state.tbSaveDecodedImagesPath;
                textBoxSaveFailedImagesPath.Text = state.tbSaveFailedImagesPath;
                textBoxSaveBufferedImagesPath.Text = state.tbSaveBufferedImagesPath;
                textBoxSaveCodeQualityPath.Text = state.tbSaveCodeQualityPath;

                checkBoxSaveDecodedImagesPrefix.Checked = state.cbSaveDecodedImagesPrefix;
                checkBoxSaveFailedImagesPrefix.Checked = state.cbSaveFailedImagesPrefix;
                checkBoxSaveBufferedImagesPrefix.Checked = state.cbSaveBufferedImagesPrefix;
                checkBoxSaveCodeQualityPrefix.Checked = state.cbSaveCodeQualityPrefix;

                textBoxSaveDecodedImagesPrefix.Text = state.tbSaveDecodedImagesPrefix;
                textBoxSaveFailedImagesPrefix.Text = state.tbSaveFailedImagesPrefix;
                textBoxSaveBufferedImagesPrefix.Text = state.tbSaveBufferedImagesPrefix;
                textBoxSaveCodeQualityPrefix.Text = state.tbSaveCodeQualityPrefix;

                comboBoxCQFilenameStructure.SelectedIndex = state.cbCQFilenameStructure;
                checkBoxDisableOverlayGraphics.Checked = state.cbCQDisableOverlayGraphics;
            }
        }

        // Custom FEL implementation, called from ApplicationExitYes
        public override void SaveFormState()
        {
            SaveFormState2();
        }

        // This function saves the text in the text boxes to Setup Tool memory
        public void SaveFormState2()
        {
            DataContractSerializer formatter = new DataContractSerializer(typeof(ResultsLogFormState));
            FileStream fileStream = null;

            try
            {
                if (!Directory.Exists(filePathWoName))
                {
                    Directory.CreateDirectory(filePathWoName);
                }
                fileStream = new FileStream(filePath, FileMode.Create);
                formatter.WriteObject(fileStream, FormState);
            }
            catch (SerializationException e)
            {
                Debug.print(this, ThreadPriority.Normal, e);
            }
            catch (Exception e)
            {
                Debug.print(this, ThreadPriority.Normal, e);
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }
        }

        // This function loads saved text to the text boxes if available and the Results Logging is opened
        public void LoadStoredFormState()
        {
            DataContractSerializer formatter = new DataContractSerializer(typeof(ResultsLogFormState));
            FileStream fileStream = null;
            ResultsLogFormState savedFormState = new ResultsLogFormState();

            try
            {
                if (File.Exists(filePath))
                {
                    fileStream = new FileStream(filePath, FileMode.Open);
                }
                else
                {
                    FormState = savedFormState;
                    return;
                }

                try
                {
                    savedFormState = (ResultsLogFormState)formatter.ReadObject(fileStream);
                }
                catch (Exception)
                {
                    savedFormState = new ResultsLogFormState();
                }
            }
            catch (Exception e)
            {
                Debug.print(this, ThreadPriority.Normal, e);
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }

            if (savedFormState != null)
            {
                FormState = savedFormState;
            }
        }
        #endregion

        #region common buttons

        /// <summary>
        /// This function cuts the highlighted text from the Setup Tool when CTRL + X is pressed
        /// </summary>
        [Browsable(false), ReadOnly(true), Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override void Cut()
        {
            if (!Visible) return;

            if (textBoxSaveDecodedImagesPath.SelectionLength > 0 && textBoxSaveDecodedImagesPath.Focused) textBoxSaveDecodedImagesPath.Cut();
            if (textBoxSaveDecodedImagesPrefix.SelectionLength > 0 && textBoxSaveDecodedImagesPrefix.Focused) textBoxSaveDecodedImagesPrefix.Cut();
            if (textBoxSaveFailedImagesPath.SelectionLength > 0 && textBoxSaveFailedImagesPath.Focused) textBoxSaveFailedImagesPath.Cut();
            if (textBoxSaveFailedImagesPrefix.SelectionLength > 0 && textBoxSaveFailedImagesPrefix.Focused) textBoxSaveFailedImagesPrefix.Cut();
            if (textBoxSaveBufferedImagesPath.SelectionLength > 0 && textBoxSaveBufferedImagesPath.Focused) textBoxSaveBufferedImagesPath.Cut();
            if (textBoxSaveBufferedImagesPrefix.SelectionLength > 0 && textBoxSaveBufferedImagesPrefix.Focused) textBoxSaveBufferedImagesPrefix.Cut();
            if (textBoxSaveCodeQualityPath.SelectionLength > 0 && textBoxSaveCodeQualityPath.Focused) textBoxSaveCodeQualityPath.Cut();
            if (textBoxSaveCodeQualityPrefix.SelectionLength > 0 && textBoxSaveCodeQualityPrefix.Focused) textBoxSaveCodeQualityPrefix.Cut();
        }

        /// <summary>
        /// This function Copies the highlighted text when CTRL+C is pressed.
        /// </summary>
        [Browsable(false), ReadOnly(true), Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override void Copy()
        {
            if (!Visible) return;

            if (textBoxSaveDecodedImagesPath.SelectionLength > 0 && textBoxSaveDecodedImagesPath.Focused) textBoxSaveDecodedImagesPath.Copy();
            if (textBoxSaveDecodedImagesPrefix.SelectionLength > 0 && textBoxSaveDecodedImagesPrefix.Focused) textBoxSaveDecodedImagesPrefix.Copy();
            if (textBoxSaveFailedImagesPath.SelectionLength > 0 && textBoxSaveFailedImagesPath.Focused) textBoxSaveFailedImagesPath.Copy();
            if (textBoxSaveFailedImagesPrefix.SelectionLength > 0 && textBoxSaveFailedImagesPrefix.Focused) textBoxSaveFailedImagesPrefix.Copy();
            if (textBoxSaveBufferedImagesPath.SelectionLength > 0 && textBoxSaveBufferedImagesPath.Focused) textBoxSaveBufferedImagesPath.Copy();
            if (textBoxSaveBufferedImagesPrefix.SelectionLength > 0 && textBoxSaveBufferedImagesPrefix.Focused) textBoxSaveBufferedImagesPrefix.Copy();
            if (textBoxSaveCodeQualityPath.SelectionLength > 0 && textBoxSaveCodeQualityPath.Focused) textBoxSaveCodeQualityPath.Copy();
            if (textBoxSaveCodeQualityPrefix.SelectionLength > 0 && textBoxSaveCodeQualityPrefix.Focused) textBoxSaveCodeQualityPrefix.Copy();
            if (comboBoxCQFilenameStructure.Focused) Clipboard.SetDataObject(comboBoxCQFilenameStructure.Text, true);
        }

        /// <summary>
        /// This function pastes the copied text to a text box when CTRL+V is pressed.
        /// </summary>
        [Browsable(false), ReadOnly(true), Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override void Paste()
        {
            if (!Visible) return;

            if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
            {
                if (textBoxSaveDecodedImagesPath.Focused) textBoxSaveDecodedImagesPath.Paste();
                if (textBoxSaveDecodedImagesPrefix.Focused) textBoxSaveDecodedImagesPrefix.Paste();
                if (textBoxSaveFailedImagesPath.Focused) textBoxSaveFailedImagesPath.Paste();
                if (textBoxSaveFailedImagesPrefix.Focused) textBoxSaveFailedImagesPrefix.Paste();
                if (textBoxSaveBufferedImagesPath.Focused) textBoxSaveBufferedImagesPath.Paste();
                if (textBoxSaveBufferedImagesPrefix.Focused) textBoxSaveBufferedImagesPrefix.Paste();
                if (textBoxSaveCodeQualityPath.Focused) textBoxSaveCodeQualityPath.Paste();
                if (textBoxSaveCodeQualityPrefix.Focused) textBoxSaveCodeQualityPrefix.Paste();
            }
        }

        #endregion

        #region Event Handlers
        public override ManagerBase Manager
        {
            set
            {
                if (value != null)
                {
                    mManager = value;
                    if (mManager.SetupContainer != null)
                        Init();
                }
                else if (mManager != null)
                {
                    UnInit();
                    mManager = null;
                }
            }
            get
            {
                return mManager;
            }
        }
        #endregion

        /// <summary>
        /// Forget the last received results and snapshot
        /// </summary>
        public override void Reset()
        {
            mLastCode = null;
            mLastFileName = null;
            mLastSnapshot = null;
            for (int i = 0; i < mLastReadResults.Count; i++)
                mLastReadResults[i] = null;
        }

        #region Event handlers
        /// <summary>
        /// Process value changed on received parameter.  If the current value is the depedency value,
        /// then refresh the displayed information.
        /// </summary>
        /// <param name="sender">ParameterBase object.</param>
        /// <param name="e">ParameterValueChangedEventArgs object.</param>
        protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (mManager == null) return;
        }

        private void imageStorageParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (mLastReadResults.Capacity < imageStorageParameter.Value)
                mLastReadResults.Capacity = imageStorageParameter.Value;

            for (int i = mLastReadResults.Count; i < imageStorageParameter.Value; i++)
                mLastReadResults.Add(null);
        }

		private void mManager_SnapshotArrived(object sender, SnapShotEventArgs e)
		{
            lock (writerSyncObj)
            {
                // 1. PDF printing part 
                //a) store image (even if not valid due to thread settings...)
                mLastSnapshot = e.Snapshot;
                // Is this snapshot's image data corresponding to the last code?
                // (i.e. we have the gathered data out of the way so we can save this snapshot safely)
                if (mLastCode != null && e.Snapshot != null && e.Snapshot.HasSnapshotImage
                        && e.Snapshot.ImageID == mLastCode.ImageID)
                {
                    if (checkBoxSaveDecodedImages.Checked)
                    if (mLastCode.GeneralStatus == DataManResultAvailability.Good && e.Snapshot.ImageID == mLastCode.ImageID)
                    {
                        try
                        {
                            string savePath = textBoxSaveDecodedImagesPath.Text;
                            if (!Directory.Exists(savePath))
                            {
                                return;
                            }
                            string fullPath = savePath + "\\";
                            if (checkBoxSaveDecodedImagesPrefix.Checked)
                            {
                                fullPath += textBoxSaveDecodedImagesPrefix.Text;
                            }
                            fullPath += DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss-fff");
                            if (ImageUtils.isJpgGuid(e.Snapshot.RawImageDataFormatGuid))
                                fullPath += ".jpg";
                            else if (ImageUtils.IsBmpGuid(e.Snapshot.RawImageDataFormatGuid))
                                fullPath += ".bmp";
                            else
                                fullPath += ".img"; //generic extension

                            e.Snapshot.Save(fullPath);
                        }
                        catch (Exception save)
                        {
                            Debug.print(this, ThreadPriority.AboveNormal, save);
                        }
                    }

                    if (checkBoxSaveFailedImages.Checked)
                        if (mLastCode.GeneralStatus == DataManResultAvailability.Bad)
                        {
                            try
                            {
                                string savePath = textBoxSaveFailedImagesPath.Text;
                                if (!Directory.Exists(savePath))
                                {
                                    return;
                                }
                                string fullPath = savePath + "\\";
                                if (checkBoxSaveFailedImagesPrefix.Checked)
                                {
                                    fullPath += textBoxSaveFailedImagesPrefix.Text;
                                }
                                fullPath += DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss-fff");
                                if (ImageUtils.isJpgGuid(e.Snapshot.RawImageDataFormatGuid))
                                    fullPath += ".jpg";
                                else if (ImageUtils.IsBmpGuid(e.Snapshot.RawImageDataFormatGuid))
                                    fullPath += ".bmp";
                                else
                                    fullPath += ".img"; //generic extension

                                e.Snapshot.Save(fullPath);
                            }
                            catch (Exception save)
                            {
                                Debug.print(this, ThreadPriority.AboveNormal, save);
                            }
                        }
                    if (checkBoxSaveCodeQuality.Checked)
                    {
                        if (mLastCode.CodeQualityStatus != DataManResultAvailability.NotAvailable
                                || mLastCode.ValidationStatus != DataManResultAvailability.NotAvailable)
                        {
                            StreamWriter writer = null;
                            try
                            {
                                string savePath = textBoxSaveCodeQualityPath.Text;
                                if (!Directory.Exists(savePath))
                                {
                                    return;
                                }
                                string fullPath = mLastFileName;

                                System.Drawing.Bitmap displayableImg = new System.Drawing.Bitmap(e.Snapshot.GetSnapshotImage());
                                if (!checkBoxDisableOverlayGraphics.Checked)
                                {
                                    SvgData tsvg = e.Snapshot.SvgData;
                                    if (tsvg != null)
                                    {
                                        using (Graphics g = Graphics.FromImage(displayableImg))
                                        {
                                            SvgOverlayPictureBox.PaintGroups(tsvg.Groups, g, displayableImg.Size,
                                                    new Point(0, 0), e.Snapshot.DisplayedSvgDivisor,
                                                displayableImg.Size);
                                        }
                                    }
                                }

                                WritePDF(fullPath, displayableImg, mLastCode);
                            }
                            catch (Exception save)
                            {
                                Debug.print(this, ThreadPriority.AboveNormal, save);
                            }
                            finally
                            {
                                if (writer != null)
                                {
                                    writer.Close();
                                }
                            }
                        }
                    }

                } 
            } // sync object lock end
		}

        private void mManager_CodeReadArrived(object sender, CodeReadEventArgs e)
        {
            lock (writerSyncObj)
            {
                DataManReadResult result = e.Result;

                if (result != null && result.ImageSlot != -1 && imageStorageParameter != null)
                {
                    if (result.ImageSlot < mLastReadResults.Count)
                    {
                        mLastReadResults[result.ImageSlot] = result;
                    }
                    else
                    {
                        Debug.print(this, ThreadPriority.BelowNormal, "<image_slot>(" + result.ImageSlot + ") exceeded /Communication/Interfaces/Input/Image storage size(" + mLastReadResults.Count + ")");
                    }
                }
                if (result != null)
                {
                    if (result.CodeQualityStatus != DataManResultAvailability.NotAvailable
                            || result.ValidationStatus != DataManResultAvailability.NotAvailable)
                    {
                        if (checkBoxSaveCodeQuality.Checked)
                        {
                            StreamWriter writer = null;
                            try
                            {
                                string savePath = textBoxSaveCodeQualityPath.Text;
                                if (!Directory.Exists(savePath))
                                {
                                    return;
                                }

                                string fullPath = savePath + "\\";
                                if (checkBoxSaveCodeQualityPrefix.Checked)
                                {
                                    fullPath += textBoxSaveCodeQualityPrefix.Text;
                                }
                                DateTime ts = DateTime.Now;
                                if (comboBoxCQFilenameStructure.SelectedIndex == 1)
                                {
                                    // by code content
                                    string instring = result.CodeString;
                                    Regex regexSearch = new Regex("[\\\\/:\\*\\?\"<>\\|]");
                                    instring = regexSearch.Replace(instring, "");
                                    if (instring.Length > 64)
                                    {
                                        instring = instring.Substring(0, 64);
                                    }
                                    fullPath += instring;
                                }
                                else if (comboBoxCQFilenameStructure.SelectedIndex == 2)
                                {
                                    // by code content and incrementing numbers
                                    int incchar = 1;
                                    string instring = result.CodeString;
                                    Regex regexSearch = new Regex("[\\\\/:\\*\\?\"<>\\|]");
                                    instring = regexSearch.Replace(instring, "");
                                    if (instring.Length > 64)
                                    {
                                        instring = instring.Substring(0, 64);
                                    }
                                    while (System.IO.File.Exists(fullPath + instring + "_" + incchar + ".pdf"))
                                    {
                                        incchar++;
                                    }
                                    fullPath += instring + "_" + incchar;
                                }
                                else
                                {
                                    // by timestamp if all else fails
                                    fullPath += ts.ToString("yyyy-MM-dd_HH-mm-ss-fff");
                                }
                                mLastFileName = fullPath;
                            }
                            catch (Exception save)
                            {
                                Debug.print(this, ThreadPriority.AboveNormal, save);
                            }
                            finally
                            {
                                if (writer != null)
                                {
                                    writer.Close();
                                }
                            }
                        }
                    }
                }
                mLastCode = e.Result;
                // 2. save last snapshot if it matches the last code
                if (mLastSnapshot != null)
                {
                    // simulate the manager snapshot event handler right away
                    mManager_SnapshotArrived(this, new Cognex.GalnoRia.DataMan.Business.SetupToolBusinessLayer.SnapShotEventArgs(mLastSnapshot));
                }
            } // sync object lock end
        }
        private void mManager_BufferedImageArrived(object sender, BufferedImageEventArgs e)
        {
            try
            {
                if (e.Snapshot != null)
                {
                    string savePath = textBoxSaveBufferedImagesPath.Text;
                    if (!Directory.Exists(savePath))
                    {
                        return;
                    }

                    string fullPath = savePath + "\\";
                    if (checkBoxSaveBufferedImagesPrefix.Checked)
                    {
                        fullPath += textBoxSaveBufferedImagesPrefix.Text;
                    }

                    if (IsFTPImageSupportedButImageLiftIsNot)
                    {
                        fullPath += "Image_" + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss-fff");
                    }
                    else
                    {
                        if (e.Num < mLastReadResults.Count && mLastReadResults[e.Num] != null)
                        {
                            fullPath += ((DataManReadResult)mLastReadResults[e.Num]).TimeStamp.ToString("yyyy-MM-dd_HH-mm-ss-fff") + "_slot" + e.Num;
                        }
                        else if (e.Num >= mLastReadResults.Count)
                        {
                            Debug.print(this, ThreadPriority.BelowNormal, "num buffered images exceeded /Communication/Interfaces/Input/Image storage size");
                        }
                        else
                        {
                            fullPath += e.Num;
                        }
                    }

                    if (ImageUtils.isJpgGuid(e.Snapshot.RawImageDataFormatGuid))
                        fullPath += ".jpg";
                    else if (ImageUtils.IsBmpGuid(e.Snapshot.RawImageDataFormatGuid))
                        fullPath += ".bmp";
                    else
                        fullPath += ".img"; //generic extension

                    mManager.OnBufferedImagesProgressChanged(new TaskProgressArgs(0, 0, 0, fullPath));
                    e.Snapshot.Save(fullPath);
                }
            }
            catch (Exception save)
            {
                Debug.print(this, ThreadPriority.AboveNormal, save);
            }
        }
        #endregion

        #region methods
        #region Common Methods
        private static Color ColorFromRGB(int rgb)
        {
            int r = (rgb & 0xff0000) >> 16;
            int g = (rgb & 0x00ff00) >> 8;
            int b = (rgb & 0x0000ff);
            return Color.FromArgb(r, g, b);
        }

        private void CheckPath(TextBox textBox)
        {
            if (!Directory.Exists(textBox.Text)) textBox.Clear();
        }

        #endregion

        #region browse buttons, filepath input and enter/leave keydown
        private void buttonSelectDecodedImagesPath_Click(object sender, System.EventArgs e)
        {
            FolderBrowserDialog folderDlg = new FolderBrowserDialog();
            folderDlg.SelectedPath = textBoxSaveDecodedImagesPath.Text;
            DialogResult result = folderDlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                textBoxSaveDecodedImagesPath.Text = folderDlg.SelectedPath;
            }
        }

        private void buttonSelectFailedImagesPath_Click(object sender, System.EventArgs e)
        {
            FolderBrowserDialog folderDlg = new FolderBrowserDialog();
            folderDlg.SelectedPath = textBoxSaveFailedImagesPath.Text;
            DialogResult result = folderDlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                textBoxSaveFailedImagesPath.Text = folderDlg.SelectedPath;
            }
        }

        private void buttonSelectBufferedImagesPath_Click(object sender, System.EventArgs e)
        {
            FolderBrowserDialog folderDlg = new FolderBrowserDialog();
            folderDlg.SelectedPath = textBoxSaveBufferedImagesPath.Text;
            DialogResult result = folderDlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                textBoxSaveBufferedImagesPath.Text = folderDlg.SelectedPath;
            }
        }

        private void buttonSelectCodeQualityPath_Click(object sender, System.EventArgs e)
        {
            FolderBrowserDialog folderDlg = new FolderBrowserDialog();
            folderDlg.SelectedPath = textBoxSaveCodeQualityPath.Text;
            DialogResult result = folderDlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                textBoxSaveCodeQualityPath.Text = folderDlg.SelectedPath;
            }
        }

        private void textBoxSaveDecodedImagesPath_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            foreach (char c in System.IO.Path.GetInvalidPathChars())
            {
                if (c == e.KeyChar)
                {
                    if (e.KeyChar < 0x1 || e.KeyChar > 0x1f)
                    {
                        e.Handled = true;
                        SystemSounds.Beep.Play();
                    }
                }
            }
        }

        private void textBoxSaveDecodedImagesPath_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                CheckPath(textBoxSaveDecodedImagesPath);
            }
        }

        private void textBoxSaveDecodedImagesPath_Leave(object sender, System.EventArgs e)
        {
            CheckPath(textBoxSaveDecodedImagesPath);
        }

        private void textBoxSaveFailedImagesPath_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            foreach (char c in System.IO.Path.GetInvalidPathChars())
            {
                if (c == e.KeyChar)
                {
                    if (e.KeyChar < 0x1 || e.KeyChar > 0x1f)
                    {
                        e.Handled = true;
                        SystemSounds.Beep.Play();
                    }
                }
            }
        }

        private void textBoxSaveFailedImagesPath_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                CheckPath(textBoxSaveFailedImagesPath);
            }
        }

        private void textBoxSaveFailedImagesPath_Leave(object sender, System.EventArgs e)
        {
            CheckPath(textBoxSaveFailedImagesPath);
        }

        private void textBoxSaveBufferedImagesPath_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            foreach (char c in System.IO.Path.GetInvalidPathChars())
            {
                if (c == e.KeyChar)
                {
                    if (e.KeyChar < 0x1 || e.KeyChar > 0x1f)
                    {
                        e.Handled = true;
                        SystemSounds.Beep.Play();
                    }
                }
            }
        }

        private void textBoxSaveBufferedImagesPath_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                CheckPath(textBoxSaveBufferedImagesPath);
            }
        }

        private void textBoxSaveBufferedImagesPath_Leave(object sender, System.EventArgs e)
        {
            CheckPath(textBoxSaveBufferedImagesPath);
        }

        private void textBoxSaveCodeQualityPath_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            foreach (char c in System.IO.Path.GetInvalidPathChars())
            {
                if (c == e.KeyChar)
                {
                    if (e.KeyChar < 0x1 || e.KeyChar > 0x1f)
                    {
                        e.Handled = true;
                        SystemSounds.Beep.Play();
                    }
                }
            }
        }

        private void textBoxSaveCodeQualityPath_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                CheckPath(textBoxSaveCodeQualityPath);
            }
        }

        private void textBoxSaveCodeQualityPath_Leave(object sender, System.EventArgs e)
        {
            CheckPath(textBoxSaveCodeQualityPath);
        }
        #endregion

        #region checkboxes for images
        private void textBoxSaveDecodedImagesPrefix_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            foreach (char c in System.IO.Path.GetInvalidFileNameChars())
            {
                if (c == e.KeyChar)
                {
                    if (e.KeyChar < 0x1 || e.KeyChar > 0x1f)
                    {
                        e.Handled = true;
                        SystemSounds.Beep.Play();
                    }
                }
            }
        }

        private void textBoxSaveFailedImagesPrefix_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            foreach (char c in System.IO.Path.GetInvalidFileNameChars())
            {
                if (c == e.KeyChar)
                {
                    if (e.KeyChar < 0x1 || e.KeyChar > 0x1f)
                    {
                        e.Handled = true;
                        SystemSounds.Beep.Play();
                    }
                }
            }
        }

        private void textBoxSaveBufferedImagesPrefix_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            foreach (char c in System.IO.Path.GetInvalidFileNameChars())
            {
                if (c == e.KeyChar)
                {
                    if (e.KeyChar < 0x1 || e.KeyChar > 0x1f)
                    {
                        e.Handled = true;
                        SystemSounds.Beep.Play();
                    }
                }
            }
        }

        private void textBoxSaveCodeQualityPrefix_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            foreach (char c in System.IO.Path.GetInvalidFileNameChars())
            {
                if (c == e.KeyChar)
                {
                    if (e.KeyChar < 0x1 || e.KeyChar > 0x1f)
                    {
                        e.Handled = true;
                        SystemSounds.Beep.Play();
                    }
                }
            }
        }
        #endregion
        #endregion
    }
}
