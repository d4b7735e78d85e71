/*
 * Tracks the main window's interface language and saved layout against settings files, the
 * installed cultures and attached hardware. CheckAvailableLanguages fills the AvailableLanguages
 * flags. LoadStoredLanguageSetting reads a stored code, checks it against those flags and calls
 * SetResourceBase, which pushes the string table name to every resource consumer, refreshes the
 * language menu and calls SetLanguage. Each language menu handler snapshots the tree state before
 * switching. Window placement, tree expansion, language and preferences are written to files in
 * the version-specific settings folder and read back with fallbacks to defaults, while device and
 * inter-process window messages are routed to the connection pane and discovery manager.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Diagnostics;
using System.Drawing.Design;
using System.Collections.Specialized;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.InteropServices;
using DataObjects   = Cognex.GalnoRia.DataMan.DataObjects;
using DataBusiness  = Cognex.GalnoRia.DataMan.Business;
using UIResources   = Cognex.GalnoRia.DataMan.UI.Resources.UIResources;
using Panes         = Cognex.GalnoRia.DataMan.UI.Panes;
using Utils         = Cognex.GalnoRia.DataMan.Utils;
using SecurityKey   = Cognex.GalnoRia.DataMan.Utils.SecurityKey;

namespace Cognex.GalnoRia.DataMan.UI
{
  #region FormMain
  public partial class FormMain : System.Windows.Forms.Form, UIBase.IFileDragDestination
  {
    #region Private functions
    /// <summary>
    /// Switches every string consumer to the table named by s, which is "Strings_" plus a language
    /// code, and then rebuilds the language menu so it matches.
    /// </summary>
    void SetResourceBase( string s )
    {
      // The same base name goes to the UI resources, the GUI manager, the debug utility and the
      // setup container, so all of their text comes from one table.
      Resources.UIResources.ResourceBase = s;
      mMainGuiManager.SetResourceBase( s );
      Utils.Debug.SetResourceBase( s );
      DataObjects.SetupContainer.SetResourceBase( s );
      // Every item is re-enabled first so that the item disabled for the previous language becomes
      // selectable again.
      menuButtonItemEnglish.Enabled   = true;
      menuButtonItemGerman.Enabled    = true;
      menuButtonItemFrench.Enabled    = true;
      menuButtonItemSpanish.Enabled   = true;
      menuButtonItemPortuguese.Enabled= true;
      menuButtonItemJapanese.Enabled  = true;
      menuButtonItemChinese.Enabled   = true;
      menuButtonItemKorean.Enabled    = true;
      // Visibility depends only on whether the key exists, not on its availability flag. After
      // CheckAvailableLanguages has added all eight keys, every item is visible, and unavailable
      // ones are refused in their Activate handlers instead.
      menuButtonItemEnglish.Visible = AvailableLanguages.Contains( "en" );
      menuButtonItemGerman.Visible = AvailableLanguages.Contains( "de" );
      menuButtonItemFrench.Visible = AvailableLanguages.Contains( "fr" );
      menuButtonItemSpanish.Visible = AvailableLanguages.Contains( "es" );
      menuButtonItemPortuguese.Visible = AvailableLanguages.Contains( "pt-BR" );
      menuButtonItemJapanese.Visible = AvailableLanguages.Contains( "ja" );
      menuButtonItemChinese.Visible = AvailableLanguages.Contains( "zh-CHS" );
      menuButtonItemKorean.Visible = AvailableLanguages.Contains( "ko" );
      // The item for the active table is disabled so it cannot be chosen again. If s matches no
      // case, all eight items stay enabled.
      switch( s )
      {
        case "Strings_en":
          menuButtonItemEnglish.Enabled   = false;
          break;
        case "Strings_de":
          menuButtonItemGerman.Enabled    = false;
          break;
        case "Strings_fr":
          menuButtonItemFrench.Enabled    = false;
          break;
        case "Strings_es":
          menuButtonItemSpanish.Enabled   = false;
          break;
        case "Strings_pt-BR":
          menuButtonItemPortuguese.Enabled= false;
          break;
        case "Strings_ja":
          menuButtonItemJapanese.Enabled  = false;
          break;
        case "Strings_zh-CHS":
          menuButtonItemChinese.Enabled   = false;
          break;
        case "Strings_ko":
          menuButtonItemKorean.Enabled    = false;
          break;
      }
      // SetLanguage runs last, after the resource base and menu are already in their final state.
      SetLanguage();
    }

    /// <summary>
    /// Each language handler follows the same pattern: check the availability flag, snapshot the
    /// tree state, record the code in CurLanguage and switch the string table. An unavailable
    /// language only produces a localized error message.
    /// </summary>
    private void menuButtonItemEnglish_Activate( object sender, System.EventArgs e )
    {
      if( (bool)AvailableLanguages[ "en" ] )
      {
        // The tree snapshot is taken before the resource base changes, so it reflects the state
        // shown under the old language.
        SaveAdvancedTreeViewState();
        CurLanguage = "en";
        SetResourceBase( "Strings_en" );
      }
      else
        mMainGuiManager.ShowMessageBox( this, UIResources.GetString( "ErrorOnLanguageNotAllowed" ));
    }

    private void menuButtonItemGerman_Activate( object sender, System.EventArgs e )
    {
      if( (bool)AvailableLanguages[ "de" ] )
      {
        SaveAdvancedTreeViewState();
        CurLanguage = "de";
        SetResourceBase( "Strings_de" );
      }
      else
        mMainGuiManager.ShowMessageBox( this, UIResources.GetString( "ErrorOnLanguageNotAllowed" ));
    }

    private void menuButtonItemFrench_Activate( object sender, System.EventArgs e )
    {
      if( (bool)AvailableLanguages[ "fr" ] )
      {
        SaveAdvancedTreeViewState();
        CurLanguage = "fr";
        SetResourceBase( "Strings_fr" );
      }
      else
        mMainGuiManager.ShowMessageBox( this, UIResources.GetString( "ErrorOnLanguageNotAllowed" ));
    }

    private void menuButtonItemSpanish_Activate( object sender, System.EventArgs e )
    {
      if( (bool)AvailableLanguages[ "es" ] )
      {
        SaveAdvancedTreeViewState();
        CurLanguage = "es";
        SetResourceBase( "Strings_es" );
      }
      else
        mMainGuiManager.ShowMessageBox( this, UIResources.GetString( "ErrorOnLanguageNotAllowed" ));
    }

    private void menuButtonItemPortuguese_Activate( object sender, System.EventArgs e )
    {
      if( (bool)AvailableLanguages[ "pt-BR" ] )
      {
        SaveAdvancedTreeViewState();
        CurLanguage = "pt-BR";
        SetResourceBase( "Strings_pt-BR" );
      }
      else
        mMainGuiManager.ShowMessageBox( this, UIResources.GetString( "ErrorOnLanguageNotAllowed" ));
    }

    private void menuButtonItemJapanese_Activate( object sender, System.EventArgs e )
    {
      if( (bool)AvailableLanguages[ "ja" ] )
      {
        SaveAdvancedTreeViewState();
        CurLanguage = "ja";
        SetResourceBase( "Strings_ja" );
      }
      else
        mMainGuiManager.ShowMessageBox( this, UIResources.GetString( "ErrorOnLanguageNotAllowed" ));
    }

    private void menuButtonItemChinese_Activate( object sender, System.EventArgs e )
    {
      if( (bool)AvailableLanguages[ "zh-CHS" ] )
      {
        SaveAdvancedTreeViewState();
        CurLanguage = "zh-CHS";
        SetResourceBase( "Strings_zh-CHS" );
      }
      else
        mMainGuiManager.ShowMessageBox( this, UIResources.GetString( "ErrorOnLanguageNotAllowed" ));
    }

    private void menuButtonItemKorean_Activate( object sender, System.EventArgs e )
    {
      if( (bool)AvailableLanguages[ "ko" ] )
      {
        SaveAdvancedTreeViewState();
        CurLanguage = "ko";
        SetResourceBase( "Strings_ko" );
      }
      else
        mMainGuiManager.ShowMessageBox( this, UIResources.GetString( "ErrorOnLanguageNotAllowed" ));
    }

    /// <summary>
    /// Marks each of the eight supported codes as available when the system knows a culture for it.
    /// A code is available when it is the parent name of an installed culture (for example "en" as
    /// the parent of "en-US"), or when it exactly matches the name of a culture in the list.
    /// </summary>
    private void CheckAvailableLanguages()
    {
      System.Globalization.CultureInfo[] m_cultureInfos;
      System.Globalization.CultureInfo objCultureInfo;
      System.Collections.Specialized.StringDictionary m_stringDictionary = new System.Collections.Specialized.StringDictionary();

      // On Windows the installed Win32 cultures are used. The specific-culture list is only a
      // fallback for when that set comes back empty.
      m_cultureInfos = System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.InstalledWin32Cultures);
      if (m_cultureInfos.Length == 0) // Mono has no list of installed Windows cultures
        m_cultureInfos = System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.SpecificCultures);

      // The dictionary is used as a set of distinct parent culture names, and null values are
      // enough for that.
      for (int i = 0; i < m_cultureInfos.GetLength(0); i++)
      {
        objCultureInfo = m_cultureInfos[i];

        if (!m_stringDictionary.ContainsKey(objCultureInfo.Parent.Name))
        {
          m_stringDictionary.Add( objCultureInfo.Parent.Name, null );
        }
      }
        // Every code starts as false and is only ever switched to true below. These Add calls
        // expect the eight keys not to be present yet.
        AvailableLanguages.Add( "en", false );
        AvailableLanguages.Add( "de", false );
        AvailableLanguages.Add( "fr", false );
        AvailableLanguages.Add( "es", false );
        AvailableLanguages.Add( "pt-BR", false );
        AvailableLanguages.Add( "ja", false );
        AvailableLanguages.Add( "zh-CHS", false );
        AvailableLanguages.Add( "ko", false );
      // The keys are copied into a separate list so the loop can assign values without enumerating
      // the live key collection it is changing.
      ArrayList languages = new ArrayList( AvailableLanguages.Keys );
      foreach(string lang in languages )
      {
        bool value = true;
        string stringStore = lang;
        // Codes such as "pt-BR" are full culture names and not parent names, so they are found
        // only by this exact-name scan.
        if( !m_stringDictionary.ContainsKey( stringStore ))
        {
          foreach( System.Globalization.CultureInfo objCI in m_cultureInfos )
          {
            if (stringStore == objCI.Name )
            {
              AvailableLanguages[ lang ] = value;
            }
          }
        }
        else
          AvailableLanguages[ lang ] = value;
      }
    }
    #endregion

    #region public Properties
    /// <summary>
    /// Each assignment moves the old value into lastLanguage, even when the value does not change.
    /// LoadStoredLanguageSetting may assign several times in one run; for example, reading an
    /// unknown code "xx" and then falling back to "en" leaves LastLanguage as "xx".
    /// </summary>
    public string CurLanguage
    {
      get { return curLanguage; }
      set {
        lastLanguage = curLanguage;
        curLanguage = value;
      }
    }
    public string LastLanguage
    {
      get { return lastLanguage; }
    }
    #endregion

    #region Events
    /// <summary>
    /// Raised through OnConnectionWanted. The null check skips the call when nobody is subscribed.
    /// </summary>
    public event EventHandler ConnectionWanted;

    private void OnConnectionWanted( EventArgs e )
    {
      if ( ConnectionWanted != null )
      {
        ConnectionWanted( this, e );
      }
    }
    /// <summary>
    /// Device-change and copy-data messages are consumed here and never reach the base handler. Any
    /// exception is logged at level 3 and swallowed, so it cannot escape the window procedure.
    /// </summary>
    protected override void WndProc( ref Message m )
    {
      try
      {
        if( m.Msg == (int)DeviceManagementApiDeclarations.WM_DEVICECHANGE )
          OnDeviceChange(m);
        else if( m.Msg == (int)DeviceManagementApiDeclarations.WM_COPYDATA )
          OnInterProcessMsgArrived(ref m);
        else
          base.WndProc(ref m);
      }
      catch(Exception e)
      {
        Utils.Debug.print( this, 3, e );
      }
    }

    internal void OnInterProcessMsgArrived(ref Message m)
    {
      // The whole message is passed by reference, so the discovery manager reads the inter-process
      // payload straight from it.
      mMainGuiManager.DiscoveryManager.ProcessHidMessage(ref m);
    }

    internal void OnDeviceChange(Message m)
    {
      // Hard device removal announces with WM_DEVICECHANGE Message of type 0x8004 1x for each removed device
      // Soft removal announces with WM_DEVICECHANGE Message of type 0x0007 1x
      try
      {
        // Only arrival and remove-complete events carry a broadcast header in LParam. The
        // node-change event is handled separately below without reading LParam.
        if(((m.WParam.ToInt32() == DeviceManagementApiDeclarations.DBT_DEVICEARRIVAL) || (m.WParam.ToInt32() == DeviceManagementApiDeclarations.DBT_DEVICEREMOVECOMPLETE)))
        {     // WPARAM is the Event:  lParam is the address of a DEV_BROADCAST_HDR structure that contains the device-type (in each case 0x000003 cf. DBT_DEVTYP_PORT)
          DeviceManagementApiDeclarations.DEV_BROADCAST_HDR broadcastHeader = new DeviceManagementApiDeclarations.DEV_BROADCAST_HDR();
          // The header is copied into a managed object so its device type can be checked before
          // the rest of the block is read.
          Marshal.PtrToStructure( m.LParam, broadcastHeader );
          if( broadcastHeader.dbch_devicetype == DeviceManagementApiDeclarations.DBT_DEVTYP_PORT )
          {
            // For ports, the data transmitted in the dbch_data field is the null-terminated device name.
            // e.g. "LPT1"
            String portName = Marshal.PtrToStringUni( new IntPtr( m.LParam.ToInt32() + Marshal.SizeOf( broadcastHeader ) ));
            // Empty names are ignored, so the tree view never gets a nameless port entry.
            if( portName.Length > 0 )
            {
              if( m.WParam.ToInt32() == DeviceManagementApiDeclarations.DBT_DEVICEARRIVAL )
              {
                // An arriving port asks for a connection when nothing is connected. It also does
                // so while connected when the current link is serial and readerInitiatedReboot is
                // set, so a port that comes back after a reboot can be reconnected.
                bool wantsConnection = ( !Connected ||
                                          (Connected &&
                                            (mManager.ConnectionParameters.ConnectionMethod == DataObjects.ConnectionMethod.Serial) &&
                                            readerInitiatedReboot )
                                       );
                Panes.PaneManager.ConnectionPane.insertTreeViewComPort( portName, wantsConnection );
              }
              else if( (m.WParam.ToInt32() == DeviceManagementApiDeclarations.DBT_DEVICEREMOVECOMPLETE) && DoRemoveDeviceFromList()){
                // Removal from the tree happens only when DoRemoveDeviceFromList allows it.
                // Otherwise the port entry stays listed.
                Panes.PaneManager.ConnectionPane.removeTreeViewComPort( portName );
              }
            }
          }
        }
        else if(((m.WParam.ToInt32() == DeviceManagementApiDeclarations.DBT_DEVNODES_CHANGED) && DoRemoveDeviceFromList() && mMainGuiManager.DiscoveryManager.IsHidDeviceListingEnabled(developerMode)))
        {
          // A node change triggers a HID refresh only when removal is allowed and HID listing is
          // enabled for the current developerMode.
          mMainGuiManager.DiscoveryManager.RefreshHID(true);
        }
      }
      catch(Exception e)
      {
        Utils.Debug.print( this, 3, e );
      }
    }
    #endregion

    /// <summary>
    /// The interval is raised to at least 5000 ms on the first tick, so later ticks poll no faster
    /// than every five seconds.
    /// </summary>
    private void timerUpdateSignalStrength_Tick(object sender, System.EventArgs e)
    {
      if (this.timerUpdateSignalStrength.Interval < 5000)
        this.timerUpdateSignalStrength.Interval = 5000;

      if(this.signalStrengthParameter != null)
      {
        // Minimum and Maximum are set before Value because the progress bar rejects a Value
        // outside its current range.
        this.toolStripProgressBarProgress.Minimum = this.signalStrengthParameter.Min;
        this.toolStripProgressBarProgress.Maximum = this.signalStrengthParameter.Max;
        this.toolStripProgressBarProgress.Value = this.signalStrengthParameter.Value;
        // A value of exactly 0 hides the signal strength label, and any other value shows it.
        if(this.signalStrengthParameter.Value == 0)
          this.ShowSignalStrengthLabel(false);
        else
          this.ShowSignalStrengthLabel(true);
      }
    }

    // ====================================================================================================
    #region Serialization
    private MainFormState FormState
    {
      // Builds a fresh snapshot of the window's layout each time it is read. Nothing is cached
      // between reads.
      get
      {
        MainFormState curFormState = new MainFormState();
        curFormState.HelpPaneVisible = menuButtonItemHelp.Checked;
        curFormState.TaskPaneVisible = containerBarBasicView.Visible; // in development environment, this value may be over-ridden
        // When the hidden view item is checked, the recorded task pane visibility comes from
        // tasksCurrentlyOpen rather than from the visible container bar.
        if( menuButtonItemViewSecret.Checked )
          curFormState.TaskPaneVisible = tasksCurrentlyOpen;
        curFormState.TaskToolbarVisible = toolBarTasks.Visible;
        curFormState.GenericToolbarVisible = menuButtonItemViewGeneralToolBar.Checked;
        curFormState.SetupsToolbarVisible = menuButtonItemViewSetupsToolBar.Checked;
        curFormState.WindowState = WindowState;
        // The start position is always stored as Manual, so that on restore the window uses the
        // saved location instead of a system-chosen one.
        curFormState.StartPosition = FormStartPosition.Manual;

        // Location and size come from the formLocation and formSize fields, not from the live
        // Location and Size properties.
        curFormState.FormLocation = new Point( formLocationX, formLocationY );
        curFormState.FormSize = new Size( formSizeX, formSizeY );

        return curFormState;
      }
      // Applies a stored snapshot. Minimized windows are restored as Normal, and a window that
      // overlaps no screen is moved onto the primary screen.
      set
      {
        menuButtonItemHelp.Checked = value.HelpPaneVisible;
        RightHandPanelHelpVisible = value.HelpPaneVisible;
        menuButtonItemTasks.Checked = value.TaskPaneVisible;
        containerBarBasicView.Visible = value.TaskPaneVisible;
        toolBarTasks.Visible = value.TaskToolbarVisible;
        menuButtonItemViewGeneralToolBar.Checked = value.GenericToolbarVisible;
        menuButtonItemViewSetupsToolBar.Checked = value.SetupsToolbarVisible;

        // StartPosition is set before Location and Size so the saved coordinates are honoured.
        this.StartPosition = value.StartPosition;
        this.Location = value.FormLocation;
        this.Size = value.FormSize;

        if( value.WindowState != FormWindowState.Minimized )
          this.WindowState = value.WindowState;
        else
          this.WindowState = FormWindowState.Normal;

        // The window counts as on a screen when its rectangle overlaps that screen's working area
        // by at least one pixel. For example, with one 1920-pixel-wide screen and a stored Left of
        // 3000, Left < Right fails, no screen matches, and the window moves to the primary working
        // area's top-left corner with its size kept.
        bool found_screen = false;
        foreach( Screen scr in Screen.AllScreens )
        {
          if( Right > scr.WorkingArea.Left )
            if( Left < scr.WorkingArea.Right )
              if( Bottom > scr.WorkingArea.Top )
                if( Top < scr.WorkingArea.Bottom )
                  found_screen = true;
        }
        if( !found_screen )
          Location = Screen.PrimaryScreen.WorkingArea.Location;

      }
    }

    /// <summary>
    /// Reading this property refreshes CurrentAdvancedTreeState from the live tree and current pane
    /// and then returns that object. Writing it replaces the object.
    /// </summary>
    private AdvancedTreeState TreeState
    {
      get
      {
        try
        {
          if( panes != null && treeViewAdvanced != null )
          {
            // Only top-level nodes whose text is a key in panes are recorded. The entry is keyed
            // by the pane's Name, not by the node text, and holds its expanded flag.
            CurrentAdvancedTreeState.ExpandedNode.Clear();
            foreach( TreeNode node in treeViewAdvanced.Nodes )
            {
              if( panes.ContainsKey( node.Text ))
                CurrentAdvancedTreeState.ExpandedNode.Add( ((Panes.PaneBase)panes[ node.Text ]).Name, node.IsExpanded );
            }
          }
          if( currentPane != null )
          {
            string name = currentPane.Name;
            // A trailing dot and two digits are stripped from the pane name. For example,
            // "ReadSetups.01" is stored as "ReadSetups".
            System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match( name, @"(.+)\.\d\d" );
            if( m.Groups.Count > 1 )
              name = m.Groups[1].Value;
            CurrentAdvancedTreeState.CurrentPane = name;
          }
        }
        catch(Exception e)
        {
          // A failure is logged at level 3, and whatever was collected so far is still returned.
          Utils.Debug.print( this, 3, e );
        }
        return CurrentAdvancedTreeState;
      }
      set
      {
        CurrentAdvancedTreeState = value;
      }
    }
    // ==============================================================================
    // End Properties
    // ==============================================================================

    // ==============================================================================
    // Subs
    // ==============================================================================
    private void SaveAdvancedTreeViewState()
    {
      // Reading the getter refreshes the snapshot from the tree, and assigning it back stores that
      // same object again.
      TreeState = TreeState;         // simply set to "touch" property
    }
    /// <summary>
    /// Each pane saves its own form state, followed by each of its dialogs. This expects panes to
    /// be non-null.
    /// </summary>
    private void SavePaneFormStates()
    {
      foreach( Panes.PaneBase o in panes.Values )
      {
        o.SaveFormState();

        if( o.Dialogs != null )
        {
          foreach( Panes.PaneDialogBase d in o.Dialogs.Values )
          {
            d.SaveFormState();
          }
        }
      }
    }
    /// <summary>
    /// Writes the window snapshot to formStateFilePath and, only when the emulator license is
    /// present, appends the tree snapshot to the same stream. LoadStoredFormState relies on this
    /// order.
    /// </summary>
    private void SaveFormState()
    {
      BinaryFormatter formatter = new BinaryFormatter();
      Stream stream = null;
      try
      {
        if( !Directory.Exists( mMainGuiManager.VersionSpecificAppSettingsFolder ))
        {
          Directory.CreateDirectory( mMainGuiManager.VersionSpecificAppSettingsFolder );
        }
        // FileMode.Create truncates any earlier file, so a file written without a license holds
        // only the window snapshot.
        stream = new FileStream( formStateFilePath, FileMode.Create );
        formatter.Serialize( stream, FormState );
        SecurityKey securityKey = new SecurityKey();
        securityKey.LoadFromRegistry();
        if( securityKey.EmulatorLicensed )
        {
            formatter.Serialize( stream, TreeState );
        }
      }
      catch( SerializationException e )
      {
        // Serialization and other failures are both logged at level 2 and go no further. The
        // finally block closes the stream in every case.
        Utils.Debug.print( this, 2, e );
      }
      catch( Exception e )
      {
        Utils.Debug.print( this, 2, e );
      }
      finally
      {
        if( stream != null )
          stream.Close();
      }
    }

    /// <summary>
    /// Reads the window snapshot, then reads the tree snapshot only if bytes remain after it.
    /// Either one falls back to defaults when it is absent or cannot be read.
    /// </summary>
    private void LoadStoredFormState()
    {
      BinaryFormatter formatter = new BinaryFormatter();
      Stream stream = null;
      MainFormState mainFormState = null;
      AdvancedTreeState advancedTreeState = null;

      try
      {
        if( File.Exists( formStateFilePath ))
        {
          stream = new FileStream( formStateFilePath, FileMode.Open );
          try
          {
            // A snapshot that cannot be read is treated like a missing one rather than stopping
            // the load.
            mainFormState = (MainFormState)formatter.Deserialize( stream );
          }
          catch( Exception )
          {
            mainFormState = null;
          }
          // Bytes left after the first object mean a licensed save also stored the tree state.
          if( stream.Position < stream.Length )
          {
            try
            {
              advancedTreeState = (AdvancedTreeState)formatter.Deserialize( stream );
            }
            catch( Exception )
            {
              advancedTreeState = null;
            }
          }
        }
      }
      catch( Exception e )
      {
        Utils.Debug.print( this, 2, e );
      }
      finally
      {
        if( stream != null )
          stream.Close();
      }

      // Both snapshots are applied after the stream is closed and outside the try, so exceptions
      // raised by the property setters are not caught here.
      if( mainFormState != null )
      {
        FormState = mainFormState;
      }
      else
      {
        // In this situation the Emulator has not been run with this combination of version &
        // install types before. Hence, we can default these settings.
        FormState = new MainFormState();
      }

      if( advancedTreeState != null )
      {
        TreeState = advancedTreeState;
      }
      else
      {
        // In this situation the Emulator has not been run with this combination of version &
        // install types before. Hence, we can default these settings.
        TreeState = new AdvancedTreeState();
      }
    }
    /// <summary>
    /// Overwrites the language file in the version-specific folder with a single line holding
    /// CurLanguage. The folder is created first if needed.
    /// </summary>
    private void SaveLanguageSetting()
    {
      StreamWriter writer = null;
      try
      {
        if( !Directory.Exists( mMainGuiManager.VersionSpecificAppSettingsFolder ))
        {
          Directory.CreateDirectory( mMainGuiManager.VersionSpecificAppSettingsFolder );
        }
        string filePath = Path.Combine( mMainGuiManager.VersionSpecificAppSettingsFolder, languageSettingFileName );
        writer = new StreamWriter( filePath, false );
        writer.WriteLine( CurLanguage );
      }
      catch( Exception e )
      {
        Utils.Debug.print( this, 2, e );
      }
      finally
      {
        if( writer != null )
          writer.Close();
      }
    }

    /// <summary>
    /// Chooses the startup language. In English-only mode it is always "en". Otherwise a legacy
    /// file next to the executable wins; it is validated, moved to the version-specific folder and
    /// deleted. Failing that, the version-specific file is read, and with neither file present it
    /// falls back to English.
    /// </summary>
    private void LoadStoredLanguageSetting()
    {
      StreamReader reader = null;

      try
      {
        if( mOnlyEnglish )
        {
          CurLanguage = "en";
          SetResourceBase( "Strings_en" );
          return;
        }
        else
        {
          // The Emulator will look for a language setting (now only recognized in applicationDirectory).
          // If one is present, it will be deleted from applicationDirectory, then relocated to
          // versionSpecificFolder/Settings.
          // If none is present but relocation already has occurred, the setting will be obtained
          // from versionSpecificFolder/Settings.
          // This scheme ensures that new installations or upgrades will "find" the language setting.
          string filePath = Path.Combine( Path.GetDirectoryName( Application.ExecutablePath ), languageSettingFileName );
          // Reading a legacy file in the executable's folder migrates it: the setting is
          // validated, saved again with SaveLanguageSetting, and the old file is then deleted.
          if( File.Exists( filePath ))
          {
            reader = new StreamReader( filePath );
            try
            {
              CurLanguage = reader.ReadLine();
            }
            catch( Exception )
            {
              CurLanguage = "en";
            }
            finally
            {
              reader.Close();
            }
            if( CurLanguage != null )
            {
              // but make sure we understand it!
              if( (CurLanguage.Equals( "en" )) ||
                  (CurLanguage.Equals( "de" )) ||
                  (CurLanguage.Equals( "fr" )) ||
                  (CurLanguage.Equals( "es" )) ||
                  (CurLanguage.Equals( "pt-BR" )) ||
                  (CurLanguage.Equals( "ja" )) ||
                  (CurLanguage.Equals( "zh-CHS" )) ||
                  (CurLanguage.Equals( "ko" )) )
              { 
                // A code that is supported but marked unavailable on this system falls back to
                // English. If AvailableLanguages is still empty, every stored code falls back this
                // way.
                if(AvailableLanguages.Contains( CurLanguage ) && (bool)AvailableLanguages[ CurLanguage ])
                  SetResourceBase( "Strings_" + CurLanguage );
                else
                {
                  CurLanguage = "en";
                  SetResourceBase( "Strings_en" );
                }
              }
              else
              {
                CurLanguage = "en";
                SetResourceBase( "Strings_en" );
              }
            }
            // Save in new location ...
            SaveLanguageSetting();
            // ... then try to delete.
            try
            {
              // A failed delete is only logged at level 1, so the setting has still been migrated
              // even if the old file stays behind.
              File.Delete( filePath );
            }
            catch( Exception e )
            {
              Utils.Debug.print( this, 1, e );
            }
            return;
          }

          // filePath in VersionSpecificFolder
          filePath = Path.Combine( mMainGuiManager.VersionSpecificAppSettingsFolder, languageSettingFileName );

          // Previous sessions will have stored the setting with version-specificity.
          if( File.Exists( filePath ))
          {
            reader = new StreamReader( filePath );
          }
          else
          {
            CurLanguage = "en";
            SetResourceBase( "Strings_" + CurLanguage );
            return;
          }

          try
          {
            // Only the first line of the file is used.
            CurLanguage = reader.ReadLine();
          }
          catch( Exception )
          {
            // if language setting cannot be determined, default to English
            CurLanguage = "en";
          }
        }
      }
      catch( Exception e )
      {
        Utils.Debug.print( this, 2, e );
        // Any failure opening or reading the file leaves English as the language.
        CurLanguage = "en";
      }
      finally
      {
        if( reader != null )
          reader.Close();
      }
      // The same validation as the legacy path: a null, unknown or unavailable code becomes "en".
      // For example, a stored "fr" whose availability flag is false is switched to "en".
      if( CurLanguage != null )
      {
        // but make sure we understand it!
        if( (CurLanguage.Equals( "en" )) ||
            (CurLanguage.Equals( "de" )) ||
            (CurLanguage.Equals( "fr" )) ||
            (CurLanguage.Equals( "es" )) ||
            (CurLanguage.Equals( "pt-BR" )) ||
            (CurLanguage.Equals( "ja" )) ||
            (CurLanguage.Equals( "zh-CHS" )) ||
            (CurLanguage.Equals( "ko" )) )
        {
          // Only set the available language strings.
          if( AvailableLanguages.Contains( CurLanguage ) && (bool)AvailableLanguages[ CurLanguage ])
            SetResourceBase( "Strings_" + CurLanguage );
          else
          {
            CurLanguage = "en";
            SetResourceBase( "Strings_en" );
          }
        }
        else
        {
          CurLanguage = "en";
          SetResourceBase("Strings_en");
        }
      }
      else
      {
        CurLanguage = "en";
        SetResourceBase( "Strings_en" );
      }
    }
    /// <summary>
    /// Binary-serializes preferencesSettings into the version-specific folder, replacing any
    /// earlier file. Failures are logged at level 2.
    /// </summary>
    private void SavePreferencesSetting()
    {
      BinaryFormatter formatter = new BinaryFormatter();
      Stream stream = null;
      try
      {
        if( !Directory.Exists( mMainGuiManager.VersionSpecificAppSettingsFolder ))
        {
          Directory.CreateDirectory( mMainGuiManager.VersionSpecificAppSettingsFolder );
        }
        string filePath = Path.Combine ( mMainGuiManager.VersionSpecificAppSettingsFolder, preferencesFileName );
        stream = new FileStream( filePath, FileMode.Create );
        formatter.Serialize( stream, preferencesSettings );
      }
      catch( SerializationException e )
      {
        Utils.Debug.print( this, 2, e );
      }
      catch( Exception e )
      {
        Utils.Debug.print( this, 2, e );
      }
      finally
      {
        if( stream != null )
          stream.Close();
      }
    }

    /// <summary>
    /// The current preferencesSettings stay as they are when the folder or file is missing, when
    /// deserialization yields null, or when reading fails.
    /// </summary>
    private void LoadStoredPreferencesSetting()
    {
      BinaryFormatter formatter = new BinaryFormatter();
      Stream stream = null;
      try
      {
        if( Directory.Exists( mMainGuiManager.VersionSpecificAppSettingsFolder ) )
        {
          string filePath = Path.Combine( mMainGuiManager.VersionSpecificAppSettingsFolder, preferencesFileName );
          if(File.Exists(filePath) )
          {
            stream = new FileStream( filePath, FileMode.Open );
            PreferencesSettings settings = ( PreferencesSettings ) formatter.Deserialize( stream );
            if( settings != null )
              preferencesSettings = settings;
          }
        }
      }
      catch( Exception e )
      {
        Utils.Debug.print( this, 2, e );
      }
      finally
      {
        if( stream != null )
          stream.Close();
      }
    }
    #endregion

    private void SetIn1ToolbarButtonVisibility(bool isVisible)
    {
      buttonItemIn1.Visible = isVisible;
    }

    /// <summary>
    /// The In1 button is enabled only when enable is true. If a trigger mode parameter exists, its
    /// value must also be nonzero, and when the test-mode and enable-inputs parameters exist, test
    /// mode must be off or inputs enabled. For example, trigger 1 with test mode on and inputs off
    /// leaves the button disabled.
    /// </summary>
    private void SetIn1ToolbarButtonEnabledState(bool enable)
    {
      if(triggerModeParameter == null)
        buttonItemIn1.Enabled = enable;
      else
      {
        if(testModeActiveParameter == null || enableInputsParameter == null)
          buttonItemIn1.Enabled = enable ? triggerModeParameter.Value != 0 : false;
        else
          buttonItemIn1.Enabled = enable ? (triggerModeParameter.Value != 0 && (!testModeActiveParameter.Value || enableInputsParameter.Value)) : false;
      }
    }

    private void SetTuneToolbarButtonVisibility(bool isVisible)
    {
      // Each button also requires its pane to exist and be Active, so passing true alone does not
      // show it.
      buttonItemTune.Visible = isVisible && Panes.PaneManager.TuningPane != null && Panes.PaneManager.TuningPane.Active;
      buttonItemTestMode.Visible = isVisible && Panes.PaneManager.TestModePane != null && Panes.PaneManager.TestModePane.Active;
    }
    
    /// <summary>
    /// The flag guards against re-entry: if changing Visible leads back into this method, the
    /// nested call returns at once. The finally block clears the flag even when the assignment
    /// throws.
    /// </summary>
    private void SetGeneralToolBarVisibility( bool visible )
    {
      if( GeneralToolBarVisibilitySetFromCode )
        return;
      try
      {
        GeneralToolBarVisibilitySetFromCode = true;
        toolBarGeneral.Visible = visible;
      }
      finally
      {
        GeneralToolBarVisibilitySetFromCode = false;
      }
    }

    /// <summary>
    /// This uses the same re-entry guard as the general toolbar, with its own flag.
    /// </summary>
    private void SetSetupsToolBarVisibility( bool visible )
    {
      if( SetupsToolBarVisibilitySetFromCode )
        return;
      try
      {
        SetupsToolBarVisibilitySetFromCode = true;
        toolBarSetups.Visible = visible;
      }
      finally
      {
        SetupsToolBarVisibilitySetFromCode = false;
      }
    }

    /// <summary>
    /// Assigns the manager, or null for uninitialization, inside a stopwatch scope labelled with
    /// the pane type. An exception is logged at level 1 against the pane and not rethrown, so one
    /// failing pane does not stop the others.
    /// </summary>
    private void SetPaneManagerSafe(Panes.PaneBase pane, UIBase.ManagerBase manager)
    {
      try
      {
        using (Utils.StopWatch sw = new Utils.StopWatch((manager == null ? "Un-initializing " : "Initializing ") + pane.GetType().Name, false))
        {
          pane.Manager = manager;
        }
      }
      catch (Exception e)
      {
        string text = String.Format("*** Error: pane {0} failed:\r\n{1}", (manager == null ? "uninitialization" : "initialization"), e.ToString());
        Utils.Debug.print(pane, 1, text);
      }
    }

    /// <summary>
    /// This is the dialog counterpart of SetPaneManagerSafe, with the same timing scope and the
    /// same logging on failure.
    /// </summary>
    private void SetPaneDialogManagerSafe(Panes.PaneDialogBase dialog, UIBase.ManagerBase manager)
    {
      try
      {
        using (Utils.StopWatch sw = new Utils.StopWatch((manager == null ? "Un-initializing " : "Initializing ") + dialog.GetType().Name, false))
        {
          dialog.Manager = manager;
        }
      }
      catch (Exception e)
      {
        string text = String.Format("*** Error: pane dialog {0} failed:\r\n{1}", (manager == null ? "uninitialization" : "initialization"), e.ToString());
        Utils.Debug.print(dialog, 1, text);
      }
    }

    /// <summary>
    /// Hands the manager to all panels and their dialogs. The Quick Setup pane, the table view pane
    /// and the read setups pane are initialized after the other panels.
    /// </summary>
    private void InitDynamicPanels()
    {
      bool initQuickSetupPaneManually = false; // special case for the Quick Setup Pane. See comments below.

      foreach(Panes.PaneBase pane in panes.Values)
      {
        // The connection is checked before and after each pane. A disconnect part way through
        // returns early, which leaves panesInitialised unset and skips the deferred panes.
        if (mManager == null || !mManager.Connected)
        {
          return;
        }

        if (pane == Panes.PaneManager.QuickSetupPane)
        {
          // bug fix: quick setup pane must be 'Activated' after the layout mode is determined, so it is
          // recreated with the proper layout. 
          initQuickSetupPaneManually = true;
        }
        // table view pane requires device to have completed transitioning to trig-manual or trig-auto
        // The readsetups pane requires a setup update to complete, so defer creating it
        else if( pane != Panes.PaneManager.TableViewPane && pane != Panes.PaneManager.ReadSetupsPane )
        {
          // Panes handled in this loop get the manager first, followed by each of their dialogs.
          SetPaneManagerSafe( pane, mManager );

          if ( pane.Dialogs != null )
          {
            foreach ( Panes.PaneDialogBase d in pane.Dialogs.Values )
            {
              SetPaneDialogManagerSafe( d, mManager );
            }
          }
        }
        if (mManager == null || !mManager.Connected)
        {
         return;
        }
      }
      // The Quick Setup pane is handled here only if it appeared among the panes during the loop.
      if( initQuickSetupPaneManually )
        SetPaneManagerSafe( Panes.PaneManager.QuickSetupPane, mManager );
      UpdateTableViewPaneData(); // see above comment
      Panes.ReadSetupsPane readSetupsPane = Panes.PaneManager.ReadSetupsPane;
      if( readSetupsPane != null )
        SetPaneManagerSafe( readSetupsPane, mManager );
      
      InitDynamicPanelsInStatusBar();
      // This is reached only when every pane was processed while the connection stayed up.
      panesInitialised = true;
    }
  }
  #endregion
}
