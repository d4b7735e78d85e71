/*
 * A ListView that paints through a double buffer and drops WM_ERASEBKGND notifications before the
 * base handler sees them.
 */
using System.Windows.Forms;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    public class DoubleBufferedListView : ListView
    {
        public const int WM_ERASEBKGND = 0x0014;

        public DoubleBufferedListView()
        {
            DoubleBuffered = true;

            // Without this style, WinForms never calls OnNotifyMessage, so the filter below would
            // not run.
            SetStyle(ControlStyles.EnableNotifyMessage, true);

        }
        protected override void OnNotifyMessage(Message m)
        {
            //Filter out the WM_ERASEBKGND message
            if (m.Msg != WM_ERASEBKGND)
            {
                base.OnNotifyMessage(m);
            }
        }
    }
}
