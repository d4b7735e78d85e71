/*
 * Manages the panes and dialogs hosted in the main form. AddDynamicPanels registers each pane
 * through AddPane into panes, panesOrdered and panelMain, and subscribes form handlers to the
 * events of the panes that are present. InitTreeViews and AddSubPaneIcons then build the task
 * tree, toolbar and Tasks menu, adding one icon to each of four image lists at a time so that
 * index Count - 1 refers to the same pane or dialog in every list. RemoveAllDynamicPanes undoes
 * this and rebuilds a start screen that holds only the connection pane. Separately, extra
 * developer menu items are read from devmenu.xml and send device commands when clicked.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using TD.SandBar;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.Utils;
using Debug = Cognex.GalnoRia.DataMan.Utils.Debug;
using System.Xml;
using Cognex.GalnoRia.DataMan.UI.Resources;
using System.Collections.Generic;

namespace Cognex.GalnoRia.DataMan.UI
{
	public partial class FormMain : Form, IFileDragDestination
	{
		/// <summary>
		/// Rebuilds the manager's TableViewCollection from the nodes of every other pane, skipping
		/// the table view pane and the read setups pane, then passes the manager to the table view
		/// pane. Panes that return null add nothing. If no TableViewPane exists, nothing is
		/// touched.
		/// </summary>
		private void UpdateTableViewPaneData()
		{
			TableViewPane tableViewPane = PaneManager.TableViewPane;
			if (tableViewPane != null)
			{
				// Cleared first so that nodes from an earlier call are not appended a second time.
				mManager.TableViewCollection.Clear();

				foreach (PaneBase pane in panes.Values)
				{
					if (!(pane is TableViewPane) && !(pane is ReadSetupsPane))
					{
						List<TableViewNode> tableViewNodes = pane.GetTableViewNodes();
						if (tableViewNodes != null)
						{
							mManager.TableViewCollection.AddRange(tableViewNodes);
						}
					}
				}

				SetPaneManagerSafe(tableViewPane, mManager);
			}
		}

		/// <summary>
		/// Resets every registered pane, its read result history and each of its dialogs, and
		/// detaches their manager. The panes stay in panes and panelMain; only
		/// RemoveAllDynamicPanes removes them.
		/// </summary>
		private void UnInitDynamicPanels()
		{
			foreach (PaneBase pane in panes.Values)
			{
				pane.Reset();
				pane.ResetReadResultHistory();
				
				SetPaneManagerSafe(pane, null);

				// Dialogs hold their own manager reference, so leaving them out would keep them
				// tied to the old device connection.
				if (pane.Dialogs != null) // reset also, the dialogs need to reset their device connection too
				{
					foreach (PaneDialogBase dialog in pane.Dialogs.Values)
					{
						dialog.Reset();

						SetPaneDialogManagerSafe(dialog, null);
					}
				}
			}

			// Pairs with the subscription at the end of AddDynamicPanels. A newly created delegate
			// removes the old one because delegate equality compares the target and the method.
			PaneManager.PaneChanged -= new PaneChangedHandler(pane_PaneChanged);
		}

		/// <summary>
		/// Appends custom items to the Cognex menu from an XML file of the form
		/// custommenu/menuitem(name, command*). customDevMenuInitialized is set only at the very
		/// end, so a missing file or an XML error leaves it unset and a later call tries again.
		/// </summary>
		private void addCustomDevMenuItems()
		{
            if (customDevMenuInitialized)
            {
                return;
            }

			Debug.print(this, 1, "Will create custom developer menu items from external XML file");
			// Adds two parent steps to the data folder path. For example, "A\\B\\C" becomes
			// "A\\B\\C\\..\\..", which resolves to "A" under ApplicationData.
			string appName = mApplicationDataFolder + "\\..\\..";
			string fileName = System.IO.Path.Combine((Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + appName), "devmenu.xml");
			Debug.print(this, 1, @"Looking for file " + fileName);
			if (!File.Exists(fileName))
			{
				Debug.print(this, 1, fileName + " not found, won't create menu items, returning.");
				return;
			}
			
			//	try to read file
			FileStream fs = null;
			StreamReader sr = null;
            string fileContent = string.Empty;
			try
			{
				Debug.print(this, 3, "Reading contents of file " + fileName);
				// If the file disappears after the Exists check, this throws and fileContent stays
				// empty. LoadXml then fails and the error item is shown.
				fs = File.Open(fileName, FileMode.Open);
				sr = new StreamReader(fs);
				fileContent = sr.ReadToEnd();
			}
			catch (Exception fe)
			{
				Debug.print(this, 3, "Problem while reading data from file " + fileName);
				Debug.print(this, 3, fe.Message);
			}
			finally
			{	//	or we could use C# using { } here
				// Closing the StreamReader also closes the stream beneath it, so the second Close
				// on fs has no further effect.
				if (sr != null)
				{
					sr.Close();
					sr = null;
				}
				if (fs != null)
				{
					fs.Close();
					fs = null;
				}
			}			

			XmlDocument doc = new XmlDocument();
			// With no resolver, the document does not fetch external DTDs or entities referenced
			// by the file.
			doc.XmlResolver = null;
			bool itemCreationError = false;
            try
            {
                Debug.print(this, 3, "Feeding read contents of " + fileName + " into XML document");
                doc.LoadXml(fileContent);
            }
			catch (Exception de)
            {
				Debug.print(this, 3, "Problem while initializing XML document from file " + fileName);
				Debug.print(this, 3, de.Message);
				itemCreationError = true;
            }
			XmlNodeList menuItemNodeList = null;
			if (!itemCreationError)
			{
				// Only menuitem elements directly under a custommenu root count. A file with none
				// is treated the same as XML that can't be parsed.
				menuItemNodeList = doc.SelectNodes("/custommenu/menuitem");
				if (menuItemNodeList == null || menuItemNodeList.Count == 0)
				{
					itemCreationError = true;
				}
			}
			if (itemCreationError)
			{
				Debug.print(this, 3, "Error in XML file!!!");
                menuBarItemCognex.Items.Add("!!! ERROR in XML !!!");
				int errIndex;
				// Count is read after Add, so Count - 1 is the index of the item just appended.
				// BeginGroup places a separator above it.
				errIndex = menuBarItemCognex.Items.Count;
				menuBarItemCognex.Items[errIndex - 1].BeginGroup = true;
				return;
			}

            // A showdialog="true" attribute on the root routes every command through the transmit
            // dialog. The comparison is case-sensitive, so "True" has no effect. The flag is only
            // ever set here, never cleared.
            XmlNode showDialogNode = doc.SelectSingleNode("custommenu");
            if (showDialogNode != null)
            {
                XmlAttributeCollection atributes = showDialogNode.Attributes;
                foreach (XmlAttribute attribute in atributes)
                {
                    if (attribute.Name == "showdialog" && attribute.Value == "true")
                    {
                        showTransmitCmdDialog = true;
                    }
                }
            }

            // Only the first created item gets BeginGroup, which draws one separator above the
            // whole custom block.
            bool firstItem = true;
			foreach (XmlNode currentMenuItemNode in menuItemNodeList)
			{
				XmlNode menuItemNameNode;
				XmlNodeList menuItemCommandNodes;
				menuItemNameNode = currentMenuItemNode.SelectSingleNode("name");
				menuItemCommandNodes = currentMenuItemNode.SelectNodes("command");
				// A menuitem without a name element is skipped. One with a name but no command
				// elements still gets a menu item, with an empty command array.
				if (menuItemNameNode == null || menuItemCommandNodes == null)
				{
					continue;
				}
				string menuItemName;
				menuItemName = menuItemNameNode.InnerText;
				Debug.print(this, 1, "Creating new menu item in developer menu. Name: " + menuItemName);
                // The handler later finds the commands by the item's text, so the name shown in
                // the menu is also the lookup key.
                this.menuBarItemCognex.Items.Add(menuItemName);
				int itemIndex = menuBarItemCognex.Items.Count;
				menuBarItemCognex.Items[itemIndex - 1].Activate += new EventHandler(customDeveloperMenuItems_Activate);

				if (firstItem)
				{
					menuBarItemCognex.Items[itemIndex - 1].BeginGroup = true;
				}
				firstItem = false;

				Debug.print(this, 1, "Creating command array for menu item: " + menuItemName);
				// At most 10 commands are kept per item. For example, 12 command elements produce
				// an array of 10, and the last two are dropped.
				int maxCmdCount = 10;
				int cmdCount = menuItemCommandNodes.Count;
				if (cmdCount > maxCmdCount)
				{
					cmdCount = maxCmdCount;
				}
				FormMain.CmdWithShowDialogFlag[] commandArray = new FormMain.CmdWithShowDialogFlag[cmdCount];
				for (int i = 0; i < cmdCount; i++)
				{
					commandArray[i].cmd = menuItemCommandNodes.Item(i).InnerText;
                    // Each command can ask for the dialog itself through its own showdialog="true"
                    // attribute, with the same case-sensitive test as the root.
                    commandArray[i].showDialog = false;
                    XmlAttributeCollection atributes = menuItemCommandNodes.Item(i).Attributes;
                    foreach (XmlAttribute attribute in atributes)
                    {
                        if (attribute.Name == "showdialog" && attribute.Value == "true")
                        {
                            commandArray[i].showDialog = true;
                        }
                    }
				}
				
				Debug.print(this, 1, "Put name/command array pairs into hash table, menu item name is: " + menuItemName);
				// For a duplicate name the first definition is kept. The later duplicate still
				// gets a menu item, but clicking it runs the first item's commands.
				if (!customDevMenuItems.ContainsKey(menuItemName))
				{
					customDevMenuItems.Add(menuItemName, commandArray);
				}
			}
			customDevMenuInitialized = true;
        }

		/// <summary>
		/// Looks up the clicked item's command array by its text and sends each non-empty command
		/// in order. A command goes through the transmit dialog if the root flag or its own flag is
		/// set; otherwise mManager sends it directly. Any exception stops the remaining commands
		/// and is only logged.
		/// </summary>
		private void customDeveloperMenuItems_Activate(object sender, EventArgs e)
		{
            try
            {
                MenuButtonItem item = sender as MenuButtonItem;
                string itemText = item.Text;

                CmdWithShowDialogFlag[] cmdAndFlag = customDevMenuItems[itemText] as CmdWithShowDialogFlag[];

                foreach (CmdWithShowDialogFlag itemCmdWithShowDialogFlag in cmdAndFlag)
                {
                    if (itemCmdWithShowDialogFlag.cmd != string.Empty)
                    {
                        if ((showTransmitCmdDialog) || (itemCmdWithShowDialogFlag.showDialog))
                        {
                            if (transmitCommandDialog == null)
                            {
                                // Created on first use and kept in the field, so later commands
                                // reuse the same window and its history.
                                transmitCommandDialog = new TransmitCommandDialog(this, mManager); 
                            }
                            transmitCommandDialog.SendHttpCommand(itemCmdWithShowDialogFlag.cmd);
                            // A window that is already visible only gets focus; otherwise it is
                            // shown owned by this form.
                            if (transmitCommandDialog.Visible)
                            {
                                transmitCommandDialog.Focus();
                            }
                            else
                            {
                                transmitCommandDialog.Show(this);
                            }
                        }
                        else
                        {
                            mManager.TransmitCommand(itemCmdWithShowDialogFlag.cmd);
                        }
                    }
                }
            }
            catch (Exception ce)
            {
                Debug.print(this, 1, "Problem while sending commands from external XML file");
                Debug.print(this, 1, ce.Message);
            }
		}

		/// <summary>
		/// Runs only while dynamicPanesAdded is false, and RemoveAllDynamicPanes resets that flag.
		/// Panes are added hidden, in array order; that order is what InitTreeViews later walks.
		/// Event wiring is done only for panes found in panes by their localized title, because
		/// AddPane keys them by TitleText.
		/// </summary>
		private void AddDynamicPanels(PaneBase[] dynamicPanes)
		{
			if (!dynamicPanesAdded)
			{
                panesOrdered.Clear();
				panesOrdered.Capacity = dynamicPanes.Length;
				// Pending window messages are processed once before and once after the batch of
				// controls is added.
				Application.DoEvents();
				for (int i = 0; i < dynamicPanes.Length; ++i)
				{
					PaneBase pane = dynamicPanes[i];
					AddPane(pane, false);
					panesOrdered.Add(pane);
				}
				Application.DoEvents();

				dynamicPanesAdded = true;


				// Snapshot handlers are wired only when a results pane exists. They are attached
				// to every pane and dialog in PaneManager.CurrentPanes that implements
				// ISnapshotViewer.
				if (panes.ContainsKey(UIResources.GetString("ResultsPaneName")))
				{
					PaneManager.ResultsPane.ZoomFacChanged += new EventHandler(resultsPane_ZoomFacChanged);
					foreach (PaneBase pane in PaneManager.CurrentPanes)
					{
						if (pane as ISnapshotViewer != null)
						{
							(pane as ISnapshotViewer).ImageDisplayed += new EventHandler(ImageDisplayedHandler);
						}
						if (pane.Dialogs != null)
						{
							foreach (PaneDialogBase dialog in pane.Dialogs.Values)
							{
								if (dialog as ISnapshotViewer != null)
								{
									(dialog as ISnapshotViewer).ImageDisplayed += new EventHandler(ImageDisplayedHandler);
								}
							}
						}
					}
					// These history subscriptions are removed under the same results-pane check in
					// RemoveAllDynamicPanes.
					ReadResultHistory.ImageHistoryChanged +=new SetupToolBusinessLayer.CodeHandler(readResultHistory_ImageHistoryChanged);
					ReadResultHistory.ImageHistoryCleared += new EventHandler(readResultHistory_ImageHistoryCleared);
				}
				if (panes.ContainsKey(UIResources.GetString("QuickSetupPaneName")))
				{
					PaneManager.QuickSetupPane.ZoomFacChanged += new EventHandler(quickSetupPane_ZoomFacChanged);
					PaneManager.QuickSetupPane.PaneChanged += new PaneChangedHandler(pane_PaneChanged);
					PaneManager.QuickSetupPane.DialogChanged += new DialogChangedHandler(pane_DialogChanged);
				}
				if (panes.ContainsKey(UIResources.GetString("DataFormattingPaneName")))
				{
					PaneManager.DataFormattingPane.DialogChanged += new DialogChangedHandler(pane_DialogChanged);
					PaneManager.DataFormattingPane.PaneChanged += new PaneChangedHandler(pane_PaneChanged);
				}
				if (panes.ContainsKey(UIResources.GetString("Scripting")))
				{
					PaneManager.ScriptingPane.PaneChanged += new PaneChangedHandler(pane_PaneChanged);
				}
				if (panes.ContainsKey(UIResources.GetString("TuningPaneName")))
				{
					PaneManager.TuningPane.TuningActive_ValueChanged += new BooleanHandler(TuningPane_TuningActive_ValueChanged);
				}

				if (panes.ContainsKey(UIResources.GetString("ImageRecordPlaybackPaneName")))
				{
					PaneManager.ImageRecordPlaybackPane.PaneChanged += new PaneChangedHandler(pane_PaneChanged);
				}
				
				// This PaneManager-level subscription is not conditional, and it is removed in
				// UnInitDynamicPanels, not in RemoveAllDynamicPanes.
				PaneManager.PaneChanged += new PaneChangedHandler(pane_PaneChanged);
			}
		}

		/// <summary>
		/// Appends exactly one icon to each of the four lists, so the lists stay the same length
		/// and the new icon sits at Count - 1 in each. In the gray list only the connection pane
		/// stays colored, in the process monitor list only the process monitor pane does, and in
		/// the live list colored means SupportsLiveDisplay. This must run before AddTreeViewItem,
		/// which reads Count - 1.
		/// </summary>
		private void AddTreeViewIcon(PaneBase pane)
		{
			ImageListUtils.AddIconImageToImageList(imageListTreeViewIcons, pane.MenuItemIcon);
			if ((pane.TitleText).Equals(UIResources.GetString("ConnectionPaneName")))
			{
				ImageListUtils.AddIconImageToImageList(imageListTreeViewIconsGr, pane.MenuItemIcon);
			}
			else
			{
				ImageListUtils.AddIconImageToImageList(imageListTreeViewIconsGr, pane.MenuItemIconGr);
			}
			if ((pane.TitleText).Equals(UIResources.GetString("ProcessMonitorPaneName")))
			{
				ImageListUtils.AddIconImageToImageList(imageListTreeViewIconsGrForProcessMonitor, pane.MenuItemIcon);
			}
			else
			{
				ImageListUtils.AddIconImageToImageList(imageListTreeViewIconsGrForProcessMonitor, pane.MenuItemIconGr);
			}
			if (pane.SupportsLiveDisplay)
			{
				ImageListUtils.AddIconImageToImageList(imageListTreeViewIconsGrForLiveMode, pane.MenuItemIcon);
			}
			else
			{
				ImageListUtils.AddIconImageToImageList(imageListTreeViewIconsGrForLiveMode, pane.MenuItemIconGr);
			}
		}

		/// <summary>
		/// Adds a top-level tree node whose text is TitleText and whose Name is the control's Text,
		/// plus child nodes for dialogs that are Active (or all dialogs when allPanes is true).
		/// DialogNamesOrdered sets the order when present; otherwise dictionary order is used. A
		/// toolbar button and a Tasks menu entry with the same icon and title are added too.
		/// </summary>
		private void AddTreeViewItem(PaneBase pane, bool allPanes)
		{
			int iconListIndex = (imageListTreeViewIcons.Images.Count - 1);
			TreeNode tn = new TreeNode(pane.TitleText, iconListIndex, iconListIndex);
			tn.Name = pane.Text;
			treeViewAdvanced.Nodes.Add(tn);

			if (pane.DialogNamesOrdered != null)
			{
				foreach (var dialogName in pane.DialogNamesOrdered)
				{
					string name = dialogName as string;
					// tn.Text is the TitleText key used by AddPane, so the pane must already be
					// registered there or this lookup fails.
					PaneBase opane = panes[tn.Text];
					if (opane.Dialogs.ContainsKey(name))
					{
						PaneDialogBase dialog = opane.Dialogs[name];
						if (dialog.Active || allPanes)
						{
							// Child nodes start with image index 255; AddSubPaneIcons replaces it
							// for dialogs that have both icons.
							TreeNode dn = new TreeNode(name, 255, 255);
							dn.Name = name;
							tn.Nodes.Add(dn);
						}
					}
				}
			}
			else if (pane.Dialogs != null)
			{
				foreach (PaneDialogBase dialog in pane.Dialogs.Values)
				{
					if (dialog.Active || allPanes)
					{
						TreeNode dn = new TreeNode(dialog.Text, 255, 255);
						dn.Name = dialog.Text;
						tn.Nodes.Add(dn);
					}
				}
			}

			ButtonItem bi = new ButtonItem();
			bi.ImageIndex = (imageListTreeViewIcons.Images.Count - 1);
			bi.ToolTipText = pane.TitleText;
			this.toolBarTasks.Items.Add(bi);
			bi.Activate += new EventHandler(bi_Activate);

			MenuButtonItem mbi = new MenuButtonItem();
			mbi.Text = pane.TitleText;
			this.menuBarItemTasks.Items.Add(mbi);
			mbi.Activate += new EventHandler(mbi_Activate);
		}

		/// <summary>
		/// Only active panes get icons. QuickSetupPane gets icons but no tree node, toolbar button
		/// or menu entry. Because each pane adds its own icon first, the indices still line up.
		/// </summary>
		private void InitTreeViews(bool allPanes)
		{
			foreach (PaneBase panel in panesOrdered)
			{
				if (panel.Active)
				{
					AddTreeViewIcon(panel);
					if (!(panel is QuickSetupPane))
					{
						AddTreeViewItem(panel, allPanes);
					}
				}
			}

			// The count includes inactive panes. With only the start pane, the task tree is
			// disabled.
			splitContainerTasks.Panel1.Enabled = (panesOrdered.Count > 1);
			// Assumes at least one node was added; an empty tree makes Nodes[0] throw.
			treeViewAdvanced.SelectedNode = treeViewAdvanced.Nodes[0];

			// Restoring the expanded state needs the tree nodes to exist, so it runs last.
			RestoreExpandedState();		
		}

		/// <summary>
		/// Gives each child node of an active dialog its own icon. One icon is appended to each of
		/// the four lists and the node points at the new last index. Missing or inactive dialogs
		/// keep their current index. Dialogs lacking either icon, or any exception, fall back to
		/// index 255.
		/// </summary>
		private void AddSubPaneIcons()
		{
			foreach (TreeNode node in treeViewAdvanced.Nodes)
			{
				// Top-level node text is the pane's TitleText, which matches the panes key.
				PaneBase opane = panes[node.Text];
				if (node.Nodes == null || node.Nodes.Count == 0)
				{
					continue;
				}
				foreach (TreeNode subNode in node.Nodes)
				{
					try
					{
                        if (!opane.Dialogs.ContainsKey(subNode.Text))
						{
							continue;
						}
						PaneDialogBase diag = opane.Dialogs[subNode.Text];
						if (!diag.Active)
						{
							continue;
						}
                        if (diag.MenuItemIconGr != null && diag.MenuItemIcon != null) 
                        {
                            if (!diag.Active)
                            {
                                ImageListUtils.AddIconImageToImageList(imageListTreeViewIcons, diag.MenuItemIconGr);
                            }
                            else
                            {
                                ImageListUtils.AddIconImageToImageList(imageListTreeViewIcons, diag.MenuItemIcon);
                            }
                            ImageListUtils.AddIconImageToImageList(imageListTreeViewIconsGr, diag.MenuItemIconGr);
                            if ((opane.TitleText).Equals(UIResources.GetString("ProcessMonitorPaneName")))
                            {
                                ImageListUtils.AddIconImageToImageList(imageListTreeViewIconsGrForProcessMonitor, diag.MenuItemIcon);
                            }
                            else
                            {
                                ImageListUtils.AddIconImageToImageList(imageListTreeViewIconsGrForProcessMonitor, diag.MenuItemIconGr);
                            }
                            // In the live list, dialogs outside the quick setup, results, tuning,
                            // light and camera, and setup panes get the gray icon. So do the ROI,
                            // burst mode and image filtering dialogs in any pane. The remaining
                            // active dialogs stay colored.
                            if ((!(opane.TitleText).Equals(UIResources.GetString("QuickSetupPaneName")) &&
                                !(opane.TitleText).Equals(UIResources.GetString("ResultsPaneName")) &&
                              !(opane.TitleText).Equals(UIResources.GetString("TuningPaneName")) &&
                              !(opane.TitleText).Equals(UIResources.GetString("LightAndCameraSettingsPaneName")) &&
                              !(opane.TitleText).Equals(UIResources.GetString("SetupPaneName"))) ||
                              ((diag.TitleText).Equals(UIResources.GetString("ROIDialogName")) ||
                              (diag.TitleText).Equals(UIResources.GetString("dnBurstModeSettingsDialogName")) ||
                              (diag.TitleText).Equals(UIResources.GetString("ImageFilteringDialogName")) ||
                              (((diag.TitleText).Equals(UIResources.GetString("dnFocusSettingsDialogName")) && !diag.Active)) ||
                              (((diag.TitleText).Equals(UIResources.GetString("CameraControlDialogName")) && !diag.Active))))
                            {
                                ImageListUtils.AddIconImageToImageList(imageListTreeViewIconsGrForLiveMode, diag.MenuItemIconGr);
                            }
                            else
                            {
                                ImageListUtils.AddIconImageToImageList(imageListTreeViewIconsGrForLiveMode, diag.MenuItemIcon);
                            }
                            subNode.ImageIndex = (imageListTreeViewIcons.Images.Count - 1);
                            subNode.SelectedImageIndex = imageListTreeViewIcons.Images.Count - 1;
                        }
                        else
                        {
                            subNode.ImageIndex = 255;
                            subNode.SelectedImageIndex = 255;
                        }
					}
					catch (System.Exception)
					{
                        subNode.ImageIndex = 255;
                        subNode.SelectedImageIndex = 255;
					}
				}
			}
		}

		/// <summary>
		/// Clears both init flags so AddDynamicPanels and the pane setup can run again. The
		/// subscriptions must be removed before panes.Clear, because each removal is guarded by a
		/// ContainsKey lookup on panes.
		/// </summary>
		private void RemoveAllDynamicPanes()
		{
			// cleanup and reconnect will "wipe" the GUI and create a start screen anew
			panesInitialised = false;
			dynamicPanesAdded = false;

			if (panes.ContainsKey(UIResources.GetString("ResultsPaneName")))
			{
				PaneManager.ResultsPane.ZoomFacChanged -= new EventHandler(resultsPane_ZoomFacChanged);
				foreach (PaneBase pane in PaneManager.CurrentPanes)
				{
					if (pane as ISnapshotViewer != null)
					{
                        (pane as ISnapshotViewer).ImageDisplayed -= new EventHandler(ImageDisplayedHandler);
					}
					if (pane.Dialogs != null)
					{
						foreach (PaneDialogBase dialog in pane.Dialogs.Values)
						{
							if (dialog as ISnapshotViewer != null)
							{
                                (dialog as ISnapshotViewer).ImageDisplayed -= new EventHandler(ImageDisplayedHandler);
							}
						}
					}
				}
				ReadResultHistory.ImageHistoryChanged -= new SetupToolBusinessLayer.CodeHandler(readResultHistory_ImageHistoryChanged);
				ReadResultHistory.ImageHistoryCleared -= new EventHandler(readResultHistory_ImageHistoryCleared);
			}
			if (panes.ContainsKey(UIResources.GetString("QuickSetupPaneName")))
			{
				PaneManager.QuickSetupPane.ZoomFacChanged -= new EventHandler(quickSetupPane_ZoomFacChanged);
				PaneManager.QuickSetupPane.PaneChanged -= new PaneChangedHandler(pane_PaneChanged);
				PaneManager.QuickSetupPane.DialogChanged -= new DialogChangedHandler(pane_DialogChanged);
			}
			if (panes.ContainsKey(UIResources.GetString("DataFormattingPaneName")))
			{
				PaneManager.DataFormattingPane.DialogChanged -= new DialogChangedHandler(pane_DialogChanged);
				PaneManager.DataFormattingPane.PaneChanged -= new PaneChangedHandler(pane_PaneChanged);
			}
			if (panes.ContainsKey(UIResources.GetString("TuningPaneName")))
			{
				PaneManager.TuningPane.TuningActive_ValueChanged -= new BooleanHandler(TuningPane_TuningActive_ValueChanged);
			}
			if (panes.ContainsKey(UIResources.GetString("Scripting")))
			{
				PaneManager.ScriptingPane.PaneChanged -= new PaneChangedHandler(pane_PaneChanged);
			}
			if (panes.ContainsKey(UIResources.GetString("ImageRecordPlaybackPaneName")))
			{
				PaneManager.ImageRecordPlaybackPane.PaneChanged -= new PaneChangedHandler(pane_PaneChanged);
			}
			// Removes the progress subscription that AddPane made, one for each registered pane.
			foreach (PaneBase pane in panes.Values)
			{
				pane.ProgressChanged -= new ProgressReportHandler(pane_ProgressChanged);
			};
			panes.Clear();
			toolBarTasks.Items.Clear();
			menuBarItemTasks.Items.Clear();
			panesOrdered.Clear();

			splitContainerTasks.Panel1.Enabled = false;

			treeViewAdvanced.Nodes.Clear();
			// All four image lists are cleared together, so their indices restart from zero in
			// step.
			imageListTreeViewIcons.Images.Clear();
				imageListTreeViewIconsGr.Images.Clear();
			imageListTreeViewIconsGrForProcessMonitor.Images.Clear();
            imageListTreeViewIconsGrForLiveMode.Images.Clear();
			// The connection pane is added as the visible start pane. Its icon goes in before its
			// tree item so that Count - 1 points at it, and only its active dialogs are listed.
			AddPane(PaneManager.ConnectionPane, true);
			AddTreeViewIcon(PaneManager.ConnectionPane);
			AddTreeViewItem(PaneManager.ConnectionPane, false);
			treeViewAdvanced.SelectedNode = treeViewAdvanced.Nodes[0];
			treeViewAdvanced.Focus();
		}

		/// <summary>
		/// Sets Enabled on every registered pane and each of its dialogs. When panes is null,
		/// nothing happens.
		/// </summary>
		private void EnableAllDynamicPanes(bool enable)
		{
			if (panes != null)
			{
				foreach (PaneBase pane in panes.Values)
				{
					pane.Enabled = enable;

					if (pane.Dialogs != null)	//also take care of the dialogs
					{
						foreach (PaneDialogBase dialog in pane.Dialogs.Values)
						{
							dialog.Enabled = enable;
						}
					}
				}
			}
		}

		/// <summary>
		/// Registers the pane under TitleText, docks its dialogs, shows it only if it is the start
		/// pane, subscribes its progress events, and places the pane and its hidden dialogs in
		/// panelMain.
		/// </summary>
		private void AddPane(PaneBase pane, bool isStartPane)
		{
			panes.Add(pane.TitleText, pane);

			if (pane.Dialogs != null)
			{
				foreach (PaneDialogBase dlg in pane.Dialogs.Values)
				{
					if (dlg != null)
					{
						try
						{
							// A dialog whose RecommendedDockStyle throws NotImplementedException
							// keeps its current Dock value.
							dlg.Dock = dlg.RecommendedDockStyle;
						}
						catch (System.NotImplementedException)
						{
						}
					}
				}
			}

			if (isStartPane)
			{
				pane.Visible = true;
			}
			else
			{
				pane.Visible = false;
			}

			pane.Dock = pane.RecommendedDockStyle;
			
			// Each call adds another subscription; RemoveAllDynamicPanes removes one per
			// registered pane.
			pane.ProgressChanged += new ProgressReportHandler(pane_ProgressChanged);

			// RemoveAllDynamicPanes does not clear panelMain, so a pane added again is already a
			// child and is skipped here.
			if (!panelMain.Controls.Contains(pane))
			{
			    panelMain.Controls.Add(pane);
			}

			if (pane.Dialogs != null)
			{
				foreach (PaneDialogBase dlg in pane.Dialogs.Values)
				{
					dlg.Visible = false;
					if (!panelMain.Controls.Contains(dlg))
					{						
						panelMain.Controls.Add(dlg);
					}
				}
			}
		}

		/// <summary>
		/// Sets the status bar Minimum, then Maximum, then Value. A Value outside that range makes
		/// the setter throw. When the progress dialog is visible it takes the numbers and the
		/// status text is left alone. Otherwise the message is copied only if e.UpdateMessage is
		/// set or the caller forces it.
		/// </summary>
		private void ShowProgressOnGui(TaskProgressArgs e, bool forceMessageUpdate)
		{
			toolStripProgressBarProgress.Minimum = e.Minimum;
			toolStripProgressBarProgress.Maximum = e.Maximum;
			toolStripProgressBarProgress.Value = e.Value;

			if (progressDialog.Visible)
			{
				progressDialog.SetProgressState(e.Minimum, e.Maximum, e.Value);
			}
			else if (e.UpdateMessage || forceMessageUpdate)
			{
				toolStripStatusLabelStatus.Text = e.Message;
			}
		}

		/// <summary>
		/// Any exception from updating the controls, such as an out-of-range Value, is swallowed so
		/// that it does not reach the manager raising the event.
		/// </summary>
		private void mManager_GeneralProgressChanged(object sender, TaskProgressArgs e)
		{
			try
			{
                ShowProgressOnGui(e, false);
			}
			catch { }
		}
	}
}
