/*
 * Edits a GS1 validation pattern as a string of tokens such as <AI(01)>, shown to the user under
 * localized names but stored in the reader parameter in canonical form. Init finds the
 * TextParameter under the symbology's data validation path, fills the list box from two inverse
 * lookup tables, and attaches handlers so parameter changes re-render the text box. The text box
 * is read-only, so changes go only through Add, Remove, drag and drop, Delete and Backspace, and
 * each one writes the converted text back to the parameter. Init must run before the editing
 * handlers and before SetLanguage re-renders the text, and UnInit detaches what Init attached.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	public class Gs1Settings : UserControl
	{
		/// <summary>
		/// Setup path of the pattern parameter, built by Init from the symbology name.
		/// </summary>
		private string gs1PatternPathId;
		private TextParameter gs1PatternParameter;
		private SetupTree mSetup;
		private ManagerBase mManager;
		private System.ComponentModel.IContainer components;
		private GroupBox groupBoxApplicationIdentifiers;
		private Button buttonAdd;
		private ListBox listBoxApplicationIdentifiers;
		private Button buttonRemove;
		private TextBox textBoxApplicationIdentifiers;
		/// <summary>
		/// Canonical reader tokens offered in the list box, in display order; each is mapped to a
		/// localized name by InitializeHashtables.
		/// </summary>
		private static string[] appIds = { "<AI(01)>", "<AI(02)>", "<AI(10)>", "<AI(17)>",
											  "<AI(21)>", "<AI(37)>", "<AI(*)>", "<AI(.)>" };
		/// <summary>
		/// Maps a localized token back to its canonical token; the inverse of localizedFromAppId,
		/// and both are rebuilt together.
		/// </summary>
		private Hashtable appIdFromLocalized = new Hashtable(appIds.Length);
		private Hashtable localizedFromAppId = new Hashtable(appIds.Length);
		private List<TableViewNode> tableViewNodes = new List<TableViewNode>();

		/// <summary>
		/// Parameters whose Show and State expressions drive the group box's visibility and enabled
		/// state; holds the pattern parameter only when Init finds it.
		/// </summary>
		private ArrayList mContentParameters = new ArrayList();

		public Gs1Settings()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Rebuilds the lookup tables and refills the list box in the current language. The text
		/// box is rebuilt from the parameter, when one is set, in the current language.
		/// </summary>
		public void SetLanguage()
		{
			Text = UIResources.GetString("rbGS1");
			groupBoxApplicationIdentifiers.Text = UIResources.GetString("gbGs1ApplicationIdentifier");
			buttonAdd.Text = UIResources.GetString("btnAdd");
			buttonRemove.Text = UIResources.GetString("btnRemove");

			// The tables must be rebuilt before the list box and text box are filled, because both
			// read the localized names from them.
			InitializeHashtables();
			listBoxApplicationIdentifiers.Items.Clear();
			foreach (string appId in appIds)
			{
				listBoxApplicationIdentifiers.Items.Add(localizedFromAppId[appId]);
			}
			if (gs1PatternParameter != null)
			{
				// The lock is a Monitor on the text box, and it is re-entrant on the same thread,
				// so the nested locks taken by helpers called inside these blocks cannot deadlock.
				lock (textBoxApplicationIdentifiers)
				{
					textBoxApplicationIdentifiers.Text = ConvertAppIdsToLocalized(gs1PatternParameter.ValueString);
				}
			}
		}

		protected void AddTableViewNode(TableViewNode node)
		{
			tableViewNodes.Add(node);
		}

		protected void ClearTableViewNodes()
		{
			tableViewNodes.Clear();
		}

		public List<TableViewNode> GetTableViewNodes()
		{
			// A header-only list means Init found no pattern parameter, so an empty list is
			// returned instead.
			if (tableViewNodes.Count == 1 && tableViewNodes[0] is TableViewHeaderNode)
			{
				// There is no Parameter, clear the TableViewNodes to create the blank UI element in ReaderSettingsTabPage
				tableViewNodes.Clear();
			}
			return tableViewNodes;
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.ReadOnly(true)]
		[System.ComponentModel.Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		public void Cut() 
		{
			// These clipboard commands act only while the control is visible and the text box has
			// focus, so a shared Cut/Copy/Paste command leaves other panes alone.
			if (!Visible) return;
			lock (textBoxApplicationIdentifiers) 
			{
				if (textBoxApplicationIdentifiers.SelectionLength > 0 && textBoxApplicationIdentifiers.Focused) 
				{
					textBoxApplicationIdentifiers.Cut();
				}
			}
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.ReadOnly(true)]
		[System.ComponentModel.Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		public void Copy() 
		{
			if (!Visible) return;
			lock (textBoxApplicationIdentifiers) 
			{
				if (textBoxApplicationIdentifiers.SelectionLength > 0 && textBoxApplicationIdentifiers.Focused) 
				{
					textBoxApplicationIdentifiers.Copy();
				}
			}
		}


		[System.ComponentModel.ReadOnly(true)]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		public void Paste() 
		{
			if (!Visible) return;
			// Paste runs only when the clipboard holds text.
			if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text)) 
			{
				lock (textBoxApplicationIdentifiers) 
				{
					if (textBoxApplicationIdentifiers.Focused) 
					{
						textBoxApplicationIdentifiers.Paste();
					}
				}
			}
		}

		public bool Init(SetupTree setup, string symbology, ManagerBase manager)
		{
			mManager = manager;
			// For example, symbology "X" gives the path "X/Data Validation/GS1 validation
			// pattern".
			gs1PatternPathId = symbology + @"/Data Validation/GS1 validation pattern";
			mSetup = setup;
			InitializeHashtables();
			// Clearing first replaces the designer's list items with localized names, so the list
			// matches the order of appIds.
			listBoxApplicationIdentifiers.Items.Clear();
			foreach (string appId in appIds)
			{
				listBoxApplicationIdentifiers.Items.Add(localizedFromAppId[appId]);
			}

			mContentParameters.Clear();

			ClearTableViewNodes();
			
			AddTableViewNode(new TableViewHeaderNode(this, 2));

			// A direct cast: a null result passes through, but an object of another type throws
			// InvalidCastException.
			gs1PatternParameter = (TextParameter)setup.ContentDataObject(gs1PatternPathId);

			if (gs1PatternParameter == null)
			{
				// With no parameter the text box stays hidden, so the editing handlers that write
				// to gs1PatternParameter are not meant to be reached.
				textBoxApplicationIdentifiers.Visible = false;
			}
			else
			{
				mContentParameters.Add(gs1PatternParameter);
				AddTableViewNode(new TableViewTextNode(groupBoxApplicationIdentifiers, gs1PatternParameter));
				textBoxApplicationIdentifiers.Visible = true;
				textBoxApplicationIdentifiers.Text = ConvertAppIdsToLocalized(gs1PatternParameter.ValueString);
				gs1PatternParameter.ValueChanged += gs1PatternParameter_ValueChanged;
			}
			
			// Runs after mContentParameters is filled, because it subscribes to the dependencies
			// of each listed parameter.
			SubscribeDependentParams();

			return true;
		}

		public bool UnInit(SetupTree setup, string symbology, ManagerBase manager)
		{
			if (gs1PatternParameter != null)
			{
				gs1PatternParameter.ValueChanged -= gs1PatternParameter_ValueChanged;
			}
			// Unsubscribing recomputes the dependency sets instead of storing them, so it detaches
			// from the same parameters only if the Show and State expressions still yield the same
			// sets.
			UnSubscribeDependentParams();

			ClearTableViewNodes();

			return true;
		}

		private void SubscribeDependentParams()
		{
			foreach (ContentParameter param in mContentParameters)
			{
				if (param != null)
				{
					// Gathers every parameter that the Show or State expression reads, so a change
					// to any of them re-evaluates visibility and enabled state.
					var paramsInShow = mManager.ExpressionDependsOn(param.Show, param);
					paramsInShow.UnionWith(mManager.ExpressionDependsOn(param.State, param));
					foreach (ContentParameter paramToSubscribe in paramsInShow)
					{
						if (paramToSubscribe != null)
						{
							paramToSubscribe.ValueChanged += paramToSubscribe_ValueChanged;
						}
					}
				}
			}
			// One direct call applies the current Show and State results at once, without waiting
			// for the first value change.
			paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
		}

		private void UnSubscribeDependentParams()
		{
			foreach (ContentParameter param in mContentParameters)
			{
				if (param != null)
				{
					var paramsInShow = mManager.ExpressionDependsOn(param.Show, param);
					paramsInShow.UnionWith(mManager.ExpressionDependsOn(param.State, param));
					foreach (ContentParameter paramToSubscribe in paramsInShow)
					{
						if (paramToSubscribe != null)
						{
							paramToSubscribe.ValueChanged -= paramToSubscribe_ValueChanged;
						}
					}
				}
			}
		}

		void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// Returns early while Init has not yet supplied a manager.
			if (mManager == null) return;
			if (gs1PatternParameter != null)
			{
				this.groupBoxApplicationIdentifiers.Visible = mManager.EvaluateExpression(gs1PatternParameter.Show,
																						  gs1PatternParameter);

				this.groupBoxApplicationIdentifiers.Enabled = mManager.EvaluateExpression(gs1PatternParameter.State,
																						  gs1PatternParameter);
			}
		}

		private void gs1PatternParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			lock(textBoxApplicationIdentifiers)
			{
				textBoxApplicationIdentifiers.Text = ConvertAppIdsToLocalized(gs1PatternParameter.ValueString);
			}
		}

		/// <summary>
		/// Builds the resource key by dropping the characters &lt;, &gt;, ( and ), and spelling out
		/// * and . as words: "&lt;AI(01)&gt;" gives "gs1_AI01", "&lt;AI(*)&gt;" gives "gs1_AIstar"
		/// and "&lt;AI(.)&gt;" gives "gs1_AIperiod".
		/// </summary>
		private string resourceKeyFromAppId(string appId)
		{
			string key = "gs1_";
			foreach (char c in appId)
			{
				if ("<>()".IndexOf(c) < 0)
				{
					if (c == '*')
					{
						key += "star";
					}
					else if (c == '.')
					{
						key += "period";
					}
					else
					{
						key += c;
					}
				}
			}
			return key;
		}

		private void InitializeHashtables()
		{
			appIdFromLocalized.Clear();
			localizedFromAppId.Clear();
			foreach (string key in appIds)
			{
				string platformResourceKey = resourceKeyFromAppId(key);
				// The localized name is wrapped in angle brackets, so localized text tokenizes
				// with the same regular expression as reader text.
				string localizedKey = "<" + UIResources.GetString(platformResourceKey) + ">";
				if (localizedKey != null)
				{
					// Hashtable.Add throws on a duplicate key, so the localized names of all
					// tokens must be distinct.
					appIdFromLocalized.Add(localizedKey, key);
					localizedFromAppId.Add(key, localizedKey);
				}
			}
		}

		/// <summary>
		/// Widens the selection to whole tokens. For text "&lt;A&gt;&lt;B&gt;" with the caret at 4,
		/// the first loop moves start back to the '&lt;' at 3 (length 1), and the second loop grows
		/// length to 3, so "&lt;B&gt;" is selected.
		/// </summary>
		private void MarkCompleteTokens()
		{
			lock (textBoxApplicationIdentifiers)
			{
				int start = textBoxApplicationIdentifiers.SelectionStart;
				int length = textBoxApplicationIdentifiers.SelectionLength;
				// A caret at or past the end of the text selects nothing.
				if (start >= textBoxApplicationIdentifiers.Text.Length)
				{
					return;
				}
				while (start > 0 && textBoxApplicationIdentifiers.Text[start] != '<')
				{
					start--;
					length++;
				}
				while (start + length > 0 && start + length <= textBoxApplicationIdentifiers.Text.Length - 1 && textBoxApplicationIdentifiers.Text[start + length - 1] != '>')
				{
					length++;
				}
				textBoxApplicationIdentifiers.SelectionStart = start;
				textBoxApplicationIdentifiers.SelectionLength = length;
			}
		}

		/// <summary>
		/// Moves the caret to the token boundary at or before a screen point, so a dropped token is
		/// never inserted inside another one.
		/// </summary>
		private void MoveCursorToNearestInsertionPoint(System.Drawing.Point screenPoint)
		{
			lock (textBoxApplicationIdentifiers)
			{
				System.Drawing.Point clientPoint = textBoxApplicationIdentifiers.PointToClient(screenPoint);
				int index = textBoxApplicationIdentifiers.GetCharIndexFromPosition(clientPoint);
				// A point on a closing '>' counts as after that token, so the drop lands behind it
				// and does not fall back before it.
				if (index >= 0 && index < textBoxApplicationIdentifiers.Text.Length && textBoxApplicationIdentifiers.Text[index] == '>')
				{
					index++;
				}
				// Walks left until the previous character is '>' or the start of the text is
				// reached.
				while (index > 0 && textBoxApplicationIdentifiers.Text[index - 1] != '>')
				{
					index--;
				}
				textBoxApplicationIdentifiers.SelectionStart = index;
			}
		}

		/// <summary>
		/// Rebuilds the text from the &lt;...&gt; tokens alone, so any characters between tokens
		/// are dropped; a token with no localized name is kept as it is.
		/// </summary>
		private string ConvertAppIdsToLocalized(string readerText)
		{
			string guiText = "";
			MatchCollection matchesAll = Regex.Matches(readerText, @"<[^<>]+>");
			foreach (Match matchOne in matchesAll)
			{
				// A match here has a single capture, so each token is appended once.
				foreach (Capture captureOne in matchOne.Captures)
				{
					string gs1ElementString = captureOne.Value;
					string localizedElementString = (string)localizedFromAppId[gs1ElementString];
					guiText += localizedElementString == null ? gs1ElementString : localizedElementString;
				}
			}
			return guiText;
		}

		/// <summary>
		/// Maps displayed tokens back to reader form; unlike the opposite conversion, a token with
		/// no entry in the table is left out.
		/// </summary>
		private string ConvertLocalizedToAppIds(string textBoxText)
		{
			string gs1Text = "";
			MatchCollection matchesAll = Regex.Matches(textBoxText, @"<[^<>]+>");
			foreach (Match matchOne in matchesAll)
			{
				foreach (Capture captureOne in matchOne.Captures)
				{
					string localizedElementString = captureOne.Value;
					string gs1ElementString = (string)appIdFromLocalized[localizedElementString];
					if (gs1ElementString != null)
					{
						gs1Text += gs1ElementString;
					}
				}
			}
			return gs1Text;
		}

		private void AddListBoxItem()
		{
			lock (textBoxApplicationIdentifiers)
			{
				// Inserts the list box's selected item at the caret, not the text carried by a
				// drag.
				int index = listBoxApplicationIdentifiers.SelectedIndex;
				if (index >= 0 && index < listBoxApplicationIdentifiers.Items.Count)
				{
					int start = textBoxApplicationIdentifiers.SelectionStart;
					string item = (string)listBoxApplicationIdentifiers.Items[index];
					textBoxApplicationIdentifiers.Text = textBoxApplicationIdentifiers.Text.Insert(start, item);
					// The caret is placed just after the new token, so repeated Adds append in
					// order.
					textBoxApplicationIdentifiers.SelectionStart = start + item.Length;
					textBoxApplicationIdentifiers.SelectionLength = 0;
					// Writing ValueString is the only way an edit reaches the reader parameter;
					// text outside known tokens is lost in the conversion.
					gs1PatternParameter.ValueString = ConvertLocalizedToAppIds(textBoxApplicationIdentifiers.Text);
				}
			}
		}

		private void RemoveListBoxItem()
		{
			lock (textBoxApplicationIdentifiers)
			{
				int start = textBoxApplicationIdentifiers.SelectionStart;
				int length = textBoxApplicationIdentifiers.SelectionLength;
				// Removes only a non-empty selection; callers select whole tokens first through
				// MarkCompleteTokens.
				if (length > 0)
				{
					textBoxApplicationIdentifiers.Text =
						textBoxApplicationIdentifiers.Text.Remove(start, length);
					textBoxApplicationIdentifiers.SelectionStart = start;
					textBoxApplicationIdentifiers.SelectionLength = 0;
					gs1PatternParameter.ValueString = ConvertLocalizedToAppIds(textBoxApplicationIdentifiers.Text);
				}
			}
		}

		private void listBoxApplicationIdentifiers_MouseDown(object sender, MouseEventArgs e)
		{
			if (listBoxApplicationIdentifiers.Items.Count == 0)
			{
				return;
			}

			// A double click adds the selected item; a single click on an item starts a copy drag
			// carrying that item's text.
			if (e.Clicks == 2)
			{
				AddListBoxItem();
			}
			else
			{
				int index = listBoxApplicationIdentifiers.IndexFromPoint(e.X, e.Y);
				if (index >= 0 && index < listBoxApplicationIdentifiers.Items.Count)
				{
					string item = listBoxApplicationIdentifiers.Items[index].ToString();
					// Redraws first so the list box shows the new selection before the modal drag
					// loop starts.
					listBoxApplicationIdentifiers.Refresh(); // Needed for redraw when drag start
					listBoxApplicationIdentifiers.DoDragDrop(item, DragDropEffects.Copy); // Starts the Drag Drop Operation
				}
			}
		}

		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			AddListBoxItem();
		}

		private void buttonRemove_Click(object sender, System.EventArgs e)
		{
			RemoveListBoxItem();
		}

		private void textBoxApplicationIdentifiers_MouseUp(object sender, MouseEventArgs e)
		{
			// Each mouse selection in the text box is widened to whole tokens.
			MarkCompleteTokens();
		}

		private void textBoxApplicationIdentifiers_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			lock (textBoxApplicationIdentifiers)
			{
				textBoxApplicationIdentifiers.SelectAll();
			}
		}

		private void textBoxApplicationIdentifiers_KeyUp(object sender, KeyEventArgs e)
		{
			// After a Shift-based keyboard selection the selection is widened to whole tokens once
			// Shift is released.
			if (e.KeyCode == Keys.ShiftKey)
			{
				lock (textBoxApplicationIdentifiers)
				{
					if (textBoxApplicationIdentifiers.SelectionLength > 0)
					{
						MarkCompleteTokens();
					}
				}
			}
			else if (e.KeyCode == Keys.Delete)
			{
				lock (textBoxApplicationIdentifiers)
				{
					if (textBoxApplicationIdentifiers.SelectionLength > 0)
					{
						RemoveListBoxItem();
					}
					else
					{
						// With no selection, Delete steps into the token at the caret unless that
						// character is '>'; for example, a caret on the '<' of "<B>" moves one
						// right, and MarkCompleteTokens then selects all of "<B>" for removal.
						if (textBoxApplicationIdentifiers.SelectionStart < textBoxApplicationIdentifiers.Text.Length)
						{
							if (textBoxApplicationIdentifiers.Text[textBoxApplicationIdentifiers.SelectionStart] != '>')
							{
								textBoxApplicationIdentifiers.SelectionStart += 1;
							}
							MarkCompleteTokens();
							RemoveListBoxItem();
						}
					}
				}
			}
			else if (e.KeyCode == Keys.Back)
			{
				lock (textBoxApplicationIdentifiers)
				{
					if (textBoxApplicationIdentifiers.SelectionLength > 0)
					{
						RemoveListBoxItem();
					}
					else
					{
						if (textBoxApplicationIdentifiers.SelectionStart > 0)
						{
							// Backspace mirrors Delete: it steps into the token before the caret
							// unless the previous character is '<', then removes the whole token.
							if (textBoxApplicationIdentifiers.Text[textBoxApplicationIdentifiers.SelectionStart - 1] != '<')
							{
								textBoxApplicationIdentifiers.SelectionStart -= 1;
							}
							MarkCompleteTokens();
							RemoveListBoxItem();
						}
					}
				}
			}
		}

		private void textBoxApplicationIdentifiers_DragEnter(object sender, DragEventArgs e)
		{
			// Every drag over the text box is shown as a copy; DragDrop then checks that the data
			// is a string.
			e.Effect = DragDropEffects.Copy;
		}

		private void textBoxApplicationIdentifiers_DragDrop(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.StringFormat))
			{
				MoveCursorToNearestInsertionPoint(new System.Drawing.Point(e.X, e.Y));
				AddListBoxItem();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed disposal releases the designer's component container; the base class
			// disposes the child controls.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.groupBoxApplicationIdentifiers = new System.Windows.Forms.GroupBox();
			this.textBoxApplicationIdentifiers = new System.Windows.Forms.TextBox();
			this.buttonRemove = new System.Windows.Forms.Button();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.listBoxApplicationIdentifiers = new System.Windows.Forms.ListBox();
			this.groupBoxApplicationIdentifiers.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxApplicationIdentifiers
			// 
			this.groupBoxApplicationIdentifiers.Controls.Add(this.textBoxApplicationIdentifiers);
			this.groupBoxApplicationIdentifiers.Controls.Add(this.buttonRemove);
			this.groupBoxApplicationIdentifiers.Controls.Add(this.buttonAdd);
			this.groupBoxApplicationIdentifiers.Controls.Add(this.listBoxApplicationIdentifiers);
			this.groupBoxApplicationIdentifiers.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxApplicationIdentifiers.ForeColor = System.Drawing.SystemColors.ControlText;
			this.groupBoxApplicationIdentifiers.Location = new System.Drawing.Point(0, 0);
			this.groupBoxApplicationIdentifiers.Name = "groupBoxApplicationIdentifiers";
			this.groupBoxApplicationIdentifiers.Size = new System.Drawing.Size(436, 194);
			this.groupBoxApplicationIdentifiers.TabIndex = 0;
			this.groupBoxApplicationIdentifiers.TabStop = false;
			this.groupBoxApplicationIdentifiers.Text = "Application Identifiers";
			// 
			// textBoxApplicationIdentifiers
			// 
			this.textBoxApplicationIdentifiers.AllowDrop = true;
			this.textBoxApplicationIdentifiers.Location = new System.Drawing.Point(6, 165);
			this.textBoxApplicationIdentifiers.Name = "textBoxApplicationIdentifiers";
			this.textBoxApplicationIdentifiers.ReadOnly = true;
			this.textBoxApplicationIdentifiers.Size = new System.Drawing.Size(424, 20);
			this.textBoxApplicationIdentifiers.TabIndex = 3;
			this.textBoxApplicationIdentifiers.DragDrop += new System.Windows.Forms.DragEventHandler(this.textBoxApplicationIdentifiers_DragDrop);
			this.textBoxApplicationIdentifiers.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.textBoxApplicationIdentifiers_MouseDoubleClick);
			this.textBoxApplicationIdentifiers.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxApplicationIdentifiers_KeyUp);
			this.textBoxApplicationIdentifiers.MouseUp += new System.Windows.Forms.MouseEventHandler(this.textBoxApplicationIdentifiers_MouseUp);
			this.textBoxApplicationIdentifiers.DragEnter += new System.Windows.Forms.DragEventHandler(this.textBoxApplicationIdentifiers_DragEnter);
			// 
			// buttonRemove
			// 
			this.buttonRemove.Location = new System.Drawing.Point(253, 134);
			this.buttonRemove.Name = "buttonRemove";
			this.buttonRemove.Size = new System.Drawing.Size(75, 23);
			this.buttonRemove.TabIndex = 2;
			this.buttonRemove.Text = "Remove";
			this.buttonRemove.UseVisualStyleBackColor = true;
			this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
			// 
			// buttonAdd
			// 
			this.buttonAdd.Location = new System.Drawing.Point(108, 134);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(75, 23);
			this.buttonAdd.TabIndex = 1;
			this.buttonAdd.Text = "Add";
			this.buttonAdd.UseVisualStyleBackColor = true;
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// listBoxApplicationIdentifiers
			// 
			this.listBoxApplicationIdentifiers.FormattingEnabled = true;
			this.listBoxApplicationIdentifiers.Items.AddRange(new object[] {
            "<AI(01)>",
            "<AI(02)>",
            "<AI(10)>",
            "<AI(17)>",
            "<18(21)>",
            "<AI(37)>",
            "<AI(*)>",
            "<AI(.)>"});
			this.listBoxApplicationIdentifiers.Location = new System.Drawing.Point(6, 18);
			this.listBoxApplicationIdentifiers.Name = "listBoxApplicationIdentifiers";
			this.listBoxApplicationIdentifiers.Size = new System.Drawing.Size(424, 108);
			this.listBoxApplicationIdentifiers.TabIndex = 0;
			this.listBoxApplicationIdentifiers.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listBoxApplicationIdentifiers_MouseDown);
			// 
			// Gs1Settings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBoxApplicationIdentifiers);
			this.Name = "Gs1Settings";
			this.Size = new System.Drawing.Size(436, 194);
			this.groupBoxApplicationIdentifiers.ResumeLayout(false);
			this.groupBoxApplicationIdentifiers.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
