/*
 * Shows product pictures as tickable tiles and records each ticked picture into a picture group.
 * The pictures come from Form1's static address lists and from files the user picks. A background
 * thread opens or downloads each picture in order, builds a tile, and hands the tile and progress
 * text to the UI thread. Ticking a tile takes the group from the radio buttons and appends the
 * address to the matching list, which is the same list object Form1 holds. It then reports the
 * address through the addRows delegate. Closing the form sets a flag that stops the loader.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Remoting;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace LannoVik
{
    public partial class EditImg : Form
    {
        /// <summary>
        /// Addresses loaded by the show-existing button; Load rebuilds it from the main and SKU
        /// groups only.
        /// </summary>
        List<string> list_All = new List<string>();

        /// <summary>
        /// After Load these fields point at Form1's static list objects rather than copies, so
        /// every Add or Clear done in this form also changes Form1's lists.
        /// </summary>
        List<string> listzhutu = new List<string>();
        List<string> listxiangqing = new List<string>();
        #region
        List<string> list_SKUTu = new List<string>();//SKU
        List<string> list_zhengTiTu = new List<string>();//整体款式图
        List<string> list_xiJieTu = new List<string>();//细节做工图
        List<string> list_gongNengTu = new List<string>();//功能卖点图
        List<string> list_ChuanzhuoxiaoguoTu = new List<string>();//穿着效果图
        List<string> list_ZhengtikuanshiTu = new List<string>();
        #endregion
        string split1 = "*M*-*FG2*";//图片分隔标识
        public delegate void ClearImgList(string type_str);
        public delegate void ClearAllImgList();
        public delegate void AddRow(string c1, string c2);
        /// <summary>
        /// Called for each ticked picture with the group name and address, without a null check, so
        /// the creator must assign it before the user ticks a tile.
        /// </summary>
        public AddRow addRows;
        /// <summary>
        /// Invoked by the clear-selected button with the checked group's name; it must be assigned
        /// before that button is clicked.
        /// </summary>
        public ClearImgList clearImg_list;

        /// <summary>
        /// Invoked by the clear-all button; it must be assigned before that button is clicked.
        /// </summary>
        public ClearAllImgList clearAllImg_list;
        /// <summary>
        /// One-shot flag: once the cbAgain setting has cleared the group lists, this becomes 1 and
        /// no later tick clears them again in this instance.
        /// </summary>
        public int count = 0;
        public static string Setuppicture = "";
        string Local_ImgPath = "";
        /// <summary>
        /// Set to "1" when the form closes; the loader thread polls it so a running load ends.
        /// </summary>
        string load_state = "";
        public EditImg()
        {
            InitializeComponent();
        }

        private void EditImg_Load(object sender, EventArgs e)
        {
            // A setting value other than "0", "1" or "2" leaves the icon set in the designer.
            switch (LannoVik.common.Helper.GetValue("custom"))
            {
                case "0":
                    this.Icon = LannoVik.Properties.Resources.bitbug_favicon;
                    break;
                case "1":
                    this.Icon = LannoVik.Properties.Resources.bitbug_favicon_xiaolongxia;
                    break;
                case "2":
                    this.Icon = LannoVik.Properties.Resources.bitbug_favicon_tjb;
                    break;
            }
            list_All.Clear();
            string spuid = Form1.cataid;
            listzhutu = Form1.list_ZhuTu;
            Dictionary<string, string> saleServices = new Dictionary<string, string>();
            string str = "";
            // Joins the keys with commas and then drops the trailing comma, e.g. keys A and B give
            // "A,B," and then "A,B".
            foreach (var item in saleServices.Keys)
            {
                str += item + ",";
            }
            if (!string.IsNullOrWhiteSpace(str))
            {
                str = str.Remove(str.LastIndexOf(","), 1);
            }
            char[] charSplit1 = { ',' };
            string[] txt2 = str.Split(charSplit1);
            // This branch reads indexes 1 to 3, so it needs at least four names.
            if (txt2.Length > 0 && txt2[0] != "")
            {
                radioButton2.Text = txt2[0];
                radioButton4.Text = txt2[1];
                radioButton5.Text = txt2[2];
                radioButton6.Text = txt2[3];

            }
            else
            {
                radioButton2.Text = "商品详情图";
                radioButton4.Text = "商品详情图2";
                radioButton5.Text = "商品详情图3";
                radioButton6.Text = "商品详情图4";
            }



            listxiangqing = Form1.list_XiangQingTu;

            list_SKUTu = Form1.list_SKUTu;
            list_zhengTiTu = Form1.list_zhengTiTu;
            list_xiJieTu = Form1.list_xiJieTu;
            list_gongNengTu = Form1.list_gongNengTu;
            list_ChuanzhuoxiaoguoTu = Form1.list_ChuanzhuoxiaoguoTu;
            list_ZhengtikuanshiTu = Form1.list_ZhengtikuanshiTu;

            list_xiJieTu = Form1.list_xiJieTu;
            listxiangqing = Form1.list_XiangQingTu;
            // lv_img_count is read during Load, so a caller must set it before the form is first
            // shown for it to take effect.
            if (lv_img_count == 0)
            {
            // An empty group falls back to Form1's _kelong list of the same group, so some
            // pictures are still shown.
            if (listzhutu.Count > 0)
            {
                list_All.AddRange(listzhutu);
            }
            else
            {
                list_All.AddRange(Form1.list_ZhuTu_kelong);
            }
            if (list_SKUTu.Count > 0)
            {
                list_All.AddRange(list_SKUTu);
            }
            else
            {
                list_All.AddRange(Form1.list_SKUTu_kelong);
            }
            }
            else {

                // With a non-zero count the lists are used as they are, even when empty.
                list_All.AddRange(listzhutu);
                list_All.AddRange(list_SKUTu);
            }

        }
        private void TheadLoadImg(List<string> list_Img)
        {
            try
            {
                // This runs on the loader thread, so the controls are set on the UI thread.
                this.Invoke(new Action(() =>
                {
                    txtLoadJd.AppendText("图片数量：" + list_Img.Count + "\r\n");
                    PbJinDu.Maximum = 1;
                    PbJinDu.Maximum = list_Img.Count;
                }));
                for (int i = 0; i < list_Img.Count; i++)
                {
                    // The flag is checked before and after each picture, but a download already
                    // under way still runs to its end.
                    if (load_state == "1")
                    {
                        return;
                    }
                   
                        // The tile is built on this worker thread and only added to the panel on
                        // the UI thread through addControl.
                        UserControl2 uc21 = new UserControl2();
                    // Any text containing a scheme anywhere is fetched over HTTP. Everything else
                    // is treated as a file path. A picture that cannot be loaded is logged and
                    // skipped, so the ones after it still load.
                    try
                    {
                    if (list_Img[i].Contains("http://") || list_Img[i].Contains("https://"))
                    {
                        
                            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(common.HttpHelper.SiteUrl(list_Img[i]));
                            request.Method = "GET";
                            HttpWebResponse response = null;
                            response = (HttpWebResponse)request.GetResponse();
                            StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
                            // The body is copied into memory and rewound to 0, because CopyTo
                            // leaves the position at the end and Image.FromStream reads from the
                            // current position.
                            Stream stream = new MemoryStream();
                            response.GetResponseStream().CopyTo(stream);
                            response.Close();
                            stream.Position = 0;
                            uc21.Image = Image.FromStream(stream);
                            // The "(n)" prefix is parsed back by Uc2_CheckedChanged. n is the
                            // 1-based position in the load list, for example "(3)" for the third
                            // picture. All the text after the first ')' is kept as the picture
                            // address.
                            uc21.Text = "(" + (i + 1).ToString() + ")" + list_Img[i];
                            uc21.CheckedChanged += new EventHandler(Uc2_CheckedChanged);
                    }
                    else
                    {
                        uc21.Image = Image.FromFile(list_Img[i]);
                        uc21.Text = "(" + (i + 1).ToString() + ")" + Path.GetFullPath(list_Img[i]);
                        uc21.CheckedChanged += new EventHandler(Uc2_CheckedChanged);
                    }
                    }
                    catch (Exception ex)
                    {
                        // Invoke waits for the UI thread, so the captured i still holds the
                        // failing index when the message is written.
                        this.Invoke(new Action(() => txtLoadJd.AppendText("图" + (i + 1) + "-加载失败：" + ex.Message + "\r\n")));
                        continue;
                    }
                    if (load_state == "1")
                    {
                        return;
                    }
                    // Invoke blocks until the tile is added, so tiles appear in list order; Run
                    // then posts the progress without waiting.
                    AddKJDelegate add = addControl;
                    flowLayoutPanel1.Invoke(add, uc21);
                    Run(i + 1, list_Img.Count);
                }
            }
            catch (Exception ex)
            {
            }
        }
        private void Uc2_CheckedChanged(Object sender, EventArgs e)
        {
            // With the cbAgain setting at "1", the first tick empties every group list, and so
            // Form1's lists too, before anything is added.
            if (LannoVik.common.Helper.GetValue("cbAgain") == "1")
            {
                //清空数组
                if (count == 0)
                {
                    listzhutu.Clear(); list_SKUTu.Clear();
                    list_ChuanzhuoxiaoguoTu.Clear(); list_ZhengtikuanshiTu.Clear();
                    list_xiJieTu.Clear(); listxiangqing.Clear();
                    count++;
                }
            }
            UserControl2 uc2 = (UserControl2)sender;
            // Nothing is logged or recorded unless uc2.isChanged is true.
            if (uc2.isChanged)
            {
                string str = uc2.Text;
                // GetZhongjianStr is called with "(" and ")" as delimiters to take the n that
                // TheadLoadImg put at the front of the text.
                string new_count = LannoVik.common.Helper.GetZhongjianStr(str, "(", ")", "", "", 1, 1);
                string type = JudgeChecked();
                string txt1 = "图" + new_count + "-";
                string txt2 = "已加入" + type;
                txtLoadJd.AppendText(txt1 + txt2 + "\r\n");
                if (str.Contains("http://") || str.Contains("https://"))
                {
                    // Drops everything up to the first ')', e.g. "(3)" plus an address leaves just
                    // the address.
                    str = str.Substring(str.IndexOf(')') + 1);
                    AddImgList(type, str);
                    addRows(type, str);
                }
                else
                {
                    // For local files the group is picked by a fixed name per radio button, not by
                    // the button's text; later checks override earlier ones.
                    string type_name = "";
                    if (radioButton2.Checked == true)
                        type_name = "穿着效果图";
                    if (radioButton4.Checked == true)
                        type_name = "整体款式图";
                    if (radioButton5.Checked == true)
                        type_name = "细节做工图";
                    if (radioButton6.Checked == true)
                        type_name = "产品介绍图";
                    str = str.Substring(str.IndexOf(')') + 1);
                    // An empty type_name means the main or SKU button is checked, so the name from
                    // JudgeChecked is used.
                    if (type_name == "")
                    {
                        AddImgList(type, str);
                    }
                    else
                    {
                        AddImgList(type_name, str);
                    }
                    // addRows gets the name from JudgeChecked even when the list was chosen by
                    // type_name.
                    addRows(type, str);

                    // Setuppicture is static, so it keeps growing across instances of this dialog.
                    // Entries are joined by split1 in tick order; str is already the full path.
                    if (Setuppicture != "")
                    {
                        Setuppicture += split1 + str;
                    }
                    else
                    {
                        Setuppicture = str;
                    }
                    // Saved on every local-file tick; it is empty when the main or SKU button is
                    // checked.
                    LannoVik.common.Helper.SaveValue("type_name", type_name);
                }
            }


        }
        private delegate void AddKJDelegate(UserControl2 u2);
        /// <summary>
        /// Only ever called through Invoke, because controls must be added on the thread that owns
        /// the panel.
        /// </summary>
        void addControl(UserControl2 uc2)
        {
            flowLayoutPanel1.Controls.Add(uc2);
        }

        /// <summary>
        /// Each update is posted only if its control's handle exists; otherwise it is skipped and
        /// no error is raised.
        /// </summary>
        void Run(int s, int total)
        {
            MyDelegate shows = new MyDelegate(txtshow);
            if (txtLoadJd.IsHandleCreated)
                txtLoadJd.BeginInvoke(shows, s, total);
            MyDelegate showspb = new MyDelegate(pbshow);
            if (PbJinDu.IsHandleCreated)
                PbJinDu.BeginInvoke(showspb, s, total);

        }

        void RunPd(int s, int total)
        {
            MyDelegate showspb = new MyDelegate(pbshow);
            if (PbJinDu.IsHandleCreated)
                PbJinDu.BeginInvoke(showspb, s, total);

        }
        private delegate void MyDelegate(int s, int total);
        void txtshow(int s, int total)
        {
            txtLoadJd.AppendText("正在加载第" + s + "/" + total + "个图片" + "\r\n");

        }

        /// <summary>
        /// Maximum is set before Value so Value stays in range, e.g. total 4 and s 4 gives a full
        /// bar.
        /// </summary>
        void pbshow(int s, int total)
        {
            PbJinDu.Maximum = total;
            PbJinDu.Value = s;
        }

        /// <summary>
        /// Clears the panel, log and bar, then loads list_All on a new thread.
        /// </summary>
        private void btnShowHave_Click(object sender, EventArgs e)
        {
            try
            {
                flowLayoutPanel1.Controls.Clear();
                txtLoadJd.Text = "";
                PbJinDu.Value = 0;
                DoThread(list_All);

            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// The thread is a background thread, so an unfinished load does not keep the process
        /// alive.
        /// </summary>
        private void DoThread(List<string> list_img)
        {
            try
            {
                Thread thread = new Thread(new ThreadStart(() => TheadLoadImg(list_img)));
                thread.IsBackground = true;
                thread.Start();
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Read by EditImg_Load to choose whether empty main and SKU groups fall back to Form1's
        /// _kelong lists.
        /// </summary>
        public int lv_img_count = 0;
        private void btnImportLocalImg_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Multiselect = true;//该值确定是否可以选择多个文件
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                string[] files = openFileDialog.FileNames;//获取所有选择的文件的绝对路径集合
                string[] files1 = openFileDialog.SafeFileNames;
                // Strips the file name from the first full path to get its folder, e.g.
                // "C:\pics\a.jpg" minus "a.jpg" gives "C:\pics\".
                Local_ImgPath = files[0].Replace(files1[0], "");
                    // With cbAll ticked, the existing groups are loaded ahead of the chosen files:
                    // main, wearing effect, overall style, detail, detail page and SKU. Each empty
                    // group falls back to its _kelong list.
                    if (cbAll.Checked == true)
                    {
                        flowLayoutPanel1.Controls.Clear();
                        txtLoadJd.Text = "";
                        PbJinDu.Value = 0;
                        //本地图片与现有图片都显示
                        List<string> list0 = new List<string>();

                        if (listzhutu.Count > 0)
                        {
                            list0.AddRange(listzhutu);
                        }
                        else
                        {
                            list0.AddRange(Form1.list_ZhuTu_kelong);
                        }
                        if (list_ChuanzhuoxiaoguoTu.Count > 0)
                        {
                            list0.AddRange(list_ChuanzhuoxiaoguoTu);
                        }
                        else
                        {
                            list0.AddRange(Form1.list_ChuanzhuoxiaoguoTu_kelong);
                        }

                        if (list_ZhengtikuanshiTu.Count > 0)
                        {
                            list0.AddRange(list_ZhengtikuanshiTu);
                        }
                        else
                        {
                            list0.AddRange(Form1.list_ZhengtikuanshiTu_kelong);
                        }
                        if (list_xiJieTu.Count > 0)
                        {
                            list0.AddRange(list_xiJieTu);
                        }
                        else
                        {
                            list0.AddRange(Form1.list_xiJieTu_kelong);
                        }
                        if (listxiangqing.Count > 0)
                        {
                            list0.AddRange(listxiangqing);
                        }
                        else
                        {
                            list0.AddRange(Form1.list_XiangQingTu_kelong);
                        }
                        if (list_SKUTu.Count > 0)
                        {
                            list0.AddRange(list_SKUTu);
                        }
                        else
                        {
                            list0.AddRange(Form1.list_SKUTu_kelong);
                        }
                        // Files come last, so numbering runs on from the existing pictures, e.g.
                        // with five addresses already in list0 the first file is shown as "(6)".
                        list0.AddRange(files.ToList());
                        DoThread(list0);
                    }
                    else
                    {
                        // Without cbAll only the chosen files are loaded, numbered from (1).
                        flowLayoutPanel1.Controls.Clear();
                        txtLoadJd.Text = "";
                        PbJinDu.Value = 0;
                        DoThread(files.ToList());
                    }

                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Later checks override earlier ones, so SKU wins if several are checked; with none
        /// checked the result is empty. The four extra buttons give their text plus "图".
        /// </summary>
        private string JudgeChecked()
        {
            string type = "";
            //主图
            if (radioButton1.Checked == true)
                type = "主图";


            if (radioButton2.Checked == true)
                type = radioButton2.Text + "图";
            if (radioButton4.Checked == true)
                type = radioButton4.Text + "图";
            if (radioButton5.Checked == true)
                type = radioButton5.Text + "图";
            if (radioButton6.Checked == true)
                type = radioButton6.Text + "图";


            if (radioButton3.Checked == true)
                type = "SKU图";
            return type;
        }

        /// <summary>
        /// A name matching no case is ignored, so nothing is added for it. The product introduction
        /// name is stored in listxiangqing.
        /// </summary>
        private void AddImgList(string type, string url)
        {
            switch (type)
            {
                case "主图":
                    listzhutu.Add(url);
                    break;
                case "SKU图":
                    list_SKUTu.Add(url);
                    break;
                case "穿着效果图":
                    list_ChuanzhuoxiaoguoTu.Add(url);
                    break;
                case "整体款式图":
                    list_ZhengtikuanshiTu.Add(url);
                    break;
                case "细节做工图":
                    list_xiJieTu.Add(url);
                    break;
                case "产品介绍图":
                    listxiangqing.Add(url);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Delegates the clearing to the creator's handler; this form's own lists are only changed
        /// by whatever that handler does to the shared objects.
        /// </summary>
        private void btnClearAll_Click(object sender, EventArgs e)
        {
            clearAllImg_list();
        }

        /// <summary>
        /// Passes the same group name that ticking would use, so the handler can match it to a
        /// list.
        /// </summary>
        private void btnClearSelect_Click(object sender, EventArgs e)
        {
            string type = JudgeChecked();
            clearImg_list(type);
        }

        /// <summary>
        /// Only sets the flag; the loader thread notices it at its next check.
        /// </summary>
        private void EditImg_FormClosed(object sender, FormClosedEventArgs e)
        {
            load_state = "1";
        }
    }
}
