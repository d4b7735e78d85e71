/*
 * Keeps one static instance per pane type and lets callers pick a fixed set of pane types for a
 * device or mode. Every public GetPanes selector hands a literal list to CreateOrDestroyPanes,
 * which sends each entry through CreateOrDestroyPane to reuse or build it, nulls the field of
 * every type not listed, stores the array in CurrentPanes and returns it. The typed properties
 * then expose the live panes and return null for the rest. All state is static, so each selector
 * call replaces the previous selection for the whole process, and PaneChanged is a static event
 * raised through OnPaneChanged.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.UIBase;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    /// <summary>
    /// Every member is static, so the pane set is shared process-wide rather than held per
    /// instance.
    /// </summary>
    public class PaneManager
    {
        /// <summary>
        /// Null until the first selector call; after that, the array built by the latest
        /// CreateOrDestroyPanes call, ordered as the list passed to it.
        /// </summary>
        static PaneBase[] currentPanes;
        //Connection Pane
        static ConnectionPane connectionPane = null;

        //Panes
        static QuickSetupPane quickSetupPane = null;
        /// <summary>
        /// Each pane field here holds the live instance for its PaneType, or null when the last
        /// selection left it out; only CreateOrDestroyPane assigns them, and none has a public
        /// setter.
        /// </summary>
        static ResultsPane resultsPane = null;
        static TuningPane tuningPane = null;
        static SetupSettingsPane setupSettingsPane = null;
        static SymbologyPane symbologyPane = null;
        static DataValidationPane dataValidationPane = null;
        static DataFormattingPane dataFormattingPane = null;
        static SystemSettingsPane systemSettingsPane = null;
        static CommunicationSettingsPane communicationsSettingsPane = null;
        static LightSettingsPane lightSettingsPane = null;
        static SystemSettingsPaneFixedMount systemSettingsPaneFixedMount = null;
        static ImageRecordPlaybackPane imageRecordPlaybackPane = null;
        static ProcessMonitorPane processMonitorPane = null;
        static CodeQualitySettingsPane codeQualitySettingsPane = null;
        static TableViewPane tableViewPane = null;
        static ReadSetupsPane readSetupsPane = null;
        static ScriptingPane scriptingPane = null;
        static TestModePane testModePane = null;

        //Pane Changed
        public static event PaneChangedHandler PaneChanged;

        /// <summary>
        /// The only pane with a setter: CreateOrDestroyPane returns null for pConnectionPane
        /// without touching this field, so it keeps whatever was last assigned here across every
        /// pane selection.
        /// </summary>
        public static ConnectionPane ConnectionPane
        {
            get { return connectionPane; }
            set { connectionPane = value; }
        }

        /// <summary>
        /// Null whenever the most recent selection did not include pQuickSetupPane; the same holds
        /// for each typed pane property below and its own PaneType.
        /// </summary>
        public static QuickSetupPane QuickSetupPane
        {
            get { return quickSetupPane; }
        }

        public static ResultsPane ResultsPane
        {
            get { return resultsPane; }
        }

        public static TuningPane TuningPane
        {
            get { return tuningPane; }
        }

        public static SetupSettingsPane SetupSettingsPane
        {
            get { return setupSettingsPane; }
        }

        public static SymbologyPane SymbologyPane
        {
            get { return symbologyPane; }
        }

        public static DataValidationPane DataValidationPane
        {
            get { return dataValidationPane; }
        }

        public static DataFormattingPane DataFormattingPane
        {
            get { return dataFormattingPane; }
        }

        public static SystemSettingsPane SystemSettingsPane
        {
            get { return systemSettingsPane; }
        }

        public static CommunicationSettingsPane CommunicationSettingsPane
        {
            get { return communicationsSettingsPane; }
        }

        public static LightSettingsPane LightSettingsPane
        {
            get { return lightSettingsPane; }
        }

        public static SystemSettingsPaneFixedMount SystemSettingsPaneFixedMount
        {
            get { return systemSettingsPaneFixedMount; }
        }

        public static ImageRecordPlaybackPane ImageRecordPlaybackPane
        {
            get { return imageRecordPlaybackPane; }
        }

        public static ProcessMonitorPane ProcessMonitorPane
        {
            get { return processMonitorPane; }
        }

        public static CodeQualitySettingsPane CodeQualitySettingsPane
        {
            get { return codeQualitySettingsPane; }
        }

        public static TableViewPane TableViewPane
        {
            get { return tableViewPane; }
        }

        public static ReadSetupsPane ReadSetupsPane
        {
            get { return readSetupsPane; }
        }

        public static ScriptingPane ScriptingPane
        {
            get { return scriptingPane; }
        }

        public static TestModePane TestModePane
        {
            get { return testModePane; }
        }

        /// <summary>
        /// Returns the stored array itself rather than a copy, so changing an element here changes
        /// what every later reader sees until the next selector call replaces it.
        /// </summary>
        public static PaneBase[] CurrentPanes
        {
            get { return currentPanes; }
        }

        // Create or destroy the panes as needed to match requested panesNeeded, and return an array of them
        static PaneBase[] CreateOrDestroyPanes(IMainGuiManager mainGuiManager, IReadSetupManager readSetupManager, List<PaneType> panesNeeded)
        {
            // One entry is added per requested type, so a duplicate or a type that maps to null
            // still takes a slot in the result.
            var panes = new List<PaneBase>(panesNeeded.Count);
            // A set, so each PaneType goes through the destroy path at most once, however the enum
            // values are arranged.
            var panesToDestroy = new HashSet<PaneType>();
            // Start with every PaneType marked for destruction and strike off the requested ones
            // below; whatever is left, including pConnectionPane and any value with no switch
            // case, goes through the destroy path.
            foreach (PaneType needed in Enum.GetValues(typeof(PaneType)))
            {
                panesToDestroy.Add(needed);
            }

            // Create any needed panes
            foreach (PaneType requested in panesNeeded)
            {
                // Create mode reuses an existing instance, so a pane surviving from the previous
                // selection keeps its state and the managers it was built with. Requesting
                // pConnectionPane, or a type the switch does not handle, adds a null entry;
                // requesting a type twice adds the same instance twice.
                PaneBase p = CreateOrDestroyPane(requested, true, mainGuiManager, readSetupManager);
                panes.Add(p);
                // HashSet.Remove returns false for a type already removed, so duplicates in
                // panesNeeded do nothing more here.
                panesToDestroy.Remove(requested);
            }

            // Destroy any unneeded panes
            foreach (PaneType needed in panesToDestroy)
            {
                // Null managers are enough because the destroy branch of every case assigns null
                // and never reaches a constructor. Example: after GetPanesForDM300, calling
                // GetPanesForDM700 leaves pTestModePane, pTuningPane, pReadSetupsPane,
                // pScriptingPane, pSystemSettingsPaneFixedMount, pImageRecordPlaybackPane and
                // pProcessMonitorPane in this set, so those seven live fields become null, while a
                // new SystemSettingsPane is created above.
                CreateOrDestroyPane(needed, false, null, null);
            }

            // Records the selection in currentPanes and returns that same array, ordered as
            // panesNeeded rather than as the enum.
            return currentPanes = panes.ToArray();
        }

        // Create or destroy a single pane type as requested and return it or null
        static PaneBase CreateOrDestroyPane(PaneType paneType, bool create, IMainGuiManager mainGuiManager, IReadSetupManager readSetupManager)
        {
            // Destroy only sets the field to null; nothing here calls Dispose on the pane.
            bool destroy = !create;
            // Each case assigns its field and returns the new value in one expression: destroy
            // gives null, and create keeps a non-null instance or constructs one with the given
            // managers. So if GetPanes runs with manager A and later with manager B, panes still
            // alive from the first call hold A, and only panes built fresh get B.
            switch (paneType)
            {
                // Never created or cleared here; the connection pane is set only through the
                // ConnectionPane setter.
                case (PaneType.pConnectionPane):
                    return null;

                // Ship panes, first in alphabetical order

                case (PaneType.pCodeQualitySettingsPane):
                    // Example of the pattern: a create with a null field builds a
                    // CodeQualitySettingsPane, a second create returns that same object, a destroy
                    // returns null and clears the field, and the next create builds a fresh
                    // instance.
                    return codeQualitySettingsPane = destroy ? null : (codeQualitySettingsPane == null ? new CodeQualitySettingsPane(mainGuiManager) : codeQualitySettingsPane);
                case (PaneType.pCommunicationSettingsPane):
                    return communicationsSettingsPane = destroy ? null : (communicationsSettingsPane == null ? new CommunicationSettingsPane(mainGuiManager) : communicationsSettingsPane);
                case (PaneType.pDataFormattingPane):
                    return dataFormattingPane = destroy ? null : (dataFormattingPane == null ? new DataFormattingPane(mainGuiManager) : dataFormattingPane);
                case (PaneType.pDataValidationPane):
                    return dataValidationPane = destroy ? null : (dataValidationPane == null ? new DataValidationPane(mainGuiManager) : dataValidationPane);
                case (PaneType.pImageRecordPlaybackPane):
                    return imageRecordPlaybackPane = destroy ? null : (imageRecordPlaybackPane == null ? new ImageRecordPlaybackPane(mainGuiManager) : imageRecordPlaybackPane);
                case (PaneType.pLightSettingsPane):
                    return lightSettingsPane = destroy ? null : (lightSettingsPane == null ? new LightSettingsPane(mainGuiManager) : lightSettingsPane);
                case (PaneType.pProcessMonitorPane):
                    return processMonitorPane = destroy ? null : (processMonitorPane == null ? new ProcessMonitorPane(mainGuiManager) : processMonitorPane);
                case (PaneType.pQuickSetupPane):
                    return quickSetupPane = destroy ? null : (quickSetupPane == null ? new QuickSetupPane(mainGuiManager) : quickSetupPane);
                case (PaneType.pReadSetupsPane):
                    // ReadSetupsPane and TableViewPane are the only panes also constructed with
                    // readSetupManager; the rest receive only mainGuiManager.
                    return readSetupsPane = destroy ? null : (readSetupsPane == null ? new ReadSetupsPane(mainGuiManager, readSetupManager) : readSetupsPane);
                case (PaneType.pResultsPane):
                    return resultsPane = destroy ? null : (resultsPane == null ? new ResultsPane(mainGuiManager) : resultsPane);
                case (PaneType.pScriptingPane):
                    return scriptingPane = destroy ? null : (scriptingPane == null ? new ScriptingPane(mainGuiManager) : scriptingPane);
                case (PaneType.pSetupSettingsPane):
                    return setupSettingsPane = destroy ? null : (setupSettingsPane == null ? new SetupSettingsPane(mainGuiManager) : setupSettingsPane);
                case (PaneType.pSymbologyPane):
                    return symbologyPane = destroy ? null : (symbologyPane == null ? new SymbologyPane(mainGuiManager) : symbologyPane);
                case (PaneType.pSystemSettingsPane):
                    return systemSettingsPane = destroy ? null : (systemSettingsPane == null ? new SystemSettingsPane(mainGuiManager) : systemSettingsPane);
                case (PaneType.pSystemSettingsPaneFixedMount):
                    return systemSettingsPaneFixedMount = destroy ? null : (systemSettingsPaneFixedMount == null ? new SystemSettingsPaneFixedMount(mainGuiManager) : systemSettingsPaneFixedMount);
                case (PaneType.pTableViewPane):
                    return tableViewPane = destroy ? null : (tableViewPane == null ? new TableViewPane(mainGuiManager, readSetupManager) : tableViewPane);
                case (PaneType.pTestModePane):
                    return testModePane = destroy ? null : (testModePane == null ? new TestModePane(mainGuiManager) : testModePane);
                case (PaneType.pTuningPane):
                    return tuningPane = destroy ? null : (tuningPane == null ? new TuningPane(mainGuiManager) : tuningPane);

                // PaneType values without a case return null and change no field, in both modes.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Forwards sender and arguments unchanged to every PaneChanged subscriber; with no
        /// subscribers the null check makes the call do nothing instead of throwing
        /// NullReferenceException.
        /// </summary>
        public static void OnPaneChanged(object sender, PaneBaseEventArgs e)
        {
            if (PaneChanged != null)
            {
                PaneChanged(sender, e);
            }
        }

        // Select panes for process monitor
        public static PaneBase[] GetPanesForProcessMonitor(IMainGuiManager mainGuiManager, IReadSetupManager readSetupManager)
        {
            // Keeps only ProcessMonitorPane, so every other pane field is set to null and the
            // typed properties return null except ProcessMonitorPane and ConnectionPane.
            return CreateOrDestroyPanes(mainGuiManager, readSetupManager, new List<PaneType>
            {
                PaneType.pProcessMonitorPane
            });
        }

        // Select panes for live sync mode
        public static PaneBase[] GetPanes(IMainGuiManager mainGuiManager, IReadSetupManager readSetupManager)
        {
            // Ten panes, using SystemSettingsPane rather than the fixed-mount variant, and
            // TuningPane with SetupSettingsPane where other lists put LightSettingsPane.
            return CreateOrDestroyPanes(mainGuiManager, readSetupManager, new List<PaneType>
            {
                PaneType.pQuickSetupPane,
                PaneType.pResultsPane,
                PaneType.pTuningPane,
                PaneType.pSetupSettingsPane,
                PaneType.pSymbologyPane,
                PaneType.pDataValidationPane,
                PaneType.pDataFormattingPane,
                PaneType.pCommunicationSettingsPane,
                PaneType.pSystemSettingsPane,
                PaneType.pTableViewPane
            });
        }

        // Select panes for DataMan 100
        public static PaneBase[] GetPanesForDM100(IMainGuiManager mainGuiManager, IReadSetupManager readSetupManager)
        {
            // Ten panes; GetPanesForDM200 and GetPanesForDMAE50 pass exactly this list, so all
            // three yield the same panes in the same order, and a change meant for all of them has
            // to be made in each.
            return CreateOrDestroyPanes(mainGuiManager, readSetupManager, new List<PaneType>
            {
                PaneType.pQuickSetupPane,
                PaneType.pResultsPane,
                PaneType.pLightSettingsPane,
                PaneType.pSymbologyPane,
                PaneType.pDataValidationPane,
                PaneType.pDataFormattingPane,
                PaneType.pCommunicationSettingsPane,
                PaneType.pSystemSettingsPaneFixedMount,
                PaneType.pProcessMonitorPane,
                PaneType.pTableViewPane
            });
        }

        // Select panes for DataMan 100 CQ
        public static PaneBase[] GetPanesForDM100_CQ(IMainGuiManager mainGuiManager, IReadSetupManager readSetupManager)
        {
            // The GetPanesForDM100 list with CodeQualitySettingsPane inserted after
            // DataValidationPane, giving eleven panes.
            return CreateOrDestroyPanes(mainGuiManager, readSetupManager, new List<PaneType>
            {
                PaneType.pQuickSetupPane,
                PaneType.pResultsPane,
                PaneType.pLightSettingsPane,
                PaneType.pSymbologyPane,
                PaneType.pDataValidationPane,
                PaneType.pCodeQualitySettingsPane,
                PaneType.pDataFormattingPane,
                PaneType.pCommunicationSettingsPane,
                PaneType.pSystemSettingsPaneFixedMount,
                PaneType.pProcessMonitorPane,
                PaneType.pTableViewPane
            });
        }

        // Select panes for DataMan 200
        public static PaneBase[] GetPanesForDM200(IMainGuiManager mainGuiManager, IReadSetupManager readSetupManager)
        {
            // Identical to the GetPanesForDM100 list.
            return CreateOrDestroyPanes(mainGuiManager, readSetupManager, new List<PaneType>
            {
                PaneType.pQuickSetupPane,
                PaneType.pResultsPane,
                PaneType.pLightSettingsPane,
                PaneType.pSymbologyPane,
                PaneType.pDataValidationPane,
                PaneType.pDataFormattingPane,
                PaneType.pCommunicationSettingsPane,
                PaneType.pSystemSettingsPaneFixedMount,
                PaneType.pProcessMonitorPane,
                PaneType.pTableViewPane
            });
        }

        // Select panes for DataMan 300
        public static PaneBase[] GetPanesForDM300(IMainGuiManager mainGuiManager, IReadSetupManager readSetupManager)
        {
            // Fifteen panes; GetPanesForDM503, GetPanesForDM50 and GetPanesForDM60 pass the same
            // list in the same order.
            return CreateOrDestroyPanes(mainGuiManager, readSetupManager, new List<PaneType>
            {
                PaneType.pQuickSetupPane,
                PaneType.pTestModePane,
                PaneType.pResultsPane,
                PaneType.pTuningPane,
                PaneType.pReadSetupsPane,
                PaneType.pLightSettingsPane,
                PaneType.pSymbologyPane,
                PaneType.pDataValidationPane,
                PaneType.pDataFormattingPane,
                PaneType.pScriptingPane,
                PaneType.pCommunicationSettingsPane,
                PaneType.pSystemSettingsPaneFixedMount,
                PaneType.pImageRecordPlaybackPane,
                PaneType.pProcessMonitorPane,
                PaneType.pTableViewPane
			});
        }

        // Select panes for DataMan 500
        public static PaneBase[] GetPanesForDM500(IMainGuiManager mainGuiManager, IReadSetupManager readSetupManager)
        {
            // The GetPanesForDM300 list without TestModePane and ReadSetupsPane, giving thirteen
            // panes.
            return CreateOrDestroyPanes(mainGuiManager, readSetupManager, new List<PaneType>
            {
                PaneType.pQuickSetupPane,
                PaneType.pResultsPane,
                PaneType.pTuningPane,
                PaneType.pLightSettingsPane,
                PaneType.pSymbologyPane,
                PaneType.pDataValidationPane,
                PaneType.pDataFormattingPane,
                PaneType.pScriptingPane,
                PaneType.pCommunicationSettingsPane,
                PaneType.pSystemSettingsPaneFixedMount,
                PaneType.pImageRecordPlaybackPane,
                PaneType.pProcessMonitorPane,
                PaneType.pTableViewPane
            });
        }

        // Select panes for DataMan 503
        public static PaneBase[] GetPanesForDM503(IMainGuiManager mainGuiManager, IReadSetupManager readSetupManager)
        {
            // Same fifteen panes as GetPanesForDM300.
            return CreateOrDestroyPanes(mainGuiManager, readSetupManager, new List<PaneType>
            {
                PaneType.pQuickSetupPane,
                PaneType.pTestModePane,
                PaneType.pResultsPane,
                PaneType.pTuningPane,
                PaneType.pReadSetupsPane,
                PaneType.pLightSettingsPane,
                PaneType.pSymbologyPane,
                PaneType.pDataValidationPane,
                PaneType.pDataFormattingPane,
                PaneType.pScriptingPane,
                PaneType.pCommunicationSettingsPane,
                PaneType.pSystemSettingsPaneFixedMount,
                PaneType.pImageRecordPlaybackPane,
                PaneType.pProcessMonitorPane,
                PaneType.pTableViewPane
            });
        }

        // Select panes for TI6437EVM
        public static PaneBase[] GetPanesForTI6437EVM(IMainGuiManager mainGuiManager, IReadSetupManager readSetupManager)
        {
            // The GetPanesForDM100 list plus ImageRecordPlaybackPane before ProcessMonitorPane,
            // giving eleven panes.
            return CreateOrDestroyPanes(mainGuiManager, readSetupManager, new List<PaneType>
            {
                PaneType.pQuickSetupPane,
                PaneType.pResultsPane,
                PaneType.pLightSettingsPane,
                PaneType.pSymbologyPane,
                PaneType.pDataValidationPane,
                PaneType.pDataFormattingPane,
                PaneType.pCommunicationSettingsPane,
                PaneType.pSystemSettingsPaneFixedMount,
                PaneType.pImageRecordPlaybackPane,
                PaneType.pProcessMonitorPane,
                PaneType.pTableViewPane
            });

        }

        // Select panes for DataMan 700
        public static PaneBase[] GetPanesForDM700(IMainGuiManager mainGuiManager, IReadSetupManager readSetupManager)
        {
            // Nine panes, matched exactly by GetPanesForDM81x0; uses SystemSettingsPane and has no
            // process monitor, tuning or setup settings pane.
            return CreateOrDestroyPanes(mainGuiManager, readSetupManager, new List<PaneType>
            {
                PaneType.pQuickSetupPane,
                PaneType.pResultsPane,
                PaneType.pLightSettingsPane,
                PaneType.pSymbologyPane,
                PaneType.pDataValidationPane,
                PaneType.pDataFormattingPane,
                PaneType.pCommunicationSettingsPane,
                PaneType.pSystemSettingsPane,
                PaneType.pTableViewPane
            });

        }

        // Select panes for DataMan 8100/8200/8300
        public static PaneBase[] GetPanesForDM81x0(IMainGuiManager mainGuiManager, IReadSetupManager readSetupManager)
        {
            // Same list as GetPanesForDM700.
            return CreateOrDestroyPanes(mainGuiManager, readSetupManager, new List<PaneType>
            {
                PaneType.pQuickSetupPane,
                PaneType.pResultsPane,
                PaneType.pLightSettingsPane,
                PaneType.pSymbologyPane,
                PaneType.pDataValidationPane,
                PaneType.pDataFormattingPane,
                PaneType.pCommunicationSettingsPane,
                PaneType.pSystemSettingsPane,
                PaneType.pTableViewPane
            });

        }

        // Select panes for DataMan 9500
        public static PaneBase[] GetPanesForDM9500(IMainGuiManager mainGuiManager, IReadSetupManager readSetupManager)
        {
            // Delegates instead of repeating a list, so this always yields whatever
            // GetPanesForDM85x0 selects.
            return GetPanesForDM85x0(mainGuiManager, readSetupManager);
        }

        // Select panes for DataMan 8500
        public static PaneBase[] GetPanesForDM85x0(IMainGuiManager mainGuiManager, IReadSetupManager readSetupManager)
        {
            // Nine panes: the GetPanesForDM700 list with SetupSettingsPane in place of
            // LightSettingsPane.
            return CreateOrDestroyPanes(mainGuiManager, readSetupManager, new List<PaneType>
            {
                PaneType.pQuickSetupPane,
                PaneType.pResultsPane,
                PaneType.pSetupSettingsPane,
                PaneType.pSymbologyPane,
                PaneType.pDataValidationPane,
                PaneType.pDataFormattingPane,
                PaneType.pCommunicationSettingsPane,
                PaneType.pSystemSettingsPane,
                PaneType.pTableViewPane
            });

        }

        // Select panes for DataMan 8000 base panes
        public static PaneBase[] GetPanesForDM8000Base(IMainGuiManager mainGuiManager, IReadSetupManager readSetupManager)
        {
            // Only three panes, so every other typed property except ConnectionPane becomes null;
            // GetPanesForDM8000BaseBT passes the identical list.
            return CreateOrDestroyPanes(mainGuiManager, readSetupManager, new List<PaneType>
            {
                PaneType.pCommunicationSettingsPane,
                PaneType.pSystemSettingsPane,
                PaneType.pTableViewPane
            });
        }

        // Select panes for DataMan 8000 with BT chip base panes
        public static PaneBase[] GetPanesForDM8000BaseBT(IMainGuiManager mainGuiManager, IReadSetupManager readSetupManager)
        {
            // Same three panes as GetPanesForDM8000Base.
            return CreateOrDestroyPanes(mainGuiManager, readSetupManager, new List<PaneType>
            {
                PaneType.pCommunicationSettingsPane,
                PaneType.pSystemSettingsPane,
                PaneType.pTableViewPane
            });
        }

        // Select panes for DM-Series Area Code Verifier
        public static PaneBase[] GetPanesForDMAE50(IMainGuiManager mainGuiManager, IReadSetupManager readSetupManager)
        {
            // Same ten panes as GetPanesForDM100.
            return CreateOrDestroyPanes(mainGuiManager, readSetupManager, new List<PaneType>
            {
                PaneType.pQuickSetupPane,
                PaneType.pResultsPane,
                PaneType.pLightSettingsPane,
                PaneType.pSymbologyPane,
                PaneType.pDataValidationPane,
                PaneType.pDataFormattingPane,
                PaneType.pCommunicationSettingsPane,
                PaneType.pSystemSettingsPaneFixedMount,
                PaneType.pProcessMonitorPane,
                PaneType.pTableViewPane
            });
        }

        // Select panes for DataMan 75x0 CQ readers
        public static PaneBase[] GetPanesForDM75x0_CQ(IMainGuiManager mainGuiManager, IReadSetupManager readSetupManager)
        {
            // The GetPanesForDM85x0 list with CodeQualitySettingsPane after DataValidationPane,
            // giving ten panes.
            return CreateOrDestroyPanes(mainGuiManager, readSetupManager, new List<PaneType>
            {
                PaneType.pQuickSetupPane,
                PaneType.pResultsPane,
                PaneType.pSetupSettingsPane,
                PaneType.pSymbologyPane,
                PaneType.pDataValidationPane,
                PaneType.pCodeQualitySettingsPane,
                PaneType.pDataFormattingPane,
                PaneType.pCommunicationSettingsPane,
                PaneType.pSystemSettingsPane,
                PaneType.pTableViewPane
            });
        }

        // Select panes for DataMan 50
        public static PaneBase[] GetPanesForDM50(IMainGuiManager mainGuiManager, IReadSetupManager readSetupManager)
        {
            // Same fifteen panes as GetPanesForDM300.
            return CreateOrDestroyPanes(mainGuiManager, readSetupManager, new List<PaneType>
            {
                PaneType.pQuickSetupPane,
                PaneType.pTestModePane,
                PaneType.pResultsPane,
                PaneType.pTuningPane,
                PaneType.pReadSetupsPane,
                PaneType.pLightSettingsPane,
                PaneType.pSymbologyPane,
                PaneType.pDataValidationPane,
                PaneType.pDataFormattingPane,
                PaneType.pScriptingPane,
                PaneType.pCommunicationSettingsPane,
                PaneType.pSystemSettingsPaneFixedMount,
                PaneType.pImageRecordPlaybackPane,
                PaneType.pProcessMonitorPane,
                PaneType.pTableViewPane
            });
        }

        // Select panes for DataMan 60
        public static PaneBase[] GetPanesForDM60(IMainGuiManager mainGuiManager, IReadSetupManager readSetupManager)
        {
            // Same fifteen panes as GetPanesForDM300.
            return CreateOrDestroyPanes(mainGuiManager, readSetupManager, new List<PaneType>
            {
                PaneType.pQuickSetupPane,
                PaneType.pTestModePane,
                PaneType.pResultsPane,
                PaneType.pTuningPane,
                PaneType.pReadSetupsPane,
                PaneType.pLightSettingsPane,
                PaneType.pSymbologyPane,
                PaneType.pDataValidationPane,
                PaneType.pDataFormattingPane,
                PaneType.pScriptingPane,
                PaneType.pCommunicationSettingsPane,
                PaneType.pSystemSettingsPaneFixedMount,
                PaneType.pImageRecordPlaybackPane,
                PaneType.pProcessMonitorPane,
                PaneType.pTableViewPane
            });
        }

        // Select panes for AT70
        public static PaneBase[] GetPanesForAT70(IMainGuiManager mainGuiManager, IReadSetupManager readSetupManager)
        {
            // The GetPanesForDM300 list without TestModePane, giving fourteen panes.
            return CreateOrDestroyPanes(mainGuiManager, readSetupManager, new List<PaneType>
            {
                PaneType.pQuickSetupPane,
                PaneType.pResultsPane,
                PaneType.pTuningPane,
                PaneType.pReadSetupsPane,
                PaneType.pLightSettingsPane,
                PaneType.pSymbologyPane,
                PaneType.pDataValidationPane,
                PaneType.pDataFormattingPane,
                PaneType.pScriptingPane,
                PaneType.pCommunicationSettingsPane,
                PaneType.pSystemSettingsPaneFixedMount,
                PaneType.pImageRecordPlaybackPane,
                PaneType.pProcessMonitorPane,
                PaneType.pTableViewPane
			});
        }

        // Select panes for DataMan 8000 handheld
        public static PaneBase[] GetPanesForDM8050(IMainGuiManager mainGuiManager, IReadSetupManager readSetupManager)
        {
            // Twelve panes, identical to GetPanesForDM8020; uses SystemSettingsPane and omits
            // ProcessMonitorPane, so a process monitor pane left from an earlier selection is
            // nulled.
            return CreateOrDestroyPanes(mainGuiManager, readSetupManager, new List<PaneType>
            {
                PaneType.pQuickSetupPane,
                PaneType.pResultsPane,
                PaneType.pTuningPane,
                PaneType.pLightSettingsPane,
                PaneType.pSymbologyPane,
                PaneType.pDataValidationPane,
                PaneType.pDataFormattingPane,
                PaneType.pScriptingPane,
                PaneType.pCommunicationSettingsPane,
                PaneType.pSystemSettingsPane,
                PaneType.pImageRecordPlaybackPane,
                PaneType.pTableViewPane
            });
        }

        // Select panes for DataMan 8020
        public static PaneBase[] GetPanesForDM8020(IMainGuiManager mainGuiManager, IReadSetupManager readSetupManager)
        {
            // Same list as GetPanesForDM8050.
            return CreateOrDestroyPanes(mainGuiManager, readSetupManager, new List<PaneType>
            {
                PaneType.pQuickSetupPane,
                PaneType.pResultsPane,
                PaneType.pTuningPane,
                PaneType.pLightSettingsPane,
                PaneType.pSymbologyPane,
                PaneType.pDataValidationPane,
                PaneType.pDataFormattingPane,
                PaneType.pScriptingPane,
                PaneType.pCommunicationSettingsPane,
                PaneType.pSystemSettingsPane,
                PaneType.pImageRecordPlaybackPane,
                PaneType.pTableViewPane
            });
        }

        // Select panes for DataMan 8600
        public static PaneBase[] GetPanesForDM8600(IMainGuiManager mainGuiManager, IReadSetupManager readSetupManager)
        {
            // Sixteen panes, the longest list here: the GetPanesForDM300 list with
            // CodeQualitySettingsPane added after DataValidationPane and SystemSettingsPane in
            // place of the fixed-mount variant.
            return CreateOrDestroyPanes(mainGuiManager, readSetupManager, new List<PaneType>
            {
                PaneType.pQuickSetupPane,
                PaneType.pTestModePane,
                PaneType.pResultsPane,
                PaneType.pTuningPane,
                PaneType.pReadSetupsPane,
                PaneType.pLightSettingsPane,
                PaneType.pSymbologyPane,
                PaneType.pDataValidationPane,
                PaneType.pCodeQualitySettingsPane,
                PaneType.pDataFormattingPane,
                PaneType.pScriptingPane,
                PaneType.pCommunicationSettingsPane,
                PaneType.pSystemSettingsPane,
                PaneType.pImageRecordPlaybackPane,
                PaneType.pProcessMonitorPane,
                PaneType.pTableViewPane
            });
        }

        // Create all panes
        public static PaneBase[] GetPanesAll(IMainGuiManager mainGuiManager, IReadSetupManager readSetupManager)
        {
            // Fifteen pane types, each created if absent, including both SetupSettingsPane and
            // LightSettingsPane; TestModePane, ScriptingPane and SystemSettingsPane are not in the
            // list, so calling this nulls those three fields.
            return CreateOrDestroyPanes(mainGuiManager, readSetupManager, new List<PaneType>
            {
                PaneType.pQuickSetupPane,
                PaneType.pResultsPane,
                PaneType.pTuningPane,
                PaneType.pReadSetupsPane,
                PaneType.pSetupSettingsPane,
                PaneType.pLightSettingsPane,
                PaneType.pSymbologyPane,
                PaneType.pDataValidationPane,
                PaneType.pCodeQualitySettingsPane,
                PaneType.pDataFormattingPane,
                PaneType.pCommunicationSettingsPane,
                PaneType.pSystemSettingsPaneFixedMount,
                PaneType.pImageRecordPlaybackPane,
                PaneType.pProcessMonitorPane,
                PaneType.pTableViewPane
            });
        }
    }
}
