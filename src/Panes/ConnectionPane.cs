/*
 * Holds the state of a Windows Forms connection pane: the child controls it lays out, three
 * timers, flags for developer mode and first-time setup, the current connection state and type,
 * and stored device versions. It also holds a manager reference, a caller-supplied progress-dialog
 * delegate, saved connection parameters and stored event handlers. Two lists pair each of three
 * connection types with a radio-button slot by index.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.Data;
using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using System.IO.Ports;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    public partial class ConnectionPane : PaneBase, IDeveloperMode
    {
        private const string defaultUsername = "admin";

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonConnectDisconnect;
        private System.Windows.Forms.GroupBox groupBoxConnectionStatus;
        private System.Windows.Forms.Panel panelBack;
        private System.Windows.Forms.GroupBox groupBoxType;
        private System.Windows.Forms.GroupBox groupBoxDevices;
        private System.Windows.Forms.RadioButton radioButtonBaseStation;
        private System.Windows.Forms.RadioButton radioButtonCabledReader;
        private System.Windows.Forms.Timer timerBlink;
        private System.Windows.Forms.Timer timerSignalNewDevices;
        private System.Windows.Forms.RadioButton radioButtonSerCon;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.ComboBox comboBoxPacketSize;
        private System.Windows.Forms.Label labelPacketSize;
        private System.Windows.Forms.Panel panelPacketSize;
        private System.Windows.Forms.Panel panelWarning;
        private System.Windows.Forms.Label labelWarning;
        private System.Windows.Forms.CheckBox checkBoxForcePacketSizeUsage;
        private System.Windows.Forms.Label labelConnectionSpeed;
        private System.Windows.Forms.ComboBox comboBoxConnectionSpeed;
        /// <summary>
        /// Uses the nested TreeViewDoubleBuffered type rather than a plain TreeView, so the
        /// qualifier ConnectionPane is needed here.
        /// </summary>
        private ConnectionPane.TreeViewDoubleBuffered treeViewPortsAndDevices;
        private System.Windows.Forms.Button buttonAddDevice;
        private System.Windows.Forms.Panel panelType;
        private System.Windows.Forms.Button buttonForceNetworkSettings;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripDeleteItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.PictureBox pictureBoxWarning;
        private System.Windows.Forms.Timer timerNewDevices;
        private System.Windows.Forms.Label labelPort;
        private Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown numericUpDownPort;
        private System.Windows.Forms.ToolStripMenuItem flashToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.Button buttonProcessMonitor;
        private System.Windows.Forms.SplitContainer splitContainerDevices;
        private System.Windows.Forms.ToolStripMenuItem undeleteToolStripMenuItem;
        private System.Windows.Forms.Button buttonChangeToCDC;
        private Cognex.GalnoRia.DataMan.UIBase.Controls.DropDownButton dropDownButtonRefreshDevices;
        private System.Windows.Forms.Panel panelDevices;
        private System.Windows.Forms.Panel panelConnectionStatus;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelNormalButtons;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Panel panelDevModeBottom;
        private System.Windows.Forms.Panel panelContent;
        private System.Windows.Forms.Panel panelBottomSpacer;

        /// <summary>
        /// Starts false, so the pane begins outside developer mode until something sets it.
        /// </summary>
        private bool developerMode = false;
        /// <summary>
        /// Starts true and is meant to change once setup has run; as a field it keeps its value for
        /// the life of the pane instance.
        /// </summary>
        private bool IsFirstTimeInitialization = true;

        private ConnectionState connectionState;
        private DeviceConnectionType connectionType;
        /// <summary>
        /// Both ints stay 0 until assigned, so any layout math that reads them before then works
        /// from zero.
        /// </summary>
        private int panelBackHeightOriginal;
        private int buttonPanelWidthOriginal;
        private DeviceVersion firmwareVersion;
        private DeviceVersion startupVersion;
        private bool signalNewDevices;
        private bool setupsArrived = false;
        private bool directProcessMonitor = false;
        private TreeViewToolTip toolTipDevice;

        private ManagerBase mManager;
		/// <summary>
		/// Public delegate field that stays null until a caller assigns it; invoking it while null
		/// throws NullReferenceException.
		/// </summary>
		public IsProgressDialogVisibleDelegate IsProgressDialogVisible;

		/// <summary>
		/// Boxed enum values in fixed order BaseStation, CabledReader, SerCon; IndexOf matches
		/// boxed enums by value, so IndexOf(DeviceConnectionType.CabledReader) returns 1.
		/// </summary>
		private ArrayList possibleConnParams = new ArrayList(new DeviceConnectionType[] {DeviceConnectionType.BaseStation, 
                                                                                         DeviceConnectionType.CabledReader, 
                                                                                         DeviceConnectionType.SerCon});

        /// <summary>
        /// Three slots index-aligned with possibleConnParams, so index 1 here belongs to
        /// CabledReader; all slots start null and must be filled with the real radio buttons before
        /// anything reads them.
        /// </summary>
        private ArrayList possibleConnParamsRB = new ArrayList(new RadioButton[] { null, null, null });

		private SaveData mCurrentConnectionParameters;

        /// <summary>
        /// Keeping a handler in a field lets the very same delegate instance be given to both +=
        /// and -=, which removing a subscription needs.
        /// </summary>
        private EventHandler stateChangedHandler;
        private EventHandler connectionChangedHandler;
        /// <summary>
        /// Holds a reference to a worker of the ManagerBase nested type; it is null until assigned.
        /// </summary>
        private ManagerBase.ConnectAndDownloadWorker lastConnectWorker;
        private EventHandler devicesChangedHandler;
    }
}
