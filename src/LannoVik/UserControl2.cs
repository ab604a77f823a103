using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LannoVik
{
    /// <summary>
    /// 图片缩略图控件（图片 + 勾选框）
    /// </summary>
    public partial class UserControl2 : UserControl
    {
        /// <summary>勾选状态改变</summary>
        public event EventHandler CheckedChanged;

        /// <summary>点击图片是否同时勾选</summary>
        public bool isGouXuan = false;

        public UserControl2()
        {
            InitializeComponent();
        }

        /// <summary>是否已勾选</summary>
        public bool isChanged
        {
            get { return checkBox1.Checked; }
            set { checkBox1.Checked = value; }
        }

        /// <summary>显示的图片</summary>
        public Image Image
        {
            get { return pictureBox1.Image; }
            set { pictureBox1.Image = value; }
        }

        /// <summary>显示的文字</summary>
        [Browsable(true)]
        public override string Text
        {
            get { return checkBox1.Text; }
            set { checkBox1.Text = value; }
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckedChanged != null)
                CheckedChanged(this, e);
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            if (isGouXuan)
                checkBox1.Checked = !checkBox1.Checked;
        }
    }
}
