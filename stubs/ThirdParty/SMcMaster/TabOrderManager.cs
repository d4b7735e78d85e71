// Stand-in for the SMcMaster tab order helpers (third-party library): TabOrderManager numbers the
// tab order of a form's controls by their positions.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace SMcMaster
{
    /// <summary>Sets the TabIndex of every control below a container from the controls' positions.</summary>
    public class TabOrderManager
    {
        /// <summary>The order in which the controls of one container are numbered.</summary>
        public enum TabScheme
        {
            /// <summary>Row by row: top to bottom, and left to right within a row.</summary>
            AcrossFirst
        }

        private readonly Control mContainer;

        public TabOrderManager(Control container)
        {
            mContainer = container;
        }

        /// <summary>Numbers the controls of the container and of every nested container.</summary>
        public void SetTabOrder(TabScheme scheme)
        {
            SetTabOrder(mContainer, scheme);
        }

        private static void SetTabOrder(Control container, TabScheme scheme)
        {
            List<Control> controls = new List<Control>();
            foreach (Control control in container.Controls)
                controls.Add(control);
            // AcrossFirst: by top, then left, then the existing order (List.Sort is not stable).
            controls.Sort(delegate(Control a, Control b)
            {
                if (a.Top != b.Top)
                    return a.Top.CompareTo(b.Top);
                if (a.Left != b.Left)
                    return a.Left.CompareTo(b.Left);
                return a.TabIndex.CompareTo(b.TabIndex);
            });
            for (int i = 0; i < controls.Count; i++)
            {
                controls[i].TabIndex = i;
                SetTabOrder(controls[i], scheme);
            }
        }
    }

    /// <summary>The component that would give each control its own tab scheme; the program creates it and sets none.</summary>
    public class TabSchemeProvider : Component
    {
    }
}
