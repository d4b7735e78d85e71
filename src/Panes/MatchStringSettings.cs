/*
 * Edits the match-string validation settings for one symbology by binding each WinForms control to
 * a parameter object looked up in a setup tree. Init builds each parameter's path from the
 * symbology prefix, fetches the parameter, copies its value into the control and subscribes to its
 * ValueChanged event. UnInit removes those subscriptions. Values flow both ways: the parameter
 * handlers push new values into the controls, and the UI event handlers write control values back
 * into the parameters. A shared handler re-evaluates each parameter's Show and State expressions
 * through the manager to set Visible and Enabled. The UI handlers use the parameter fields
 * directly, so Init must run before the user can edit anything.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UIBase.Controls;


namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// The designer wires the UI event handlers at construction, but they only make sense after
	/// Init has looked up the parameters they write to.
	/// </summary>
	public class MatchStringSettings : UserControl
	{
		/// <summary>
		/// Each path id is paired with its parameter field. Init fills the path from the symbology,
		/// and the parameter stays null when the setup tree has nothing at that path; that null
		/// hides the matching controls and skips them in every later method.
		/// </summary>
		private string						msvMatchStringPathId = null;				private TextParameter				msvMatchStringParameter = null;
		private string						msvIncrementDecrementPathId = null;			private BooleanParameter			msvIncrementDecrementParameter = null;
		private string						msvStartPositionPathId = null;				private IntegerParameter			msvStartPositionParameter = null;
		private string						msvLengthPathId = null;						private EnumerationParameter		msvLengthParameter = null;
		private string						msvStepSizePathId = null;					private IntegerParameter			msvStepSizeParameter = null;
		private string						msvWarningPathId = null;					private BooleanParameter			msvWarningParameter = null;
		private string						msvUpdateOnNoReadPathId = null;				private BooleanParameter			msvUpdateOnNoReadParameter = null;
		private string						msvUpdateOnValidationFailurePathId = null;	private BooleanParameter			msvUpdateOnValidationFailureParameter = null;

		/// <summary>
		/// Holds the setup tree passed to Init; it is only read inside Init to look up the
		/// parameters.
		/// </summary>
		private SetupTree					mSetup = null;
		/// <summary>
		/// Evaluates Show/State expressions, lists their dependencies and receives the
		/// AnyParameterChanges flag; paramToSubscribe_ValueChanged does nothing while this is null.
		/// </summary>
		private ManagerBase					mManager = null;														// local pointer to the UI manager provided from above (never released)

		/// <summary>
		/// After Init, the first entry is always the header node, followed by one node for each
		/// parameter found, except the warning parameter.
		/// </summary>
		private List<TableViewNode> tableViewNodes = new List<TableViewNode>();									// UI elements which implement TableViewNode
		/// <summary>
		/// Holds the parameters found in Init, in lookup order. SubscribeDependentParams and
		/// UnSubscribeDependentParams both walk this same list, so unsubscribing reaches the same
		/// dependency sets that subscribing used.
		/// </summary>
		private System.Collections.ArrayList mContentParameters = new ArrayList();									// list of all params (used for subscribing dependent params)

		// Controls
		private IContainer components;
		private System.Windows.Forms.Panel panelMSV;
		private System.Windows.Forms.Panel panelIncrementDecrement;
		private System.Windows.Forms.GroupBox groupBoxIncrementDecrement;
		private System.Windows.Forms.CheckBox checkBoxUpdateOnValidationFailure;
		private System.Windows.Forms.CheckBox checkBoxUpdateOnNoRead;
		private System.Windows.Forms.Label labelMSVWarning;
		private System.Windows.Forms.PictureBox pictureBoxMSVWarning;
		/// <summary>
		/// The clipboard methods rely on this control exposing SelectionLength, Cut, Copy and Paste
		/// like a text box.
		/// </summary>
		private CustomNumericUpDown numericUpDownStepSize;
		private System.Windows.Forms.ComboBox comboBoxMSVLength;
		private System.Windows.Forms.TextBox textBoxMSVStartPosition;
		private System.Windows.Forms.Label labelMSVLength;
		private System.Windows.Forms.Label labelMSVStepSize;
		private System.Windows.Forms.Label labelMSVStartPosition;
		private System.Windows.Forms.CheckBox checkBoxIncrementDecrement;
		private System.Windows.Forms.TextBox textBoxMSVMatchString;
		private System.Windows.Forms.Label labelMSVMatchString;


		/// <summary>
		/// Only builds the controls; no parameter is bound and no expression is evaluated until
		/// Init runs.
		/// </summary>
		public MatchStringSettings()
		{
			InitializeComponent();

			return;
		}

		/// <summary>
		/// Texts are looked up by resource key, so calling this again after a language change
		/// relabels the pane in place.
		/// </summary>
		public void SetLanguage()																					// this method is responsible for localization
		{
			// MSV group box
			this.Text = UIResources.GetString("gbMatchStringValidation");
			
			// Match String
			labelMSVMatchString.Text = UIResources.GetString("lblMSVMatchString");
			
			// Increment/Decrement group box
			groupBoxIncrementDecrement.Text = UIResources.GetString("gbMSVIncrementDecrement");

			// Start positions
			labelMSVStartPosition.Text = UIResources.GetString("lblMSVStartPosition");
			labelMSVLength.Text = UIResources.GetString("lblMSVLength");
			labelMSVStepSize.Text = UIResources.GetString("lblMSVStepSize");
			labelMSVWarning.Text = UIResources.GetString("labelMSVWarning");

			// Update on
			checkBoxUpdateOnNoRead.Text = UIResources.GetString("cbMSVUpdateOnNoRead");
			checkBoxUpdateOnValidationFailure.Text = UIResources.GetString("cbMSVUpdateOnValidationFailure");

			if(this.msvLengthParameter != null)
			{
				// The combo items are localized strings, so they are rebuilt here in the new
				// language; before Init the parameter is null and the combo is left empty.
				PaneUtils.InitEnumerationCombo(comboBoxMSVLength, this.msvLengthParameter);
			}

			return;
		}

		protected void AddTableViewNode(TableViewNode node)
		{
			tableViewNodes.Add(node);
			return;
		}

		protected void ClearTableViewNodes()
		{
			tableViewNodes.Clear();

			return;
		}

		/// <summary>
		/// Returns the stored list itself, not a copy. If every parameter is missing, Init leaves
		/// only the header node, which is cleared here; the caller then gets an empty list, and
		/// that clearing stays in the stored list.
		/// </summary>
		public List<TableViewNode> GetTableViewNodes()
		{
			// remove the table view header node, if this is the only
			// one in the list.  (only 1 header is added, even though
			// there could be subheaders.)
			if ((tableViewNodes.Count == 1) && (tableViewNodes[0] is TableViewHeaderNode))
			{
				tableViewNodes.Clear();
			}

			return tableViewNodes;
		}


		#region CopyPaste

		///<summary>
		///called from any editable control that is selected before its contents are cut
		///and copied to the clipboard. Moves selected text into clipboard and deletes selected text</summary>
		public void Cut()
		{
			// Does nothing while the pane is hidden; otherwise only the focused control with a
			// non-empty selection is cut. The combo is skipped because its DropDownList style has
			// no editable text.
			if (!Visible)
			{
				return;
			}

			if (this.textBoxMSVMatchString.SelectionLength > 0 && textBoxMSVMatchString.Focused)
			{
				this.textBoxMSVMatchString.Cut();
			}

			if (this.textBoxMSVStartPosition.SelectionLength > 0 && textBoxMSVStartPosition.Focused)
			{
				this.textBoxMSVStartPosition.Cut();
			}

			if (this.numericUpDownStepSize.SelectionLength > 0 && this.numericUpDownStepSize.Focused)
			{
				this.numericUpDownStepSize.Cut();
			}
		}

		///<summary>
		///called from any editable control that is selected before its contents are copied. 
		///Copies marked text into clipboard</summary>
		public void Copy()
		{
			if (!Visible)
			{
				return;
			}

			if (this.textBoxMSVMatchString.SelectionLength > 0 && textBoxMSVMatchString.Focused)
			{
				this.textBoxMSVMatchString.Copy();
			}

			if (this.textBoxMSVStartPosition.SelectionLength > 0 && textBoxMSVStartPosition.Focused)
			{
				this.textBoxMSVStartPosition.Copy();
			}

			// A DropDownList combo has no text selection, so its whole displayed text is copied;
			// passing true keeps the data on the clipboard after the application exits.
			if (this.comboBoxMSVLength.Focused)
			{
				Clipboard.SetDataObject(this.comboBoxMSVLength.Text, true);
			}

			if (this.numericUpDownStepSize.SelectionLength > 0 && this.numericUpDownStepSize.Focused)
			{
				this.numericUpDownStepSize.Copy();
			}
		}

		///<summary>
		///called from any editable control that is selected. Moves text from clipboard
		/// to the selected location.</summary>
		public void Paste()
		{
			if (!Visible)
			{
				return;
			}

			// Only text data is pasted, and only into the focused editable control; the combo
			// cannot take pasted text.
			if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
			{
				if (this.textBoxMSVMatchString.Focused)
				{
					this.textBoxMSVMatchString.Paste();
				}

				if (this.textBoxMSVStartPosition.Focused)
				{
					this.textBoxMSVStartPosition.Paste();
				}

				if (this.numericUpDownStepSize.Focused)
				{
					this.numericUpDownStepSize.Paste();
				}
			}
		}

		#endregion

		#region Initializations

		/// <summary>
		/// Init UI content after construction.
		/// </summary>
		/// <param name="setup"></param>
		/// <param name="symbology"></param>
		/// <param name="manager"></param>
		/// <returns></returns>
		public bool Init(SetupTree setup, string symbology, ManagerBase manager)
		{
			// The arguments are stored before any lookup, because the dependency subscription at
			// the end of Init needs the manager.
			this.mManager = manager;

			// Create PathIDs here for ease of identification
			this.msvMatchStringPathId = symbology + "/Data Validation/Match String Validation/Match string";
			this.msvIncrementDecrementPathId = symbology + "/Data Validation/Match String Validation/Increment numerical component";
			this.msvStartPositionPathId = symbology + "/Data Validation/Match String Validation/Start position";
			this.msvLengthPathId = symbology + "/Data Validation/Match String Validation/Length";
			this.msvStepSizePathId = symbology + "/Data Validation/Match String Validation/Step size";
			this.msvWarningPathId = symbology + "/Data Validation/Match String Validation/Invalid start position or length";
			this.msvUpdateOnNoReadPathId = symbology + "/Data Validation/Match String Validation/Update on no-read";
			this.msvUpdateOnValidationFailurePathId = symbology + "/Data Validation/Match String Validation/Update on validation failure";

			// Init Setup and Manager
			this.mSetup = setup;

			// Clearing both lists lets Init rebuild them from scratch. ValueChanged subscriptions
			// are not removed here; only UnInit removes them.
			this.mContentParameters.Clear();
			this.ClearTableViewNodes();
			// The header goes first so that GetTableViewNodes can spot a list that holds nothing
			// but the header.
			this.AddTableViewNode(new TableViewHeaderNode(this, 2));

			// Init all controls
			this.msvMatchStringParameter = (TextParameter)mSetup.ContentDataObject(msvMatchStringPathId);
			// A null result survives the cast and hides the label and text box. An object of
			// another type at this path would make the cast throw InvalidCastException.
			if (this.msvMatchStringParameter == null)
			{
				textBoxMSVMatchString.Visible = labelMSVMatchString.Visible = false;
			}
			else
			{
				this.mContentParameters.Add(this.msvMatchStringParameter);
				this.AddTableViewNode(new TableViewTextNode(labelMSVMatchString, msvMatchStringParameter));

				// make the controls visible
				textBoxMSVMatchString.Visible = labelMSVMatchString.Visible = true;
				textBoxMSVMatchString.MaxLength = msvMatchStringParameter.Length;
				// Setting Text here does not write back to the parameter, because the text box
				// only commits on Return or when it loses focus.
				textBoxMSVMatchString.Text = msvMatchStringParameter.Value;
				if (msvMatchStringParameter.Length>0)
				{
					textBoxMSVMatchString.MaxLength = msvMatchStringParameter.Length;
				}

				// Register a value-changed callback
				this.msvMatchStringParameter.ValueChanged += new ParameterValueChangedHandler(msvMatchStringParameter_ValueChanged);
			}

			this.msvIncrementDecrementParameter = (BooleanParameter)mSetup.ContentDataObject(msvIncrementDecrementPathId);
			if (this.msvIncrementDecrementParameter == null)
			{
				// Hiding this panel also hides the group box inside it, and with it the start,
				// length, step, warning and update controls, whatever their own parameters hold.
				checkBoxIncrementDecrement.Visible = panelIncrementDecrement.Visible = false;
			}
			else
			{
				this.mContentParameters.Add(this.msvIncrementDecrementParameter);
				this.AddTableViewNode(new TableViewBooleanNode(this.groupBoxIncrementDecrement, this.msvIncrementDecrementParameter));

				// make the controls visible
				checkBoxIncrementDecrement.Visible = panelIncrementDecrement.Visible = true;
				// If this changes the box's state, CheckedChanged fires and writes the same value
				// back to the parameter. The parameter's own handler is not yet registered at this
				// point.
				checkBoxIncrementDecrement.Checked = msvIncrementDecrementParameter.Value;

				// Register a value-changed callback
				this.msvIncrementDecrementParameter.ValueChanged += new ParameterValueChangedHandler(msvIncrementDecrementParameter_ValueChanged);
			}

			this.msvStartPositionParameter = (IntegerParameter)mSetup.ContentDataObject(msvStartPositionPathId);
			if (this.msvStartPositionParameter == null)
			{
				labelMSVStartPosition.Visible = textBoxMSVStartPosition.Visible = false;
			}
			else
			{
				this.mContentParameters.Add(this.msvStartPositionParameter);
				this.AddTableViewNode(new TableViewIntegerNode(labelMSVStartPosition, msvStartPositionParameter));

				// make the controls visible
				labelMSVStartPosition.Visible = textBoxMSVStartPosition.Visible = true;
				// ValueString is shown here, and the Return and Leave handlers parse it back with
				// int.Parse.
				textBoxMSVStartPosition.Text = msvStartPositionParameter.ValueString;

				// Register a value-changed callback
				this.msvStartPositionParameter.ValueChanged += new ParameterValueChangedHandler(msvStartPositionParameter_ValueChanged);
			}

			this.msvLengthParameter = (EnumerationParameter)mSetup.ContentDataObject(msvLengthPathId);
			if (this.msvLengthParameter == null)
			{
				comboBoxMSVLength.Visible = labelMSVLength.Visible = false;
			}
			else
			{
				this.mContentParameters.Add(this.msvLengthParameter);
				this.AddTableViewNode(new TableViewEnumerationNode(labelMSVLength, msvLengthParameter));
																							
				// make the controls visible
				labelMSVLength.Visible = true; comboBoxMSVLength.Visible = true;
				PaneUtils.InitEnumerationCombo(comboBoxMSVLength, this.msvLengthParameter);

				// Register a value-changed callback
				this.msvLengthParameter.ValueChanged += new ParameterValueChangedHandler(msvLengthParameter_ValueChanged);
			}

			this.msvStepSizeParameter = (IntegerParameter)mSetup.ContentDataObject(msvStepSizePathId);
			if (this.msvStepSizeParameter == null)
			{
				labelMSVStepSize.Visible = numericUpDownStepSize.Visible = false;
			}
			else
			{
				this.mContentParameters.Add(this.msvStepSizeParameter);
				this.AddTableViewNode(new TableViewIntegerNode(labelMSVStepSize, msvStepSizeParameter));
	
				// make the controls visible
				labelMSVStepSize.Visible = numericUpDownStepSize.Visible = true;
				// Minimum and Maximum are set before Value because NumericUpDown throws
				// ArgumentOutOfRangeException for a Value outside that range. For example, with
				// Min 1 and Max 10, a Value of 5 is accepted.
				numericUpDownStepSize.Minimum = msvStepSizeParameter.Min;
				numericUpDownStepSize.Maximum = msvStepSizeParameter.Max;
				numericUpDownStepSize.Increment = msvStepSizeParameter.Step;
				numericUpDownStepSize.Value = msvStepSizeParameter.Value;

				// Register a value-changed callback
				this.msvStepSizeParameter.ValueChanged += new ParameterValueChangedHandler(msvStepSizeParameter_ValueChanged);
			}

			this.msvWarningParameter = (BooleanParameter)mSetup.ContentDataObject(msvWarningPathId);
			if (this.msvWarningParameter == null)
			{
				pictureBoxMSVWarning.Visible = labelMSVWarning.Visible = false;
			}
			else
			{
				// The warning parameter gets no table node and no editing control. It is listed
				// here so the dependencies of its expressions are still subscribed.
				this.mContentParameters.Add(this.msvWarningParameter);
	
				// make the controls visible
				pictureBoxMSVWarning.Visible = labelMSVWarning.Visible = msvWarningParameter.Value;

				// Register a value-changed callback
				this.msvWarningParameter.ValueChanged += new ParameterValueChangedHandler(msvWarningParameter_ValueChanged);
			}

			this.msvUpdateOnNoReadParameter = (BooleanParameter)mSetup.ContentDataObject(msvUpdateOnNoReadPathId);
			if (this.msvUpdateOnNoReadParameter == null)
			{
				checkBoxUpdateOnNoRead.Visible = false;
			}
			else
			{
				this.mContentParameters.Add(this.msvUpdateOnNoReadParameter);
				this.AddTableViewNode(new TableViewBooleanNode(this.checkBoxUpdateOnNoRead, this.msvUpdateOnNoReadParameter));
	
				// make the controls visible
				checkBoxUpdateOnNoRead.Visible = true; checkBoxUpdateOnNoRead.Checked = msvUpdateOnNoReadParameter.Value;

				// Register a value-changed callback
				this.msvUpdateOnNoReadParameter.ValueChanged += new ParameterValueChangedHandler(msvUpdateOnNoReadParameter_ValueChanged);
			}

			this.msvUpdateOnValidationFailureParameter = (BooleanParameter)mSetup.ContentDataObject(msvUpdateOnValidationFailurePathId);
			if (this.msvUpdateOnValidationFailureParameter == null)
			{
				checkBoxUpdateOnValidationFailure.Visible = false;
			}
			else
			{
				this.mContentParameters.Add(this.msvUpdateOnValidationFailureParameter);
				this.AddTableViewNode(new TableViewBooleanNode(this.checkBoxUpdateOnValidationFailure, this.msvUpdateOnValidationFailureParameter));

				// make the controls visible
				checkBoxUpdateOnValidationFailure.Visible = true; checkBoxUpdateOnValidationFailure.Checked = msvUpdateOnValidationFailureParameter.Value;

				// Register a value-changed callback
				this.msvUpdateOnValidationFailureParameter.ValueChanged += new ParameterValueChangedHandler(msvUpdateOnValidationFailureParameter_ValueChanged);
			}

			// should we gray/ungray/hide/show a control while the app is running...?
			// ...this method sets that up for us...
			SubscribeDependentParams();

			return true;
		}

		/// <summary>
		/// UnInit code to run before destruction.
		/// </summary>
		public bool UnInit(SetupTree setup, string symbology, ManagerBase manager)
		{
			// The arguments are not used. Removing with a new delegate works because delegates are
			// matched by target and method, not by instance.
			if (this.msvMatchStringParameter != null)
			{
				this.msvMatchStringParameter.ValueChanged -= new ParameterValueChangedHandler(msvMatchStringParameter_ValueChanged);
			}

			if (this.msvIncrementDecrementParameter != null)
			{
				this.msvIncrementDecrementParameter.ValueChanged -= new ParameterValueChangedHandler(msvIncrementDecrementParameter_ValueChanged);
			}

			if (this.msvStartPositionParameter != null)
			{
				this.msvStartPositionParameter.ValueChanged -= new ParameterValueChangedHandler(msvStartPositionParameter_ValueChanged);
			}

			if (this.msvLengthParameter != null)
			{
				this.msvLengthParameter.ValueChanged -= new ParameterValueChangedHandler(msvLengthParameter_ValueChanged);
			}

			if (this.msvStepSizeParameter != null)
			{
				this.msvStepSizeParameter.ValueChanged -= new ParameterValueChangedHandler(msvStepSizeParameter_ValueChanged);
			}

			if (this.msvWarningParameter != null)
			{
				this.msvWarningParameter.ValueChanged -= new ParameterValueChangedHandler(msvWarningParameter_ValueChanged);
			}

			if (this.msvUpdateOnNoReadParameter != null)
			{
				this.msvUpdateOnNoReadParameter.ValueChanged -= new ParameterValueChangedHandler(msvUpdateOnNoReadParameter_ValueChanged);
			}

			if (this.msvUpdateOnValidationFailureParameter != null)
			{
				this.msvUpdateOnValidationFailureParameter.ValueChanged -= new ParameterValueChangedHandler(msvUpdateOnValidationFailureParameter_ValueChanged);
			}
			
			// stop graying/hiding controls based on dependent params
			UnSubscribeDependentParams();

			// Clearing the nodes leaves GetTableViewNodes returning an empty list until Init runs
			// again.
			ClearTableViewNodes();

			return true;
		}

		/// <summary>
		/// For each parameter, the parameters referenced by its Show and State expressions are
		/// merged into one set, and each one is hooked to the shared handler. A parameter
		/// referenced by two content parameters is subscribed twice, so the handler then runs twice
		/// for each change.
		/// </summary>
		private void SubscribeDependentParams()
		{
			// iterate list of parameters, and subscribe to any gutcheck dependent params..
			foreach(ContentParameter param in mContentParameters)
			{
				if (param != null)
				{
					// The union removes duplicates only within this one parameter's Show and State
					// dependencies.
					HashSet<ContentParameter> deps = mManager.ExpressionDependsOn(param.Show, param);
					deps.UnionWith(mManager.ExpressionDependsOn(param.State, param));
					foreach(ContentParameter subparam in deps)
					{
						if (subparam != null)
						{
							subparam.ValueChanged += paramToSubscribe_ValueChanged;
						}
					}
				}
			}

			// call the update function first init
			paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));

			return;
		}

		/// <summary>
		/// Each -= removes one subscription, so repeating the same walk removes as many
		/// subscriptions as SubscribeDependentParams added.
		/// </summary>
		private void UnSubscribeDependentParams()
		{
			// iterate list of parameters, and unsubscribe from any gutcheck dependent params..
			foreach(ContentParameter param in mContentParameters)
			{
				if (param != null)
				{
					HashSet<ContentParameter> deps = mManager.ExpressionDependsOn(param.Show, param);
					deps.UnionWith(mManager.ExpressionDependsOn(param.State, param));
					foreach(ContentParameter subparam in deps)
					{
						if (subparam != null)
						{
							subparam.ValueChanged -= paramToSubscribe_ValueChanged;
						}
					}
				}
			}

			return;
		}

		#endregion

		#region DataManager Changes

		/// <summary>
		/// Of all the parameter handlers, only this one also raises the manager's
		/// AnyParameterChanges flag.
		/// </summary>
		private void msvMatchStringParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			this.textBoxMSVMatchString.Text = msvMatchStringParameter.Value;
			mManager.AnyParameterChanges = true;
		}

		private void msvIncrementDecrementParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			this.checkBoxIncrementDecrement.Checked = msvIncrementDecrementParameter.Value;
		}

		private void msvStartPositionParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			this.textBoxMSVStartPosition.Text = msvStartPositionParameter.ValueString;
		}

		/// <summary>
		/// Val2ItemLocalized maps the value to its localized item. If this changes the selection,
		/// SelectedIndexChanged fires and maps the item back through ItemLocalizedToVal, writing
		/// the same value.
		/// </summary>
		private void msvLengthParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			this.comboBoxMSVLength.SelectedItem = msvLengthParameter.Val2ItemLocalized[msvLengthParameter.Value];
		}

		private void msvStepSizeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// This assignment throws if the value falls outside the Minimum/Maximum copied from
			// the parameter in Init.
			this.numericUpDownStepSize.Value = msvStepSizeParameter.Value;
		}

		private void msvWarningParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// Uses the same rule as Init: the icon and label are visible only while the parameter
			// is true.
			this.pictureBoxMSVWarning.Visible = this.labelMSVWarning.Visible = msvWarningParameter.Value;
		}

		private void msvUpdateOnNoReadParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			this.checkBoxUpdateOnNoRead.Checked = msvUpdateOnNoReadParameter.Value;
		}

		private void msvUpdateOnValidationFailureParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			this.checkBoxUpdateOnValidationFailure.Checked = msvUpdateOnValidationFailureParameter.Value;
		}

		#endregion

		#region UI Changes

		private void textBoxMSVMatchString_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Return commits right away; Leave commits too, so text is written back whether the
			// user presses Enter or tabs away.
			if (e.KeyCode == Keys.Return)
			{
				msvMatchStringParameter.Value = this.textBoxMSVMatchString.Text;
				return;
			}
		}

		private void textBoxMSVMatchString_Leave(object sender, System.EventArgs e)
		{
			// This runs on every loss of focus, even when the text is unchanged.
			msvMatchStringParameter.Value = this.textBoxMSVMatchString.Text;
			return;
		}

		private void checkBoxIncrementDecrement_CheckedChanged(object sender, System.EventArgs e)
		{
			msvIncrementDecrementParameter.Value = checkBoxIncrementDecrement.Checked;
		}

		private void textBoxMSVStartPosition_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				try
				{
					// If parsing fails, as for "12a", an empty box or a number too large for int,
					// or if the setter throws, the catch puts the parameter's current text back.
					msvStartPositionParameter.Value = int.Parse(this.textBoxMSVStartPosition.Text);
				}
				catch(Exception)
				{
					this.textBoxMSVStartPosition.Text = msvStartPositionParameter.ValueString;
				}
				return;

			}
		}

		private void textBoxMSVStartPosition_Leave(object sender, System.EventArgs e)
		{
			try
			{
				msvStartPositionParameter.Value = int.Parse(this.textBoxMSVStartPosition.Text);
			}
			catch(Exception)
			{
				// Follows the same rule as the Return handler: anything that cannot be committed
				// is replaced by the parameter's ValueString.
				this.textBoxMSVStartPosition.Text = msvStartPositionParameter.ValueString;
			}
		}

		private void comboBoxMSVLength_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The selected localized item must be a key in ItemLocalizedToVal; the looked-up value
			// is cast to int before it is stored.
			msvLengthParameter.Value = (int)msvLengthParameter.ItemLocalizedToVal[this.comboBoxMSVLength.SelectedItem];
		}

		private void numericUpDownStepSize_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				// The decimal value is cast to int, which drops any fractional part.
				msvStepSizeParameter.Value = (int)this.numericUpDownStepSize.Value;
				return;
			}
		}

		private void numericUpDownStepSize_Leave(object sender, System.EventArgs e)
		{
			// Leaving the control commits its value, just as Return and MouseUp do.
			msvStepSizeParameter.Value = (int)numericUpDownStepSize.Value;

			// for some reason the text is sometimes removed from the control...?
			if (numericUpDownStepSize.Text == "")
			{
				// An empty text box is refilled from Value so that the displayed number matches
				// what was just committed.
				numericUpDownStepSize.Text = numericUpDownStepSize.Value.ToString();
			}
		}

		private void numericUpDownStepSize_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Commits the value after a mouse click, such as on the spin arrows, which raises no
			// key event.
			msvStepSizeParameter.Value = (int)numericUpDownStepSize.Value;

		}

		private void checkBoxUpdateOnNoRead_CheckedChanged(object sender, System.EventArgs e)
		{
			msvUpdateOnNoReadParameter.Value = checkBoxUpdateOnNoRead.Checked;
		}

		private void checkBoxUpdateOnValidationFailure_CheckedChanged(object sender, System.EventArgs e)
		{
			msvUpdateOnValidationFailureParameter.Value = checkBoxUpdateOnValidationFailure.Checked;
		}

		/// <summary>
		/// This handler is shared by every dependency subscription. Each parameter that was found
		/// is re-evaluated: its Show result sets the Visible property and its State result sets the
		/// Enabled property of its label and control pair. A parameter that was absent is skipped,
		/// so its controls stay hidden. The warning parameter has no block here; its visibility
		/// follows only its own value.
		/// </summary>
		private void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if (mManager == null)
			{
				return;
			}

			if (this.msvMatchStringParameter != null)
			{
				labelMSVMatchString.Visible = textBoxMSVMatchString.Visible = mManager.EvaluateExpression(msvMatchStringParameter.Show, msvMatchStringParameter);
				labelMSVMatchString.Enabled = textBoxMSVMatchString.Enabled = mManager.EvaluateExpression(msvMatchStringParameter.State, msvMatchStringParameter);
			}

			if (msvIncrementDecrementParameter != null)
			{
				// For the increment setting, the group box is shown or disabled together with its
				// check box, so its child controls follow it as well.
				checkBoxIncrementDecrement.Visible = groupBoxIncrementDecrement.Visible = mManager.EvaluateExpression(msvIncrementDecrementParameter.Show, msvIncrementDecrementParameter);
				checkBoxIncrementDecrement.Enabled = groupBoxIncrementDecrement.Enabled = mManager.EvaluateExpression(msvIncrementDecrementParameter.State, msvIncrementDecrementParameter);
			}

			if (msvStartPositionParameter != null)
			{
				labelMSVStartPosition.Visible = textBoxMSVStartPosition.Visible = mManager.EvaluateExpression(msvStartPositionParameter.Show, msvStartPositionParameter);
				labelMSVStartPosition.Enabled = textBoxMSVStartPosition.Enabled = mManager.EvaluateExpression(msvStartPositionParameter.State, msvStartPositionParameter);
			}

			if (msvLengthParameter != null)
			{
				labelMSVLength.Visible = comboBoxMSVLength.Visible = mManager.EvaluateExpression(msvLengthParameter.Show, msvLengthParameter);
				labelMSVLength.Enabled = comboBoxMSVLength.Enabled = mManager.EvaluateExpression(msvLengthParameter.State, msvLengthParameter);
			}
			
			if (msvStepSizeParameter != null)
			{
				labelMSVStepSize.Visible = numericUpDownStepSize.Visible = mManager.EvaluateExpression(msvStepSizeParameter.Show, msvStepSizeParameter);
				labelMSVStepSize.Enabled = numericUpDownStepSize.Enabled = mManager.EvaluateExpression(msvStepSizeParameter.State, msvStepSizeParameter);
			}

			if (msvUpdateOnNoReadParameter != null)
			{
				checkBoxUpdateOnNoRead.Visible = mManager.EvaluateExpression(msvUpdateOnNoReadParameter.Show, msvUpdateOnNoReadParameter);
				checkBoxUpdateOnNoRead.Enabled = mManager.EvaluateExpression(msvUpdateOnNoReadParameter.State, msvUpdateOnNoReadParameter);
			}

			if (msvUpdateOnValidationFailureParameter != null)
			{
				checkBoxUpdateOnValidationFailure.Visible = mManager.EvaluateExpression(msvUpdateOnValidationFailureParameter.Show, msvUpdateOnValidationFailureParameter);
				checkBoxUpdateOnValidationFailure.Enabled = mManager.EvaluateExpression(msvUpdateOnValidationFailureParameter.State, msvUpdateOnValidationFailureParameter);
			}

		}

		#endregion //UI Changes

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer's component container only when disposing is true; the base
			// call then disposes the child controls.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MatchStringSettings));
			this.panelMSV = new System.Windows.Forms.Panel();
			this.panelIncrementDecrement = new System.Windows.Forms.Panel();
			this.groupBoxIncrementDecrement = new System.Windows.Forms.GroupBox();
			this.checkBoxUpdateOnValidationFailure = new System.Windows.Forms.CheckBox();
			this.checkBoxUpdateOnNoRead = new System.Windows.Forms.CheckBox();
			this.labelMSVWarning = new System.Windows.Forms.Label();
			this.pictureBoxMSVWarning = new System.Windows.Forms.PictureBox();
			this.numericUpDownStepSize = new Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown();
			this.comboBoxMSVLength = new System.Windows.Forms.ComboBox();
			this.textBoxMSVStartPosition = new System.Windows.Forms.TextBox();
			this.labelMSVLength = new System.Windows.Forms.Label();
			this.labelMSVStepSize = new System.Windows.Forms.Label();
			this.labelMSVStartPosition = new System.Windows.Forms.Label();
			this.checkBoxIncrementDecrement = new System.Windows.Forms.CheckBox();
			this.textBoxMSVMatchString = new System.Windows.Forms.TextBox();
			this.labelMSVMatchString = new System.Windows.Forms.Label();
			this.panelMSV.SuspendLayout();
			this.panelIncrementDecrement.SuspendLayout();
			this.groupBoxIncrementDecrement.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxMSVWarning)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownStepSize)).BeginInit();
			this.SuspendLayout();
			// 
			// panelMSV
			// 
			this.panelMSV.Controls.Add(this.panelIncrementDecrement);
			this.panelMSV.Controls.Add(this.checkBoxIncrementDecrement);
			this.panelMSV.Controls.Add(this.textBoxMSVMatchString);
			this.panelMSV.Controls.Add(this.labelMSVMatchString);
			this.panelMSV.Location = new System.Drawing.Point(0, 0);
			this.panelMSV.Name = "panelMSV";
			this.panelMSV.Size = new System.Drawing.Size(464, 178);
			this.panelMSV.TabIndex = 18;
			// 
			// panelIncrementDecrement
			// 
			this.panelIncrementDecrement.Controls.Add(this.groupBoxIncrementDecrement);
			this.panelIncrementDecrement.Location = new System.Drawing.Point(32, 48);
			this.panelIncrementDecrement.Name = "panelIncrementDecrement";
			this.panelIncrementDecrement.Size = new System.Drawing.Size(393, 122);
			this.panelIncrementDecrement.TabIndex = 2;
			// 
			// groupBoxIncrementDecrement
			// 
			this.groupBoxIncrementDecrement.Controls.Add(this.checkBoxUpdateOnValidationFailure);
			this.groupBoxIncrementDecrement.Controls.Add(this.checkBoxUpdateOnNoRead);
			this.groupBoxIncrementDecrement.Controls.Add(this.labelMSVWarning);
			this.groupBoxIncrementDecrement.Controls.Add(this.pictureBoxMSVWarning);
			this.groupBoxIncrementDecrement.Controls.Add(this.numericUpDownStepSize);
			this.groupBoxIncrementDecrement.Controls.Add(this.comboBoxMSVLength);
			this.groupBoxIncrementDecrement.Controls.Add(this.textBoxMSVStartPosition);
			this.groupBoxIncrementDecrement.Controls.Add(this.labelMSVLength);
			this.groupBoxIncrementDecrement.Controls.Add(this.labelMSVStepSize);
			this.groupBoxIncrementDecrement.Controls.Add(this.labelMSVStartPosition);
			this.groupBoxIncrementDecrement.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxIncrementDecrement.ForeColor = System.Drawing.SystemColors.ControlText;
			this.groupBoxIncrementDecrement.Location = new System.Drawing.Point(0, 0);
			this.groupBoxIncrementDecrement.Name = "groupBoxIncrementDecrement";
			this.groupBoxIncrementDecrement.Size = new System.Drawing.Size(393, 122);
			this.groupBoxIncrementDecrement.TabIndex = 0;
			this.groupBoxIncrementDecrement.TabStop = false;
			// 
			// checkBoxUpdateOnValidationFailure
			// 
			this.checkBoxUpdateOnValidationFailure.Location = new System.Drawing.Point(187, 84);
			this.checkBoxUpdateOnValidationFailure.Name = "checkBoxUpdateOnValidationFailure";
			this.checkBoxUpdateOnValidationFailure.Size = new System.Drawing.Size(200, 32);
			this.checkBoxUpdateOnValidationFailure.TabIndex = 9;
			this.checkBoxUpdateOnValidationFailure.Text = "Update on Validation Failure";
			this.checkBoxUpdateOnValidationFailure.CheckedChanged += new System.EventHandler(this.checkBoxUpdateOnValidationFailure_CheckedChanged);
			// 
			// checkBoxUpdateOnNoRead
			// 
			this.checkBoxUpdateOnNoRead.Location = new System.Drawing.Point(187, 49);
			this.checkBoxUpdateOnNoRead.Name = "checkBoxUpdateOnNoRead";
			this.checkBoxUpdateOnNoRead.Size = new System.Drawing.Size(200, 32);
			this.checkBoxUpdateOnNoRead.TabIndex = 8;
			this.checkBoxUpdateOnNoRead.Text = "Update on No-Read";
			this.checkBoxUpdateOnNoRead.CheckedChanged += new System.EventHandler(this.checkBoxUpdateOnNoRead_CheckedChanged);
			// 
			// labelMSVWarning
			// 
			this.labelMSVWarning.Location = new System.Drawing.Point(205, 12);
			this.labelMSVWarning.Name = "labelMSVWarning";
			this.labelMSVWarning.Size = new System.Drawing.Size(178, 34);
			this.labelMSVWarning.TabIndex = 7;
			this.labelMSVWarning.Text = "Invalid Start Position or Length";
			this.labelMSVWarning.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pictureBoxMSVWarning
			// 
			this.pictureBoxMSVWarning.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxMSVWarning.Image")));
			this.pictureBoxMSVWarning.Location = new System.Drawing.Point(187, 22);
			this.pictureBoxMSVWarning.Name = "pictureBoxMSVWarning";
			this.pictureBoxMSVWarning.Size = new System.Drawing.Size(16, 16);
			this.pictureBoxMSVWarning.TabIndex = 6;
			this.pictureBoxMSVWarning.TabStop = false;
			// 
			// numericUpDownStepSize
			// 
			this.numericUpDownStepSize.Location = new System.Drawing.Point(87, 91);
			this.numericUpDownStepSize.Name = "numericUpDownStepSize";
			this.numericUpDownStepSize.Size = new System.Drawing.Size(88, 20);
			this.numericUpDownStepSize.TabIndex = 5;
			this.numericUpDownStepSize.Leave += new System.EventHandler(this.numericUpDownStepSize_Leave);
			this.numericUpDownStepSize.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDownStepSize_MouseUp);
			this.numericUpDownStepSize.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDownStepSize_KeyDown);
			// 
			// comboBoxMSVLength
			// 
			this.comboBoxMSVLength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMSVLength.Location = new System.Drawing.Point(87, 55);
			this.comboBoxMSVLength.Name = "comboBoxMSVLength";
			this.comboBoxMSVLength.Size = new System.Drawing.Size(88, 21);
			this.comboBoxMSVLength.TabIndex = 4;
			this.comboBoxMSVLength.SelectedIndexChanged += new System.EventHandler(this.comboBoxMSVLength_SelectedIndexChanged);
			// 
			// textBoxMSVStartPosition
			// 
			this.textBoxMSVStartPosition.Location = new System.Drawing.Point(87, 20);
			this.textBoxMSVStartPosition.Name = "textBoxMSVStartPosition";
			this.textBoxMSVStartPosition.Size = new System.Drawing.Size(88, 20);
			this.textBoxMSVStartPosition.TabIndex = 3;
			this.textBoxMSVStartPosition.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMSVStartPosition_KeyDown);
			this.textBoxMSVStartPosition.Leave += new System.EventHandler(this.textBoxMSVStartPosition_Leave);
			// 
			// labelMSVLength
			// 
			this.labelMSVLength.Location = new System.Drawing.Point(6, 48);
			this.labelMSVLength.Name = "labelMSVLength";
			this.labelMSVLength.Size = new System.Drawing.Size(80, 32);
			this.labelMSVLength.TabIndex = 2;
			this.labelMSVLength.Text = "Length";
			this.labelMSVLength.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelMSVStepSize
			// 
			this.labelMSVStepSize.Location = new System.Drawing.Point(6, 83);
			this.labelMSVStepSize.Name = "labelMSVStepSize";
			this.labelMSVStepSize.Size = new System.Drawing.Size(80, 32);
			this.labelMSVStepSize.TabIndex = 1;
			this.labelMSVStepSize.Text = "Step Size";
			this.labelMSVStepSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelMSVStartPosition
			// 
			this.labelMSVStartPosition.Location = new System.Drawing.Point(6, 13);
			this.labelMSVStartPosition.Name = "labelMSVStartPosition";
			this.labelMSVStartPosition.Size = new System.Drawing.Size(80, 32);
			this.labelMSVStartPosition.TabIndex = 0;
			this.labelMSVStartPosition.Text = "Start Position";
			this.labelMSVStartPosition.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// checkBoxIncrementDecrement
			// 
			this.checkBoxIncrementDecrement.Location = new System.Drawing.Point(16, 48);
			this.checkBoxIncrementDecrement.Name = "checkBoxIncrementDecrement";
			this.checkBoxIncrementDecrement.Size = new System.Drawing.Size(16, 24);
			this.checkBoxIncrementDecrement.TabIndex = 3;
			this.checkBoxIncrementDecrement.CheckedChanged += new System.EventHandler(this.checkBoxIncrementDecrement_CheckedChanged);
			// 
			// textBoxMSVMatchString
			// 
			this.textBoxMSVMatchString.Location = new System.Drawing.Point(155, 16);
			this.textBoxMSVMatchString.Name = "textBoxMSVMatchString";
			this.textBoxMSVMatchString.Size = new System.Drawing.Size(270, 20);
			this.textBoxMSVMatchString.TabIndex = 1;
			this.textBoxMSVMatchString.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMSVMatchString_KeyDown);
			this.textBoxMSVMatchString.Leave += new System.EventHandler(this.textBoxMSVMatchString_Leave);
			// 
			// labelMSVMatchString
			// 
			this.labelMSVMatchString.Location = new System.Drawing.Point(16, 16);
			this.labelMSVMatchString.Name = "labelMSVMatchString";
			this.labelMSVMatchString.Size = new System.Drawing.Size(112, 34);
			this.labelMSVMatchString.TabIndex = 0;
			this.labelMSVMatchString.Text = "Match String";
			// 
			// MatchStringSettings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelMSV);
			this.Name = "MatchStringSettings";
			this.Size = new System.Drawing.Size(440, 178);
			this.panelMSV.ResumeLayout(false);
			this.panelMSV.PerformLayout();
			this.panelIncrementDecrement.ResumeLayout(false);
			this.groupBoxIncrementDecrement.ResumeLayout(false);
			this.groupBoxIncrementDecrement.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxMSVWarning)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownStepSize)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
