// Stand-in for the scanning board's API, not the real device: the panel that frames are drawn on.
using System.Windows.Forms;

namespace CZM.Sdoct.Coreco.Api
{
    public class Panel : System.Windows.Forms.Panel
    {
        bool backgroundRepaint = true;

        /// <summary>False skips painting the background, which the frame covers anyway.</summary>
        public bool BackgroundRepaint
        {
            get { return backgroundRepaint; }
            set { backgroundRepaint = value; }
        }

        public bool DoubleBuffering
        {
            get { return DoubleBuffered; }
            set { DoubleBuffered = value; }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (backgroundRepaint)
                base.OnPaintBackground(e);
        }
    }
}
