using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace LannoVik.common
{
    /// <summary>
    /// 窗体缩放时按比例调整控件的位置和大小
    /// </summary>
    public class AutoSizeFormClass
    {
        /// <summary>窗体及各控件的初始位置和大小</summary>
        private Size oldSize;
        private Dictionary<Control, Rectangle> oldCtrl = new Dictionary<Control, Rectangle>();

        /// <summary>
        /// 记录窗体及各控件的初始位置和大小（在窗体 Load 中调用）
        /// </summary>
        public void controllInitializeSize(Form mForm)
        {
            oldSize = mForm.ClientSize;
            oldCtrl.Clear();
            AddControls(mForm);
        }

        private void AddControls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                oldCtrl[c] = c.Bounds;
                AddControls(c);
            }
        }

        /// <summary>
        /// 按窗体当前大小与初始大小的比例调整各控件
        /// </summary>
        public void controlAutoSize(Form mForm)
        {
            if (oldSize.Width == 0 || oldSize.Height == 0)
                return;
            float wScale = (float)mForm.ClientSize.Width / oldSize.Width;
            float hScale = (float)mForm.ClientSize.Height / oldSize.Height;
            foreach (KeyValuePair<Control, Rectangle> kv in oldCtrl)
            {
                Rectangle r = kv.Value;
                kv.Key.Bounds = new Rectangle((int)(r.Left * wScale), (int)(r.Top * hScale), (int)(r.Width * wScale), (int)(r.Height * hScale));
            }
        }
    }
}
