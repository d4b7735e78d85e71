namespace Cognex.GalnoRia.DataMan.UIBase
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
    using Cognex.GalnoRia.DataMan.UIBase.Controls;

    /// <summary>
    /// Builds the dynamic parameter GUI of the developer pane: a tree node per parameter group,
    /// each with a group box holding one editor per parameter by kind (check box, drop-down list,
    /// number box, text box, read-only text) followed by the group boxes of its sub-groups.
    /// </summary>
    public static class DynamicGuiBuilder
    {
        /// <summary>Builds the node of group (usually a tree's RootDataObject); g measures the parameter names.</summary>
        public static TreeNode CreateGuiForParameters(ElementParameter group, Graphics g)
        {
            Janus2GroupBox groupBox = new Janus2GroupBox();
            string name = group.ParameterPathIdentifier.Length == 0 && group.ParameterTree != null ? group.ParameterTree.Name : group.Name;
            groupBox.Text = name;
            DynamicGuiTreeNode node = new DynamicGuiTreeNode(name, groupBox);
            groupBox.SuspendLayout();

            int labelWidth = 60;
            foreach (ElementParameter child in group.Children)
            {
                if (child is ContentParameter)
                    labelWidth = Math.Max(labelWidth, (int)Math.Ceiling(g.MeasureString(child.Name, groupBox.Font).Width) + 4);
            }
            foreach (ElementParameter child in group.Children)
            {
                ContentParameter parameter = child as ContentParameter;
                if (parameter != null)
                {
                    groupBox.Controls.Add(CreateEditor(parameter, labelWidth));
                }
                else
                {
                    DynamicGuiTreeNode childNode = (DynamicGuiTreeNode)CreateGuiForParameters(child, g);
                    node.Nodes.Add(childNode);
                    groupBox.Controls.Add(childNode.Janus2GroupBox);
                }
            }
            groupBox.ResumeLayout(false);
            groupBox.PerformLayout();
            return node;
        }

        /// <summary>The editor for a parameter's kind.</summary>
        private static Control CreateEditor(ContentParameter parameter, int labelWidth)
        {
            if (parameter is BooleanParameter)
                return new Janus2CheckBox((BooleanParameter)parameter, labelWidth);
            if (parameter is EnumerationParameter)
                return new Janus2ComboBox((EnumerationParameter)parameter, labelWidth);
            if (parameter is IntegerParameter)
                return new Janus2IntSelector((IntegerParameter)parameter, labelWidth);
            if (parameter is TextParameter)
                return new Janus2TextBox((TextParameter)parameter, labelWidth);
            return new Janus2ReadOnlyTextBox(parameter, labelWidth);
        }
    }
}
