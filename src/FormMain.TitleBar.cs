/******************************************************************************/
/* Includes
/******************************************************************************/
#region Includes
using System;
using System.Drawing.Imaging;
using System.Text.RegularExpressions;
using System.Windows.Forms;


using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;

using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.UI;


#endregion


namespace Cognex.GalnoRia.DataMan.UI
{
	public partial class FormMain : Form, IFileDragDestination
	{
        #region Private methods

        /// <summary>
        /// Builds the window caption from the device info string, then the application title (or a
        /// fixed fallback when none is set), then an optional bracketed simulation value.
        /// </summary>
        private void updateTitleBar()
        {
            string title = mManager.CreateTitleBarStringFromDeviceInfo();
            string applicationTitle = CompanySpecificResources.ApplicationTitle;
            if (applicationTitle != null)
                title += applicationTitle;
            else
                title += "DataMan Setup Tool";
            if (mManager != null && mManager.SetupContainer != null && mManager.SetupContainer.MainSetup != null && !mManager.SetupContainer.MainSetup.ContentDataObjectsIsNull)
            {
                // The simulation entry is read only after every link of the setup chain has been
                // checked for null.
                var display = (DisplayParameter)mManager.SetupContainer.MainSetup.ContentDataObject("/Info/Simulation");
                if (display != null && !display.Value.Equals(""))
                {
                    // Concatenating all matches keeps only ASCII letters and digits, so a value
                    // such as "Sim-Mode 1" becomes the resource key "SimMode1".
                    var reg = new Regex("[A-Za-z0-9]*");
                    var mc = reg.Matches(display.Value);
                    var resourceToken = "";
                    for (int i = 0; i < mc.Count; i++)
                    {
                        resourceToken += mc[i].Value;
                    }

                    string localizedValue;

                    // Any exception from the lookup is treated like a missing key, so the title
                    // still shows the raw value.
                    try
                    {
                        localizedValue = UIResources.GetString(resourceToken);
                    }
                    catch (Exception)
                    {
                        localizedValue = null;
                    }

                    if (localizedValue == null)
                        localizedValue = display.Value;
                    
                    // For example, a value "ABC" with no matching resource gives a caption ending
                    // " [ABC]".
                    title += " [" + localizedValue + "]";
                }
            }
            Text = title;
        }

        #endregion
        private void InitDynamicPanelsInStatusBar()
        {
            // The train label shows only when the device reports that feature.
            toolStripStatusLabelTrain.Visible = mManager.DeviceDetails.Supports(ApplicationFeature.Train);
            // The battery label and progress bar are toggled together and show only when a battery
            // level parameter exists.
            toolStripStatusLabelBattery.Visible = toolStripProgressBarBattery.Visible = batteryLevelParameter != null;
        }
	}
}
