/*
 * Collects, for the main setup and each additional setup, the device parameters that switch the
 * QR-family decoders on and off, and keeps a combined thread-enable parameter in step with them.
 * QRCodeParameters.Init builds one QRCodeReadSetupParameters per setup, keyed by setup id, and
 * each of those fetches its parameters from its SetupTree and may subscribe to their changes.
 * GetParametersForCurrentSetup picks the entry for the manager's current setup, and the label and
 * presence queries build on it. Init must run before the queries; UnInit detaches handlers and
 * drops the dictionary, after which the queries fall back to empty results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UI.Panes;

namespace BribeRel.SetupTool.UI
{
    public class QRCodeParameters
    {
        /// <summary>
        /// Fetched once in Init; only its presence, not its value, is tested, and it adds both the
        /// MaxiCode and Aztec parts to the label.
        /// </summary>
        EnumerationParameter masterSlaveModeParameter = null;
        /// <summary>
        /// Keyed by SetupTree.Id; null before Init and after UnInit, which every reader checks.
        /// </summary>
        Dictionary<int, QRCodeReadSetupParameters> readSetupParameters;

        string masterSlaveModePathId = @"/Communication/Protocols/MST/Mode";
        ManagerBase _manager;

        /// <summary>
        /// Get relevant Parameters from Device
        /// </summary>
        /// <param name="manager"></param>
        public void Init(ManagerBase manager)
        {
            _manager = manager;

            // A direct cast: a null result stays null, but an object of another type throws
            // InvalidCastException.
            masterSlaveModeParameter = (EnumerationParameter)manager.CurrentParameter(masterSlaveModePathId);

            readSetupParameters = new Dictionary<int, QRCodeReadSetupParameters>();
            List<SetupTree> setups = new List<SetupTree>();
            setups.Add(manager.SetupContainer.MainSetup);
            setups.AddRange(manager.SetupContainer.AdditionalSetups.ToArray());

            foreach (SetupTree setup in setups)
            {
                QRCodeReadSetupParameters qrSetupParameters = new QRCodeReadSetupParameters();
                qrSetupParameters.Init(setup, setup.Id);
                // The indexer overwrites, so if two setups share an Id the later one in the list
                // wins and the earlier entry is never uninitialised.
                readSetupParameters[setup.Id] = qrSetupParameters;
            }
        }

        public void UnInit(ManagerBase manager)
        {
            if (readSetupParameters != null)
            {
                foreach (KeyValuePair<int, QRCodeReadSetupParameters> kvp in readSetupParameters)
                {
                    // Each entry removes its own change handlers before the dictionary is dropped.
                    kvp.Value.UnInit();
                }
                readSetupParameters.Clear();
                readSetupParameters = null;
            }
        }

        /// <summary>
        /// Never returns null: with no manager, no current setup or no entry for its Id, a fresh
        /// object with all parameters null is returned, so callers see no decoder present.
        /// </summary>
        public QRCodeReadSetupParameters GetParametersForCurrentSetup()
        {
            // get current setup and find correct QR Setup
            SetupTree currentSetup = _manager != null ? _manager.CurrentSetup : null;
            if (currentSetup != null)
            {
                int currentId = currentSetup.Id;
                if (readSetupParameters != null && readSetupParameters.ContainsKey(currentId))
                {
                    return readSetupParameters[currentId];
                }

            }
            return new QRCodeReadSetupParameters();
        }

        public string GetLabelForCurrentSetup()
        {
            string groupBoxLabel = UIResources.GetString("gbQR");

            QRCodeReadSetupParameters setupParameters = GetParametersForCurrentSetup();
            // The MaxiCode and Aztec checks are independent, so with QR, MaxiCode and Aztec
            // parameters all present the label becomes gbQR + " / " + gbMaxiCode + " / " +
            // gbAztecCode.
            if ((setupParameters.qrCodeEnabledParameter != null && setupParameters.maxiCodeEnabledParameter != null) || masterSlaveModeParameter != null)
                groupBoxLabel = groupBoxLabel + " / " + UIResources.GetString("gbMaxiCode");
            if ((setupParameters.qrCodeEnabledParameter != null && setupParameters.aztecCodeEnabledParameter != null) || masterSlaveModeParameter != null)
                groupBoxLabel = groupBoxLabel + " / " + UIResources.GetString("gbAztecCode");
            return groupBoxLabel;
        }

        /// <summary>
        /// True as soon as one setup has any of its four decoder parameters; false before Init,
        /// after UnInit or with no setups.
        /// </summary>
        public bool IsQrPresent()
        {
            if (readSetupParameters == null)
                return false;

            if (readSetupParameters.Count < 1)
                return false;

            foreach (KeyValuePair<int, QRCodeReadSetupParameters> kvp in readSetupParameters)
            {
                if (kvp.Value.IsQrPresent())
                    return true;
            }

            return false;

        }
    }

    public class QRCodeReadSetupParameters
    {
        /// <summary>
        /// After Init this is null when the old layout was found, because its parameter was moved
        /// into qrCodeEnabledParameter.
        /// </summary>
        public BooleanParameter qrCodeThreadEnabledParameter;
        public BooleanParameter qrCodeEnabledParameter = null;
        public BooleanParameter maxiCodeEnabledParameter = null;
        public BooleanParameter aztecCodeEnabledParameter = null;
        public BooleanParameter dotCodeEnabledParameter = null;


        String qrCodeThreadEnabledPathId = "/Decoder/QR";
        string qrCodeEnabledPathId = @"/QR/Decoder/QR/Enabled";
        string maxiCodeEnabledPathId = @"/QR/Decoder/MaxiCode/Enabled";
        string aztecCodeEnabledPathId = @"/QR/Decoder/AztecCode/Enabled";
        string dotCodeEnabledPathId = @"/Decoder/DotCode";

        public void Init(SetupTree setup, int setupId)
        {
            // Each lookup may return null when the setup lacks that path; direct casts throw only
            // for an object of another type.
            qrCodeThreadEnabledParameter = (BooleanParameter)setup.ContentDataObject(qrCodeThreadEnabledPathId);
            qrCodeEnabledParameter = (BooleanParameter)setup.ContentDataObject(qrCodeEnabledPathId);
            maxiCodeEnabledParameter = (BooleanParameter)setup.ContentDataObject(maxiCodeEnabledPathId);
            aztecCodeEnabledParameter = (BooleanParameter)setup.ContentDataObject(aztecCodeEnabledPathId);
            dotCodeEnabledParameter = (BooleanParameter)setup.ContentDataObject(dotCodeEnabledPathId);


            // if new API is not present set up old API
            if (qrCodeEnabledParameter == null && maxiCodeEnabledParameter == null && dotCodeEnabledParameter == null && aztecCodeEnabledParameter == null)
            {
                // Under the old layout only the thread parameter exists, so it takes the
                // QR-enabled role and the thread slot is cleared, which also keeps synchronization
                // switched off.
                qrCodeEnabledParameter = qrCodeThreadEnabledParameter;
                qrCodeThreadEnabledParameter = null;
            }



            // Runs only when the thread parameter and the QR, MaxiCode and Aztec parameters all
            // exist; the immediate call makes the thread value match the current switches before
            // any change arrives.
            if (this.IsQRThreadEnabledSynchronizationNeeded())
            {
                qrCodeEnabledParameter.ValueChanged += new ParameterValueChangedHandler(qrCodeEnabledParameter_ValueChanged);
                maxiCodeEnabledParameter.ValueChanged += new ParameterValueChangedHandler(maxiCodeEnabledParameter_ValueChanged);
                aztecCodeEnabledParameter.ValueChanged += new ParameterValueChangedHandler(aztecCodeEnabledParameter_ValueChanged);
                this.SynchronizeQRThreadEnabledValue();
            }

        }


        public bool IsQrPresent()
        {
            // DotCode counts for presence here but plays no part in synchronization.
            if (qrCodeEnabledParameter != null || maxiCodeEnabledParameter != null || aztecCodeEnabledParameter != null || dotCodeEnabledParameter != null)
                return true;
            return false;
        }
        public void UnInit()
        {
            // Uses the same test as Init, so it removes exactly the handlers Init added, provided
            // the public fields were not reassigned in between; removal works because delegates
            // with the same target and method compare equal.
            if (this.IsQRThreadEnabledSynchronizationNeeded())
            {
                qrCodeEnabledParameter.ValueChanged -= new ParameterValueChangedHandler(qrCodeEnabledParameter_ValueChanged);
                maxiCodeEnabledParameter.ValueChanged -= new ParameterValueChangedHandler(maxiCodeEnabledParameter_ValueChanged);
                aztecCodeEnabledParameter.ValueChanged -= new ParameterValueChangedHandler(aztecCodeEnabledParameter_ValueChanged);
            }
        }

        /// <summary>
        /// Test whether both a QR Thread Enabled Parameter and a QR Mode enabled Parameter is present.
        /// </summary>
        /// <remarks>In this case the QR Thread Enabled Parameter is always true if one of the QR mode is enabled,
        /// else it is false. This is necessary for the Firmware to work properly.</remarks>

        public bool IsQRThreadEnabledSynchronizationNeeded()
        {
            // The DotCode parameter is not required for synchronization.
            return qrCodeThreadEnabledParameter != null && qrCodeEnabledParameter != null && maxiCodeEnabledParameter != null && aztecCodeEnabledParameter != null;
        }

        public void SynchronizeQRThreadEnabledValue()
        {
            if (IsQRThreadEnabledSynchronizationNeeded())
            {
                // Example: QR false, MaxiCode true, Aztec false gives a thread value of true; all
                // three false gives false.
                qrCodeThreadEnabledParameter.Value = qrCodeEnabledParameter.Value || maxiCodeEnabledParameter.Value || aztecCodeEnabledParameter.Value;
            }
        }


        /// <summary>
        /// All three handlers ignore sender and arguments and recompute the combined value from the
        /// current state.
        /// </summary>
        void aztecCodeEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            SynchronizeQRThreadEnabledValue();
        }

        void maxiCodeEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            SynchronizeQRThreadEnabledValue();
        }

        void qrCodeEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            SynchronizeQRThreadEnabledValue();
        }

    }
}
