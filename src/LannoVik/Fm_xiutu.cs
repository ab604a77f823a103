/*
 * Loads up to nine chosen JPEG or PNG pictures into tiles in a scrolling panel, then writes the
 * ticked ones as numbered JPEGs into a chosen folder. Import runs from btn_Daoru_Click through
 * DoDaoRuThread to ThLoad_localImg on a background thread, which hands each tile and each progress
 * update to the UI thread. Processing runs from btn_chuli_Click to ThChuli on another background
 * thread, reading each tile's Tag (source path) and isChanged (tick state). The th field holds
 * whichever worker was started last, and the context menu sets or flips isChanged on every tile.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace LannoVik
{
    public partial class Fm_xiutu : Form
    {
        public Fm_xiutu()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Holds the most recently started worker thread, either the loader or the processor.
        /// </summary>
        Thread th = null;
        private void Fm_xiutu_Load(object sender, EventArgs e)
        {
            // A "custom" value of "0", "1" or "2" picks one of three resource icons; any other
            // value keeps the icon InitializeComponent loaded from the form's resources.
            if (common.Helper.GetValue("custom") == "0")
            {
                this.Icon = Properties.Resources.bitbug_favicon;
            }
            else if (common.Helper.GetValue("custom") == "1")
            {
                this.Icon = Properties.Resources.bitbug_favicon_xiaolongxia;
            }
            else if (common.Helper.GetValue("custom") == "2")
            {
                this.Icon = Properties.Resources.bitbug_favicon_tjb;
            }
        }

        /// <summary>
        /// Runs on the UI thread: it clears the log, disables both buttons and empties the panel
        /// before the loader starts, so tiles from an earlier import are removed first.
        /// </summary>
        private void DoDaoRuThread(List<string> img_list)
        {
            try
            {
                txt_info.Text = "";
                btn_Daoru.Enabled = false;
                btn_chuli.Enabled = false;
                flowLayoutPanel1.Controls.Clear();
                th = new Thread(delegate () { ThLoad_localImg(img_list); });
                // A background thread does not keep the process alive after the form closes.
                th.IsBackground = true;
                th.Start();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Runs on the worker thread and builds one tile per path; adding the tile and reporting
        /// progress go through Invoke and BeginInvoke onto the UI thread.
        /// </summary>
        private void ThLoad_localImg(List<string> img_list)
        {
            try
            {
                if (img_list.Count > 0)
                {
                    for (int i = 0; i < img_list.Count; i++)
                    {
                        UserControl2 uc = new UserControl2();

                        uc.isGouXuan = true;
                        uc.Text = Path.GetFileName(img_list[i]);
                        // A picture that cannot be read is logged and skipped, so the others
                        // still load.
                        try
                        {
                            Stream file_stream = common.Helper.FileToStream(img_list[i]);
                            uc.Image = Image.FromStream(file_stream);
                        }
                        catch (Exception ex)
                        {
                            this.Invoke(new Action(() => txt_info.AppendText(uc.Text + "加载失败：" + ex.Message + "\r\n")));
                            continue;
                        }
                        // Tag keeps the full source path; ThChuli later reopens the picture from
                        // it.
                        uc.Tag = img_list[i];
                        uc.CheckedChanged += Uc2_CheckedChanged;
                        AddKJDelegate add = new AddKJDelegate(addControl);
                        // Invoke waits until the tile is in the panel before the next picture is
                        // read.
                        flowLayoutPanel1.Invoke(add, new object[] { uc });
                        // The count is the picture's 1-based position in img_list, so with three
                        // paths the log shows 1/3, 2/3, 3/3; a skipped file leaves a gap in the
                        // numbers.
                        Run(i + 1, img_list.Count);
                    }
                }
            }
            catch (Exception)
            {
            }
            // These lines sit outside the try, so the buttons come back on even when the loop
            // throws.
            btn_Daoru.Enabled = true;
            btn_chuli.Enabled = true;
        }
        /// <summary>
        /// Writes each ticked, tagged tile in panel order; l counts only files written, so output
        /// is named 1(主图).jpg, 2(主图).jpg and so on. Only the 主图 mode writes anything.
        /// </summary>
        private void ThChuli()
        {
            try
            {
                int l = 0;
                // Only spaces are trimmed from the folder path.
                string savepath = txt_path.Text.Trim(' ');
                string logopath = Path.Combine(Path.GetTempPath(), "123.jpg");
                foreach (UserControl2 uc in flowLayoutPanel1.Controls)
                {
                    if (uc.Tag != null)
                    {
                        if (uc.isChanged)
                        {
                            if (rb_zhutu.Checked)
                            {
                                //主图处理
                                string savePath = Path.Combine(savepath, (l + 1) + "(主图).jpg");
                                // Example: an 800×900 source is saved unchanged, while 1200×800
                                // goes to CutForCustom with 1024, 1024 and 50 because its width
                                // reaches 1024.
                                Image oriImg = Image.FromFile(uc.Tag.ToString());

                                //宽高均小于1024时按原图保存
                                if (oriImg.Width < 1024 && oriImg.Height < 1024)
                                {
                                    oriImg.Save(savePath);
                                }
                                else
                                {
                                    Image newimg = common.Helper.CutForCustom(oriImg, logopath, 1024, 1024, 50);
                                    newimg.Save(savePath);
                                }
                                l++;
                            }
                        }
                    }
                }
                // An exception anywhere stops the loop and lands in the catch below; files already
                // written stay.
                lblchuli.Text = "处理结束！";
                //封闭图片
                if (cb_jinzhi.Checked)
                {
                    foreach (UserControl2 uc in flowLayoutPanel1.Controls)
                    {
                        if (uc.isChanged)
                        {
                            uc.isChanged = false;
                            uc.Enabled = false;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                lblchuli.Text = "处理失败：" + ex.Message;
            }
        }

        private void Uc2_CheckedChanged(object sender, EventArgs e)
        {

            UserControl2 uc = (UserControl2)sender;
            if (uc.isChanged)
            {
                string fp = uc.Tag.ToString();
            }
        }

        /// <summary>
        /// Lets the worker thread pass addControl to Invoke so the tile is added on the UI thread.
        /// </summary>
        private delegate void AddKJDelegate(UserControl2 u2);
        private void addControl(UserControl2 uc2)
        {
            this.flowLayoutPanel1.Controls.Add(uc2);
        }
        private delegate void MyDelegate(int s, int total);
        /// <summary>
        /// BeginInvoke queues the updates without waiting; if a control's handle does not exist
        /// yet, that update is dropped.
        /// </summary>
        private void Run(int s, int total)
        {
            MyDelegate myDelegate = new MyDelegate(txtshow);
            if (this.txt_info.IsHandleCreated) this.txt_info.BeginInvoke(myDelegate, new object[] { s, total });
            MyDelegate myDelegate1 = new MyDelegate(pbshow);
            if (this.pb_Jindu.IsHandleCreated) this.pb_Jindu.BeginInvoke(myDelegate1, new object[] { s, total });
        }

        private void Run1(int s, int total)
        {
            MyDelegate myDelegate = new MyDelegate(txtshow1);
            if (this.txt_info.IsHandleCreated) this.txt_info.BeginInvoke(myDelegate, new object[] { s, total });
        }

        /// <summary>
        /// Example: s = 2, total = 5 appends "正在加载第2/5张图片".
        /// </summary>
        private void txtshow(int s, int total)
        {
            this.txt_info.AppendText("正在加载第" + s + "/" + total + "张图片" + "\r\n");
        }
        private void txtshow1(int s, int total)
        {
            this.txt_info.AppendText("正在处理第" + s + "/" + total + "张图片" + "\r\n");
        }
        private void pbshow(int s, int total)
        {

            // Maximum is set before Value so that Value, which runs from 1 to total, lies in range
            // when it is assigned.
            this.pb_Jindu.Maximum = total;
            this.pb_Jindu.Value = s;
        }

        private void btn_xuanze_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fb = new FolderBrowserDialog();
            // Cancelling leaves the current path unchanged.
            if (fb.ShowDialog() == DialogResult.OK)
            {
                this.txt_path.Text = fb.SelectedPath;
            }
        }

        private void btn_Daoru_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog openFileDialog1 = new OpenFileDialog();//选择图片文件
                openFileDialog1.Filter = "图像文件(*.jpg;*.jpeg;*.png)|*.jpg;*.jpeg;*.png";
                //打开选择图片框
                openFileDialog1.Multiselect = true;
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    //导入的图片路径
                    List<string> file_list = openFileDialog1.FileNames.ToList();                   
                    // Between one and nine files proceed; ten or more only show the limit message.
                    if(file_list.Count>0 && file_list.Count <= 9)
                    {
                        if (cb_guolv.Checked)
                        {
                            // Walks backwards so that removing item c does not shift the items
                            // still to be checked.
                            for (int c = file_list.Count - 1; c >= 0; c--)
                            {
                                Image myImg;
                                // An unreadable file stays in the list; the loader names it and skips it.
                                try { myImg = Image.FromFile(file_list[c]); }
                                catch (Exception) { continue; }
                                // Drops any picture whose width or height is 1 pixel or less; for
                                // example a 1×300 image is removed and a 2×2 image is kept.
                                if (!(myImg.Width > 1)||!(myImg.Height > 1))
                                {
                                    file_list.Remove(file_list[c]);
                                }
                            }
                        }
                        DoDaoRuThread(file_list);
                    }
                    else
                    {
                        MessageBox.Show("图片最多可选择9张");
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void btn_chuli_Click(object sender, EventArgs e)
        {
            // Only an empty path is refused; the folder is not checked for existence here.
            if (!string.IsNullOrEmpty(txt_path.Text))
            {
                lblchuli.Visible = true;
                th = new Thread(delegate () { ThChuli(); });
                th.IsBackground = true;
                th.Start();
            }
            else
            {
                MessageBox.Show("请填写保存图片路径！");
            }
        }

        private void 全选ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Every control in the panel is cast to UserControl2; addControl is the only place
            // that adds controls to it.
            foreach (UserControl2 uc in flowLayoutPanel1.Controls)
            {
                uc.isChanged = true;
            }
        }

        private void 全不选ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (UserControl2 uc in flowLayoutPanel1.Controls)
            {
                uc.isChanged = false;
            }
        }

        /// <summary>
        /// Flips each tile's tick, so ticked tiles become unticked and the rest become ticked.
        /// </summary>
        private void 反选ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (UserControl2 uc in flowLayoutPanel1.Controls)
            {
                if (uc.isChanged)
                {
                    uc.isChanged = false;
                }
                else
                {
                    uc.isChanged = true;
                }
            }
        }
    }
}
