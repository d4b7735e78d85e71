using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;

#pragma warning disable 1591

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Summary description for PaneTabPageBase.
	/// </summary>
	public class PaneTabPageBase : UserControl
	{
		private System.ComponentModel.IContainer components;
		protected ManagerBase mManager;
		protected System.Collections.ArrayList mContentParameters = new System.Collections.ArrayList();
		private List<TableViewNode> tableViewNodes = new List<TableViewNode>();
		
		public PaneTabPageBase()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is built in InitializeComponent, so it is null only if construction
			// failed.
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "PaneTabPageBase";
			this.ResumeLayout(false);
		}
		#endregion

		#region Property ContentParameters

		/// <summary>
		/// This provides access to the <see cref="ContentParameter"/> that defines the content on this
		/// pane tab page.
		/// </summary>
		public virtual ArrayList ContentParameters
		{
			get { return mContentParameters; }
		}
		#endregion

		#region Property Active
		/// <summary>
		/// True if any one ContentParameter is non-null.
		/// </summary>
		[Description("True if any one ContentParameter is non-null."), Browsable(false), ReadOnly(true)]
		public virtual bool Active
		{
			get
			{
				bool lActive = false;
				// The cast in foreach throws if the list holds an object that is not a
				// ContentParameter; null entries pass through and count as unset.
				foreach (ContentParameter lParam in mContentParameters)
				{
					if(lParam != null)
					{
						lActive = true;
						break;
					}
				}
				// An empty list gives false.
				return lActive;
			}
		}
		#endregion

		#region Method SetLanguage
		/// <summary>
		/// Set the language for a tab page.
		/// </summary>
		[Description("Set the language for a tab page."), ReadOnly(true), Browsable(false)]
		public virtual void SetLanguage()
		{
			// Derived pages must override this; calling the base throws.
			throw new NotImplementedException();
		}
		#endregion

		#region Method AddTableViewNode, AddRangeTableViewNode, ClearTableViewNodes, GetTableViewNodes
		protected void AddTableViewNode(TableViewNode node)
		{
			tableViewNodes.Add(node); 
		}

		protected void AddRangeTableViewNode(IEnumerable<TableViewNode> collection)
		{
			tableViewNodes.AddRange(collection);
		}

		protected void ClearTableViewNodes()
		{
			tableViewNodes.Clear();
		}

		public virtual List<TableViewNode> GetTableViewNodes()
		{
			//special、hack
			if (tableViewNodes.Count == 1 && tableViewNodes[0] is TableViewHeaderNode)
			{
				ClearTableViewNodes();
			}
			// Returns the live list, not a copy; callers that change it change this page's nodes.
			return tableViewNodes;
		}
		#endregion


		#region Method GetLargestBottomValue
		/// <summary>
		/// Gets the Bottom property that is larger than others.
		/// </summary>
		/// <param name="container"></param>
		/// <returns>A larger value or 0 if there are no controls.</returns>
		protected virtual int GetLargestBottomValue(Control container)
		{
			int lValue = 0;
			// Only direct children are looked at, not nested controls. Because the start is 0,
			// controls lying wholly above the container's top still give 0.
			foreach (Control ctrl in container.Controls)
			{
				if (ctrl.Bottom > lValue)
				{
					lValue = ctrl.Bottom;
				} // if
			} // foreach
			return lValue;
		} // method GetLargestBottomValue
		#endregion

		#region Method GetLargestRightValue
		/// <summary>
		/// Gets the Right property that is larger than others.
		/// </summary>
		/// <param name="container"></param>
		/// <returns>A larger value or 0 if there are no controls.</returns>
		protected virtual int GetLargestRightValue(Control container)
		{
			int lValue = 0;
			foreach (Control ctrl in container.Controls)
			{
				if (ctrl.Right > lValue)
				{
					lValue = ctrl.Right;
				} // if
			} // foreach
			return lValue;
		} // method GetLargestRightValue
		#endregion

		#region Method IsPasteEnabled
		/// <summary>
		/// Computes whether paste is enabled for any <see cref="TextBox"/>
		/// </summary>
		/// <param name="textBox">the <see cref="TextBox"/> to paste to</param>
		protected bool IsPasteEnabled(TextBox textBox)
		{
			// Paste needs only a visible, focused box; it works with no selection.
			return ((textBox != null) && textBox.Visible && textBox.Focused);
		}
		#endregion

		#region Method IsCopyCutEnabled
		/// <summary>
		/// compute whether copy and cut is enabled..
		/// </summary>
		/// <param name="textBox">the textbox to copy or cut from</param>
		/// <returns>true if copy or cut</returns>
		protected bool IsCopyCutEnabled(TextBox textBox)
		{
			return (
				IsPasteEnabled(textBox) && textBox.SelectionLength > 0 && textBox.PasswordChar == '\0'
				);
		}
		#endregion

		#region Method CopyFrom
		/// <summary>
		/// This provides copy functionality to any TextBox
		/// </summary>
		/// <param name="textBox">the TextBox to copy from</param>
		protected void CopyFrom(TextBox textBox)
		{
			if (IsCopyCutEnabled(textBox))
			{
				textBox.Copy();
			}
		}
		#endregion

		#region Method CutFrom
		/// <summary>
		/// This provides cut functionality to any TextBox
		/// </summary>
		/// <param name="textBox">the TextBox to cut from</param>
		protected void CutFrom(TextBox textBox)
		{
			if (IsCopyCutEnabled(textBox))
			{
				textBox.Cut();
			}
		}
		#endregion

		#region Method PasteTo
		/// <summary>
		/// This provides paste functionality to any TextBox
		/// </summary>
		/// <param name="textBox">the TextBox to paste to</param>
		protected void PasteTo(TextBox textBox)
		{
			if (IsPasteEnabled(textBox))
			{
				textBox.Paste();
			}
		}
		#endregion

		#region Method Cut
		/// <summary>
		/// This provides cut functionality.
		/// </summary>
		[Description("This provides cut functionality."), Browsable(false), ReadOnly(true)]
		public virtual void Cut()
		{
		}
		#endregion

		#region Method Copy
		/// <summary>
		/// This provides copy functionality.
		/// </summary>
		[Description("This provides copy functionality."), ReadOnly(true), Browsable(false)]
		public virtual void Copy()
		{
		}
		#endregion

		#region Method Paste
		/// <summary>
		/// This provides paste functionality.
		/// </summary>
		[Description("This provides paste functionality."), ReadOnly(true), Browsable(false)]
		public virtual void Paste()
		{
		}
		#endregion

		#region Method UnInitPaneTabPageBase
		/// <summary>
		/// a method to uninitialize the base class.
		/// </summary>
		protected void UnInitPaneTabPageBase()
		{
			if (mContentParameters != null)
			{
				// Clears the list only; dependency subscriptions stay until
				// UnSubscribeDependentParams is called, which needs the list still filled, so
				// unsubscribe first.
				mContentParameters.Clear();
			}
		}
		#endregion

		#region Methods SubscribeDependentParams/UnSubscribeDependentParams
		/// <summary>
		/// This is required for the pane to watch for dependency changes.
		/// </summary>
		protected virtual void SubscribeDependentParams()
		{
			foreach (ContentParameter lParam in mContentParameters)
			{
				if (lParam != null)
				{
					// The set of parameters a content parameter depends on is the union of those
					// named in its Show and State expressions; a change to any of them refreshes
					// the page. mManager must be set before this is called.
					HashSet<ContentParameter> lParamsToSubscribeTo = mManager.ExpressionDependsOn(lParam.Show, lParam);
					// UnionWith drops duplicates, so a parameter named in both expressions is
					// subscribed to only once per content parameter.
					lParamsToSubscribeTo.UnionWith(mManager.ExpressionDependsOn(lParam.State, lParam));
					foreach (ContentParameter paramToSubscribe in lParamsToSubscribeTo)
					{
						if (paramToSubscribe != null)
						{
							// A parameter that several content parameters depend on is subscribed
							// once for each of them, and the handler then runs that many times per
							// change. UnSubscribeDependentParams walks the same sets, so the
							// counts match only if Show, State and the list are unchanged in
							// between.
							paramToSubscribe.ValueChanged += new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
						}
					}
				}
			}
			// Runs the handler once after wiring, so the page takes its first shown/enabled state
			// before any dependency changes. A derived class that calls this without overriding
			// the handler gets NotImplementedException here.
			paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false)); // set up inital image.
		}
        
        protected virtual void UnSubscribeDependentParams()
        {
            foreach (ContentParameter param in mContentParameters)
            {
                if (param != null)
                {
                    HashSet<ContentParameter> paramsToUnsubscribeFrom = mManager.ExpressionDependsOn(param.Show, param);
                    paramsToUnsubscribeFrom.UnionWith(mManager.ExpressionDependsOn(param.State, param));
                    foreach (ContentParameter paramToUnsubscribe in paramsToUnsubscribeFrom)
                    {
                        if (paramToUnsubscribe != null)
                        {
                            // Removing works with a new delegate because delegates with the same
                            // target and method compare equal.
                            paramToUnsubscribe.ValueChanged -= new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
                        }
                    }
                }
            } 
        }

        /// <summary>
        /// Derived pages must override this when they subscribe; the sender is either a changed
        /// parameter or this page for the first run.
        /// </summary>
        protected virtual void paramToSubscribe_ValueChanged(Object sender, ParameterValueChangedEventArgs e)
        {
            throw new NotImplementedException();
        }
		#endregion


	}
}
#pragma warning restore 1591
