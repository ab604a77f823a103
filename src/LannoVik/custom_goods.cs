/*
 * Edits the color options, size options and per-combination SKU rows of one goods record, then
 * writes them back to a SQLite table. The constructor reads the current record from
 * Form1.Tag_dr_cugoods, splits its packed strings on two marker strings, downloads or loads each
 * picture, binds the rows to the grid and builds a text box for each option. Focus handlers
 * remember the selected box and its text before editing. Leaving a box renames matching rows, or
 * generates rows for a box that started empty. Delete buttons act on the remembered box and
 * rebuild the panels so box names match list indexes. Saving joins everything back with the same
 * markers and updates the record by id.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using LannoVik.common;
using MoGuJie.Properties;

namespace LannoVik
{
    /// <summary>
    /// 自定义SKU编辑器
    /// </summary>
    public class custom_goods : Form
    {
        /// <summary>
        /// 商品集合
        /// </summary>
        public System.Collections.Generic.List<System.Collections.Hashtable> list_hs = new System.Collections.Generic.List<System.Collections.Hashtable>();
        #region 委托
        public ShowMain showmian;
        public ChangeLv changelv;
        /// <summary>
        /// Called after a successful save, so it must be assigned before the save button is used.
        /// </summary>
        public Bind bind;
        /// <summary>
        /// sku二级数据集合
        /// </summary>
        string[] skuStrs;
        /// <summary>
        /// 颜色分类集合
        /// </summary>
        string[] strs_guige1;
        /// <summary>
        /// 尺寸规格集合
        /// </summary>
        string[] strs_guige2;
        /// <summary>
        /// 颜色分类文本框计数器
        /// </summary>
        private int i1 = 0;
        /// <summary>
        /// 尺寸规格计数器
        /// </summary>
        private int i2 = 0;
        /// <summary>
        /// 类目
        /// </summary>
        private string cataid = "";
        /// <summary>
        /// 尺寸规格集合
        /// </summary>
        System.Collections.Generic.List<string> guige2 = new System.Collections.Generic.List<string>();
        /// <summary>
        /// 颜色分类集合
        /// </summary>
        System.Collections.Generic.List<guige1_c> guige1 = new System.Collections.Generic.List<guige1_c>();
        /// <summary>
        /// 临时sku数据集合
        /// </summary>
        System.ComponentModel.BindingList<skustr> skustrs = new System.ComponentModel.BindingList<skustr>();
        /// <summary>
        /// 临时sku数据集合
        /// </summary>
        System.Collections.Generic.List<skustr> skustrs1 = new System.Collections.Generic.List<skustr>();
        /// <summary>
        /// Set around user-started additions and edits. Addguige1 and Addguige2 skip adding to
        /// their lists when this is true and the text is non-empty.
        /// </summary>
        bool IsByYou = false;
        /// <summary>
        /// 单个SKU分隔符
        /// </summary>
        string split1 = "*M*-*FG2*";

        /// <summary>
        /// SKU商家编码之间的分隔符
        /// </summary>
        string split2 = "*M*-*FG3*";
        /// <summary>
        /// 临时名称
        /// </summary>
        private string nowname = "";
        /// <summary>
        /// 临时文本
        /// </summary>
        private string nowtext = "";
        /// <summary>
        /// 临时图片路径
        /// </summary>
        private string nowpic = "";

        /// <summary>
        /// Image that goes with nowpic for the color being edited. It is copied into the rows and
        /// the picture box.
        /// </summary>
        private System.Drawing.Image nowskup;

        /// <summary>
        /// Main picture, used for rows and colors that have no picture of their own ("--" in the
        /// stored data).
        /// </summary>
        private System.Drawing.Image zhutu;
        /// <summary>
        /// 是否删除时重建
        /// </summary>
        private bool isRE = false;
        /// <summary>
        /// 主图路径
        /// </summary>
        private string zhupic = "";
        /// <summary>
        /// 编号
        /// </summary>
        private string goods_no = "";
        #endregion
        #region 构造方法
        /// <summary>
        /// 构造方法
        /// </summary>
        public custom_goods(string db)
        {
            InitializeComponent();
            // Only the designer columns are shown, and they bind by DataPropertyName. skustr.code,
            // prize_o and is_onsale therefore have no column, and the hidden 单买价格 column has no
            // binding.
            dataGridView2.AutoGenerateColumns = false;
            guige1 = new System.Collections.Generic.List<guige1_c>();
            guige2 = new System.Collections.Generic.List<string>();
            skustrs1 = new System.Collections.Generic.List<skustr>();
            // Only the part before the first '—' is used, as the database path for the save.
            string[] data = db.Split('—');
            dbpath = data[0];
            // 查询数据
            // A grid that did not load whole cannot be saved over the stored SKUs.
            btn_save.Enabled = FillSKUData(dataGridView2, Form1.Tag_dr_cugoods.ItemArray[12].ToString(), Form1.Tag_dr_cugoods.ItemArray[10].ToString(), Form1.Tag_dr_cugoods.ItemArray[11].ToString());
        }
        #endregion

        #region 方法
        /// <summary>
        /// 往DGV里填充数据
        /// </summary>
        public bool FillSKUData(DataGridView dgv, string skuData, string guige1, string guige2)
        {
            // Line breaks are removed before splitting so they do not end up inside fields.
            // RemoveEmptyEntries drops empty pieces, such as the one after a trailing split1.
            skuStrs = skuData.Replace("\n", "").Replace("\r", "").Split(new[] { split1 }, StringSplitOptions.RemoveEmptyEntries);
            strs_guige1 = guige1.Replace("\n", "").Replace("\r", "").Split(new[] { split1 }, StringSplitOptions.RemoveEmptyEntries);
            strs_guige2 = guige2.Replace("\n", "").Replace("\r", "").Split(new[] { split1 }, StringSplitOptions.RemoveEmptyEntries);
            goods_no = Form1.Tag_dr_cugoods.ItemArray[0].ToString();
            string skup = Form1.Tag_dr_cugoods.ItemArray[14].ToString();

            #region 主图
            string[] t1 = null;
            // Only t1[0] is used. It is the main picture path and the fallback wherever a row or
            // color holds "--".
            t1 = Helper.splitSpecial(skup, "*M*-*FG2*", true);
            zhupic = t1[0].ToString();
            #endregion

            try
            {
                // Every load happens inside one try. A failed download or unreadable file anywhere
                // is shown and returns false, which can leave the grid and option boxes only
                // partly filled.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(HttpHelper.SiteUrl(zhupic));
                request.Method = "GET";
                HttpWebResponse response = null;
                response = (HttpWebResponse)request.GetResponse();
                StreamReader sr = new StreamReader(response.GetResponseStream(),
                    System.Text.Encoding.UTF8);
                // The body is copied into memory and rewound before decoding. The Image then reads
                // from a stream that stays open after the response is closed, and Position = 0
                // undoes the copy's move to the end.
                Stream strem = new MemoryStream();
                response.GetResponseStream().CopyTo(strem);
                response.Close();
                strem.Position = 0;
                zhutu = Image.FromStream(strem);
                //遍历所有SKU数据
                foreach (string sku in skuStrs)
                {
                    // Fields are read by position in the order btn_save_Click writes them: code,
                    // color, size, pic, prize_n, prize_o, stock, encode, is_onsale.
                    skustr skustrsss = new skustr();
                    string[] sku_str = sku.Split(new[] { split2 },
                        StringSplitOptions.RemoveEmptyEntries);
                    int rowindex = dgv.Rows.Add();
                    skustrsss.code = sku_str[0];
                    // "0" and "--" both mean no color. Both become "--", which the delete and add
                    // methods treat as the placeholder value.
                    skustrsss.color = sku_str[1] == "--" || sku_str[1] == "0" ? "--" : sku_str[1];
                    skustrsss.size = sku_str[2] == "--" || sku_str[2] == "0" ? "--" : sku_str[2];
                    // A row with no own picture falls back to the main picture path.
                    skustrsss.pic = sku_str[3].ToString() == "--" ? t1[0].ToString() : sku_str[3].ToString();
                    skustrsss.prize_n = sku_str[4].ToString();
                    skustrsss.prize_o = sku_str[5].ToString();
                    skustrsss.stock = sku_str[6].ToString();
                    skustrsss.is_onsale = sku_str[8].ToString();
                    skustrsss.encode = sku_str[7].ToString();
                    //图片处理
                    if (skustrsss.pic.Contains("//"))
                    {
                        if (!skustrsss.pic.Contains("http"))
                            skustrsss.pic = "http:" + skustrsss.pic;
                        request = (HttpWebRequest)WebRequest.Create(HttpHelper.SiteUrl(skustrsss.pic));
                        request.Method = "GET";
                        response = null;
                        response = (HttpWebResponse)request.GetResponse();
                        sr = new StreamReader(response.GetResponseStream(),
                            System.Text.Encoding.UTF8);
                        strem = new MemoryStream();
                        response.GetResponseStream().CopyTo(strem);
                        response.Close();
                        strem.Position = 0;
                        skustrsss.skup = Image.FromStream(strem);
                    }
                    else
                    {
                        skustrsss.skup = Image.FromFile(skustrsss.pic);
                    }
                    skustrs1.Add(skustrsss);
                }
                // The BindingList wraps skustrs1 rather than copying it, so rows added or removed
                // through skustrs change skustrs1 too. Edits in the grid reach the skustr objects
                // through binding.
                skustrs = new System.ComponentModel.BindingList<skustr>(skustrs1);
                dataGridView2.DataSource = skustrs;

                foreach (string guige in strs_guige1)
                {
                    string[] ge = guige.Split(new[] { split2 }, StringSplitOptions.RemoveEmptyEntries);

                    // Two or more parts give a name and a picture. One part gives a name shown
                    // with the main picture. A piece with no parts adds no box.
                    if (ge.Count<string>() > 1)
                    {
                        if (ge[1].Contains("//"))
                        {
                            if (!ge[1].Contains("http"))
                                ge[1] = "http:" + ge[1];
                        }
                        else if (ge[1] == "--")
                        {
                            // "--" means the color has no own picture, so the main picture path is
                            // used.
                            ge[1] = t1[0].ToString();
                        }
                        Addguige1(ge[0], ge[1]);
                    }
                    else if (ge.Count<string>() == 1)
                    {
                        Addguige1(ge[0], t1[0].ToString());
                    }
                }

                foreach (string guige in strs_guige2)
                {
                    string[] ge = guige.Split(new[] { split2 }, StringSplitOptions.RemoveEmptyEntries);
                    // Sizes carry no picture, so only the first part is used.
                    Addguige2(ge[0]);
                }

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }
        #endregion

        #region 一级规格
        private void button1_Click(object sender, EventArgs e)
        {
            IsByYou = true;
            Addguige1("", "");
            IsByYou = false;
        }

        private void Addguige1(string text, string pic)
        {
            // Boxes sit in columns 360 px apart, four to a row, with rows 50 px apart. For i1 = 5:
            // PY1 = 30 + 1*360 = 390 and PY2 = 1*50 + 80 = 130. For i1 below 4 the branch below
            // would give the same values.
            int PY1 = 30 + i1 * 360;
            int PY2 = 80;
            int PY3 = 280 + i1 * 360;
            int PY4 = 76;
            if (i1 >= 4)
            {
                PY1 = 30 + (i1 % 4) * 360;
                PY2 = (i1 / 4) * 50 + 80;
                PY3 = 280 + (i1 % 4) * 360;
                PY4 = (i1 / 4) * 50 + 76;
            }
            //定义文本框
            TextBox viewControl = new TextBox();
            PictureBox pbkt = new PictureBox();
            // The index after the 8-character prefix is what later code reads back with
            // Substring(8). Both the text box and the picture box carry the same number.
            viewControl.Name = "tb_guige" + i1;
            viewControl.Size = new Size(220, 15);
            viewControl.Location = new Point(PY1, PY2);

            //阴影框
            pbkt.Name = "pb_guige" + i1;
            pbkt.Size = new Size(50, 50);
            pbkt.Location = new Point(PY3, PY4);
            pbkt.BorderStyle = BorderStyle.Fixed3D;
            // An empty path leaves the box without an image. Addresses are downloaded the same way
            // as in FillSKUData, and other paths are read from disk.
            if (pic != "")
            {
                if ((pic.Contains("http://") || pic.Contains("https://")))
                {
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(HttpHelper.SiteUrl(pic));
                    request.Method = "GET";
                    HttpWebResponse response = null;
                    response = (HttpWebResponse)request.GetResponse();
                    StreamReader sr = new StreamReader(response.GetResponseStream(),
                        System.Text.Encoding.UTF8);
                    Stream strem = new MemoryStream();
                    response.GetResponseStream().CopyTo(strem);
                    response.Close();
                    strem.Position = 0;
                    pbkt.Image = Image.FromStream(strem);
                }
                else
                {
                    pbkt.Image = Image.FromFile(pic);
                }
            }
            pbkt.SizeMode = PictureBoxSizeMode.StretchImage;
            // Clicking the picture box lets the user pick a new picture for this color. The focus
            // handlers track selection and edits.
            pbkt.Click += new EventHandler(pb_clikck);
            viewControl.GotFocus += new EventHandler(bGotFocus);
            viewControl.LostFocus += new EventHandler(bLostFocus);
            if (text != "")
            {
                viewControl.Text = text;
            }
            guige1_c g1 = new guige1_c();
            g1.tb_text = viewControl.Text.ToString();
            g1.pic = pic.ToString();
            g1.skup = pbkt.Image;
            // The entry is added only when not rebuilding (isRE) and not a user-started add with
            // text. A rebuild from refresh_guige1 reuses the list that is already there.
            if (!(IsByYou == true && text != ""))
                if (!isRE) guige1.Add(g1);
            //添加界面
            panel_guige1.Controls.Add(viewControl);
            panel_guige1.Controls.Add(pbkt);
            // i1 is both the count of boxes and the next box index. refresh_guige1 resets it to 0.
            i1++;
        }
        #endregion

        #region 二级规格
        private void button2_Click(object sender, EventArgs e)
        {
            IsByYou = true;
            Addguige2("");
            IsByYou = false;
        }

        private void Addguige2(string text)
        {
            // Size boxes sit in columns 280 px apart, five to a row, with rows 30 px apart. For i2
            // = 7: PX1 = 30 + 2*280 = 590 and PX2 = 1*30 + 60 = 90.
            int PX1 = 30 + i2 * 280;
            int PX2 = 60;
            int PX3 = 170 + i2 * 280;
            int PX4 = 56;
            if (i2 >= 5)
            {
                PX1 = 30 + (i2 % 5) * 280;
                PX2 = (i2 / 5) * 30 + 60;
                PX3 = 170 + (i2 % 5) * 280;
                PX4 = (i2 / 5) * 30 + 56;
            }
            Button button = new Button();
            //定义文本框
            TextBox viewControl = new TextBox();
            // The "2" in the first six characters of "tb2_guige" tells a size box from a color box
            // ("tb_guige"). The index starts at character 9.
            viewControl.Name = "tb2_guige" + i2;
            viewControl.Size = new Size(200, 15);
            viewControl.Location = new Point(PX1, PX2);

            viewControl.GotFocus += new EventHandler(bGotFocus);
            viewControl.LostFocus += new EventHandler(bLostFocus);
            if (text != "")
            {
                viewControl.Text = text;
            }

            // Same rule as in Addguige1: skip when rebuilding or on a user-started add with text.
            if (!(IsByYou == true && text != ""))
                if (!isRE) guige2.Add(viewControl.Text.ToString());
            //添加界面
            panel_guige2.Controls.Add(viewControl);
            i2++;
        }
        #endregion

        #region 保存sku模板
        /// <summary>
        /// 链接数据库
        /// </summary>
        private string dbpath = "";
        /// <summary>
        /// Joins the edited lists back into the stored format: items separated by split1, and
        /// fields within an item by split2.
        /// </summary>
        private void btn_save_Click(object sender, EventArgs e)
        {
            string str1 = "";//规格一
            string str2 = "";//规格二
            string skus = "";//规格内容
            string picmap = "";
            try
            {

                // Only colors with text are saved. A color with a picture is written as text +
                // split2 + path, and its path is also added to picmap.
                if (guige1.Any(g => g.tb_text != ""))
                {
                    foreach (guige1_c g1 in guige1)
                    {
                        if (g1.tb_text != "")
                        {
                            str1 += g1.tb_text.ToString();
                            if (g1.pic != "")
                            {
                                str1 += split2 + g1.pic;
                                picmap += g1.pic + split1;
                            }
                            str1 += split1;
                        }
                    }
                    // split1 is 9 characters long, so this removes only the final separator.
                    // Example: "Red*M*-*FG2*Blue*M*-*FG2*" becomes "Red*M*-*FG2*Blue".
                    str1 = str1.Substring(0, str1.Length - 9);
                    picmap = picmap.Substring(0, picmap.Length - 9);
                }
                if (guige2.Any(g => g != ""))
                {
                    foreach (string str in guige2)
                    {
                        if (str != "")
                            str2 += str + split1;
                    }
                    str2 = str2.Substring(0, str2.Length - 9);
                }
                if (skustrs.Count > 0)
                {
                    foreach (skustr st in skustrs)
                    {
                        // Fields are written in the order FillSKUData reads them, each followed by
                        // split2.
                        skus += st.code + split2;
                        skus += st.color + split2;
                        skus += st.size + split2;
                        skus += st.pic + split2;
                        skus += st.prize_n + split2;
                        skus += st.prize_o + split2;
                        skus += st.stock + split2;
                        skus += st.encode + split2;
                        skus += st.is_onsale + split2;
                        skus += split1;
                    }
                    // Each row ends with split2 then split1, which is 18 characters. Trimming 18
                    // removes that ending from the last row only.
                    skus = skus.Substring(0, skus.Length - 18);
                }
                string sql = "select * from goods ";
                DataTable datatable = SQLiteHelper.QueryData(sql, dbpath);
                // Single quotes are doubled so the text stays inside each SQL string literal.
                // goods_no is the id read when the form was filled.
                string res = "update goods set goods_colour='" + (str1.Replace("'", "''")) + "',goods_size='" + (str2.Replace("'", "''")) + "',goods_sku='" + (skus.Replace("'", "''")) + "',goods_sku_map = '" + (picmap.Replace("'", "''")) + "' where id=" + goods_no.ToString();
                SQLiteHelper.CUDData(res, dbpath);
                MessageBox.Show("保存成功");
                // This lets the caller refresh its own view after the record is written. Any
                // exception in this method ends it with its message.
                bind();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }
        #endregion

        #region 删删除规格
        private void button3_Click(object sender, EventArgs e)
        {
            // The target is the box last focused, from nowname and nowtext. Clicking a panel's
            // blank area clears it.
            IsByYou = true;
            bool isbj = false;
            // The panel starts with four designer controls, and each size adds one box. A count of
            // 5 means this is the only size, so rows are kept and their size set to "--" instead
            // of removed.
            if (panel_guige2.Controls.Count == 5) isbj = true;
            if (nowname != "")
            {
                // Only a size box name ("tb2_guige…") has a '2' in its first six characters.
                if (nowname.Substring(0, 6).Contains('2'))
                {
                    // For "tb2_guige3", s = "3", the index of this size in guige2.
                    string s = nowname.Substring(9, nowname.Length - 9);
                    // The loop runs backwards so RemoveAt does not shift rows that are still to be
                    // checked.
                    for (int i = skustrs.Count - 1; i >= 0; i--)
                    {
                        if (skustrs[i].size == nowtext)
                        {
                            if (isbj) skustrs[i].size = "--";
                            else skustrs.RemoveAt(i);
                        }
                    }
                    // Removing the entry and rebuilding the panel renumbers the remaining boxes,
                    // so names match guige2 indexes again.
                    guige2.RemoveAt(Convert.ToInt32(s));
                    refresh_guige2();
                    dataGridView2.Refresh();
                }
                else
                {
                    MessageBox.Show("请选择要删除的规格二！");
                    return;
                }
            }
            else
            {
                MessageBox.Show("请选择要删除的规格二！");
            }
            nowname = "";
            IsByYou = false;
        }

        private void button4_Click(object sender, EventArgs e)
        {
            IsByYou = true;
            bool isbj = false;
            // Five designer controls plus two per color: 7 means this is the only color. Its rows
            // then keep their sizes but lose color and picture, taking the main picture.
            if (panel_guige1.Controls.Count == 7) isbj = true;
            if (nowname != "")
            {
                if (!nowname.Substring(0, 6).Contains('2'))
                {
                    // For "tb_guige2", s = "2", the index into guige1.
                    string s = nowname.Substring(8, nowname.Length - 8);
                    for (int i = skustrs.Count - 1; i >= 0; i--)
                    {
                        if (skustrs[i].color == nowtext)
                        {
                            if (isbj)
                            {
                                skustrs[i].color = "--";
                                skustrs[i].pic = "--";
                                skustrs[i].skup = zhutu;
                            }
                            else skustrs.RemoveAt(i);
                        }
                    }
                    // The list entry is removed and the panel rebuilt, so picture box and text box
                    // numbers follow guige1 again.
                    guige1.RemoveAt(Convert.ToInt32(s));
                    refresh_guige1();
                    dataGridView2.Refresh();
                }
                else
                {
                    MessageBox.Show("请选择要删除的规格一！");
                    return;
                }
            }
            else
            {
                MessageBox.Show("请选择要删除的规格一！");
            }
            nowname = "";
            IsByYou = false;
        }
        #endregion

        /// <summary>
        /// 图片修改按钮-添加sku对应图片
        /// </summary>
        private void pb_clikck(object sender, EventArgs e)
        {
            string filess = "";//含文件名的路径
            // The picture box name "pb_guige" + index points to the guige1 entry whose picture is
            // replaced.
            PictureBox button = (PictureBox)sender;
            OpenFileDialog upDialog = new OpenFileDialog();
            upDialog.Multiselect = false;
            if (upDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    string[] files = upDialog.FileNames;
                    string[] safefilename = upDialog.SafeFileNames;
                    filess = files[0].Replace(safefilename[0], "");
                    button.Image = Image.FromFile(files[0].ToString());
                    string name = button.Name;
                    name = name.Substring(8, name.Length - 8);
                    guige1[Convert.ToInt32(name)].pic = files[0].ToString();
                    guige1[Convert.ToInt32(name)].skup = button.Image;
                    // Every row of this color gets the new path and image, matched by the color's
                    // current text.
                    foreach (skustr s in skustrs)
                    {
                        if (s.color == guige1[Convert.ToInt32(name)].tb_text.ToString())
                        {
                            s.pic = files[0].ToString();
                            s.skup = button.Image;
                        }
                    }
                    dataGridView2.Refresh();
                }
                catch (Exception ee)
                {
                    throw ee;
                }
            }
        }

        /// <summary>
        /// 图片修改按钮
        /// </summary>
        private void dataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 7 is the image column. RowIndex is -1 on a header click, which is ignored.
            if (e.ColumnIndex == 7 && e.RowIndex >= 0)
            {
                string filess = "";//含文件名的路径
                int rowIndex = e.RowIndex;
                int columnIndex = e.ColumnIndex;
                OpenFileDialog upDialog = new OpenFileDialog();
                upDialog.Multiselect = false;
                if (upDialog.ShowDialog() == DialogResult.OK)
                {
                    string[] files = upDialog.FileNames;
                    string[] safefilename = upDialog.SafeFileNames;
                    filess = files[0].Replace(safefilename[0], "");
                    dataGridView2.Rows[rowIndex].Cells[columnIndex].Value = Image.FromFile(files[0].ToString());
                    // Column 6 is the hidden path column bound to pic, so the chosen path is kept
                    // and later saved.
                    dataGridView2.Rows[rowIndex].Cells[columnIndex - 1].Value = upDialog.FileNames[0];
                }
            }
        }

        /// <summary>
        /// GOT焦点
        /// </summary>
        private void bGotFocus(object sender, EventArgs e)
        {
            IsByYou = true;
            TextBox cj = (TextBox)sender;
            // The name and the text at focus time are kept. Delete uses them to pick the target,
            // and bLostFocus uses nowtext to spot a box that was empty.
            nowname = cj.Name.ToString();
            nowtext = cj.Text.ToString();
        }

        /// <summary>
        /// Lost焦点
        /// </summary>
        private void bLostFocus(object sender, EventArgs e)
        {
            // Applies an edited box: duplicates are refused, matching rows are renamed, and a box
            // that was empty generates new rows.
            IsByYou = true;
            TextBox bLF = (TextBox)sender;
            if (bLF.Text != "")
            {
                string s = bLF.Name.ToString();
                if (s.Substring(0, 6).Contains('2'))
                {
                    // s is the size index taken from the name after "tb2_guige".
                    s = s.Substring(9, s.Length - 9);
                    //校验文本是否有重复
                    for (int i = 0; i < guige2.Count; i++)
                    {
                        // Example: guige2 = ["S","M"] and box 1 changed to "S". Entry 0 matches
                        // and 0 ≠ 1, so the edit is refused and focus goes back to the box.
                        if (guige2[i] == bLF.Text && Convert.ToInt32(s) != i)
                        {
                            MessageBox.Show("规格不能重复！");
                            bLF.Focus();
                            return;
                        }
                    }
                    //修改尺寸规格文本框信息
                    foreach (skustr str in skustrs)
                    {
                        // Rows are matched by the old list value, not the typed text, so every row
                        // with the previous size is renamed.
                        if (str.size == guige2[Convert.ToInt32(s)].ToString())
                            str.size = bLF.Text.ToString();
                    }
                    //修改list集合
                    guige2[Convert.ToInt32(s)] = bLF.Text.ToString();
                    // A box that was empty before editing is a new size, so rows are generated for
                    // it here on the UI thread, which owns the grid's list and nowtext.
                    if (nowtext == "")
                    {
                        nowtext = bLF.Text.ToString();
                        addsize();
                    }
                }
                else
                {
                    s = s.Substring(8, s.Length - 8);
                    //校验文本是否有重复
                    for (int i = 0; i < guige1.Count; i++)
                    {
                        if (guige1[i].tb_text == bLF.Text && Convert.ToInt32(s) != i)
                        {
                            MessageBox.Show("规格不能重复！");
                            bLF.Focus();
                            return;
                        }
                    }
                    // Rows of this color take the color's own picture, or the main picture when it
                    // has none.
                    if (guige1[Convert.ToInt32(s)].pic != "")
                    {
                        nowpic = guige1[Convert.ToInt32(s)].pic;
                        nowskup = guige1[Convert.ToInt32(s)].skup;
                    }
                    else
                    {
                        nowpic = zhupic;
                        nowskup = zhutu;
                    }
                    //修改颜色分类文本框信息
                    foreach (skustr str in skustrs)
                    {
                        if (str.color == guige1[Convert.ToInt32(s)].tb_text.ToString())
                        {
                            str.color = bLF.Text.ToString();
                            str.pic = nowpic;
                            str.skup = nowskup;
                        }
                    }
                    //修改list集合
                    guige1[Convert.ToInt32(s)].tb_text = bLF.Text.ToString();
                    if (nowtext == "")
                    {
                        nowtext = bLF.Text.ToString();
                        // The picture box with the same index suffix as this text box shows the
                        // picture chosen for the new color.
                        foreach (Control b in panel_guige1.Controls)
                        {
                            if (b is PictureBox)
                            {
                                if (b.Name.Substring(8, b.Name.Length - 8) == s)
                                {
                                    PictureBox cpb = b as PictureBox;
                                    cpb.Image = nowskup;
                                }
                            }
                        }
                        guige1[Convert.ToInt32(s)].pic = nowpic;
                        guige1[Convert.ToInt32(s)].skup = nowskup;
                        addcolor();
                    }
                }
                dataGridView2.Refresh();
            }
            else
            {
                // An option that had text may not be cleared here. The old text is restored and
                // the box stays selected. A box that was empty and is left empty changes nothing.
                if (nowtext != "")
                {
                    MessageBox.Show("不能将规格内容修改为空，如要删除请使用删除按钮！");
                    bLF.Text = nowtext;
                    nowname = bLF.Name;
                    bLF.Focus();
                }
                else
                {

                }
            }
        }

        /// <summary>
        /// 动态添加颜色
        /// </summary>
        private void addcolor()
        {
            // Adds rows for the new color nowtext: one per non-empty size, or one with size "--"
            // when there are no sizes. It reads skustrs[0] as the template, so at least one row
            // must exist.
            if (guige2.Count > 0)
            {
                foreach (string s in guige2)
                {
                    if (s != "")
                    {
                        skustr s1 = new skustr();
                        s1.code = "0";
                        s1.color = nowtext;
                        s1.size = s;
                        // Prices, sale flag and encode are copied from the first row. Code starts
                        // as "0" and stock as "200".
                        s1.prize_o = skustrs[0].prize_o;
                        s1.prize_n = skustrs[0].prize_n;
                        s1.stock = "200";
                        s1.is_onsale = skustrs[0].is_onsale;
                        s1.encode = skustrs[0].encode;
                        s1.pic = nowpic;
                        s1.skup = nowskup;
                        skustrs.Add(s1);
                    }
                }
            }
            else
            {
                skustr s2 = new skustr();
                s2.code = "0";
                s2.color = nowtext;
                s2.size = "--";
                s2.prize_o = skustrs[0].prize_o;
                s2.prize_n = skustrs[0].prize_n;
                s2.stock = "200";
                s2.is_onsale = skustrs[0].is_onsale;
                s2.encode = skustrs[0].encode;
                s2.pic = nowpic;
                s2.skup = nowskup;
                skustrs.Add(s2);
            }
            // Rows with color "--" were placeholders for having no color. Example: rows (--,S) and
            // (--,M) plus new color Red give (Red,S) and (Red,M), and both placeholders are
            // removed.
            for (int i = skustrs.Count - 1; i >= 0; i--)
            {
                if (skustrs[i].color == "--")
                {
                    skustrs.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// 动态添加尺寸规格
        /// </summary>
        private void addsize()
        {
            // Mirror of addcolor for the new size nowtext: one row per non-empty color, using that
            // color's picture. With no colors, one row uses color "--" and the main picture.
            if (guige1.Count > 0)
            {
                foreach (guige1_c g1 in guige1)
                {
                    if (g1.tb_text != "")
                    {
                        skustr s1 = new skustr();
                        s1.code = "0";
                        s1.color = g1.tb_text.ToString();
                        s1.size = nowtext;
                        s1.prize_o = skustrs[0].prize_o;
                        s1.prize_n = skustrs[0].prize_n;
                        s1.stock = "200";
                        s1.is_onsale = skustrs[0].is_onsale;
                        s1.encode = skustrs[0].encode;
                        s1.pic = g1.pic;
                        s1.skup = g1.skup;
                        skustrs.Add(s1);
                    }
                }
            }
            else
            {
                skustr s2 = new skustr();
                s2.code = "0";
                s2.color = "--";
                s2.size = nowtext;
                s2.prize_o = skustrs[0].prize_o;
                s2.prize_n = skustrs[0].prize_n;
                s2.stock = "200";
                s2.is_onsale = skustrs[0].is_onsale;
                s2.encode = skustrs[0].encode;
                s2.pic = "--";
                s2.skup = zhutu;
                skustrs.Add(s2);
            }
            // Rows with size "--" stood for having no size and are dropped once a real size
            // exists.
            for (int i = skustrs.Count - 1; i >= 0; i--)
            {
                if (skustrs[i].size == "--")
                {
                    skustrs.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// 点击空白框
        /// </summary>
        private void panel_guige1_MouseClick(object sender, MouseEventArgs e)
        {
            panel_guige1.Focus();
            // Clicking blank space clears the selection, so the delete buttons report that nothing
            // is selected.
            nowname = "";
        }

        /// <summary>
        /// 点击空白框
        /// </summary>
        private void panel_guige2_MouseClick(object sender, MouseEventArgs e)
        {
            panel_guige2.Focus();
            nowname = "";
        }

        /// <summary>
        /// 刷新二级规格
        /// </summary>
        private void refresh_guige2()
        {
            // The first four controls are the designer's labels and buttons and are kept.
            // Disposing a control removes it from the panel, and counting down keeps the remaining
            // indexes valid.
            for (int i = panel_guige2.Controls.Count - 1; i >= 4; i--)
            {
                var ctl = panel_guige2.Controls[i];
                ctl.Dispose();
            }
            i2 = 0;
            // isRE stops Addguige2 from adding the texts to guige2 again while the boxes are
            // rebuilt from it.
            isRE = true;
            foreach (string s in guige2)
            {
                Addguige2(s);
            }
            isRE = false;
        }

        /// <summary>
        /// 刷新一级规格
        /// </summary>
        private void refresh_guige1()
        {
            // The first five controls are the designer's link, labels and buttons and are kept.
            for (int i = panel_guige1.Controls.Count - 1; i >= 5; i--)
            {
                var ctl = panel_guige1.Controls[i];
                ctl.Dispose();
            }
            i1 = 0;
            isRE = true;
            foreach (guige1_c g1 in guige1)
            {
                Addguige1(g1.tb_text, g1.pic);
            }
            isRE = false;
        }

        /// <summary>
        /// 点击空白框
        /// </summary>
        private void panel1_MouseClick(object sender, MouseEventArgs e)
        {
            panel1.Focus();
            nowname = "";
        }

        private void custom_goods_Load(object sender, EventArgs e)
        {
            // The stored "custom" setting picks one of three icons. Only "0" shows the help link,
            // and other values keep the designer icon.
            if (Helper.GetValue("custom") == "0")
            {
                this.Icon = global::LannoVik.Properties.Resources.bitbug_favicon;
                linkLabel6.Visible = true;
            }
            else if (Helper.GetValue("custom") == "1")
            {
                this.Icon = global::LannoVik.Properties.Resources.bitbug_favicon_xiaolongxia;
                linkLabel6.Visible = false;
            }
            else if (Helper.GetValue("custom") == "2")
            {
                this.Icon = global::LannoVik.Properties.Resources.bitbug_favicon_tjb;
                linkLabel6.Visible = false;
            }
        }



        private void custom_goods_FormClosed(object sender, FormClosedEventArgs e)
        {

        }
        #region 类
        /// <summary>
        /// 颜色分类
        /// </summary>
        private class guige1_c
        {
            /// <summary>
            /// 文本
            /// </summary>
            public string tb_text { get; set; }
            /// <summary>
            /// 图片路径
            /// </summary>
            public string pic { get; set; }

            public System.Drawing.Image skup { get; set; }
        }
        /// <summary>
        /// Holds one grid row, one color-and-size combination. The string fields are kept as
        /// stored, and skup holds the loaded picture shown in the image column.
        /// </summary>
        private class skustr
        {
            /// <summary>
            /// 商家编码
            /// </summary>
            public string code { get; set; }
            /// <summary>
            /// 颜色
            /// </summary>
            public string color { get; set; }
            /// <summary>
            /// 尺寸
            /// </summary>
            public string size { get; set; }
            /// <summary>
            /// 图片路径
            /// </summary>
            public string pic { get; set; }
            /// <summary>
            /// 原零售价
            /// </summary>
            public string prize_o { get; set; }
            /// <summary>
            /// 零售价
            /// </summary>
            public string prize_n { get; set; }
            /// <summary>
            /// 库存
            /// </summary>
            public string stock { get; set; }
            /// <summary>
            /// 是否上架
            /// </summary>
            public string is_onsale { get; set; }
            /// <summary>
            /// SKU货号
            /// </summary>
            public string encode { get; set; }

            public System.Drawing.Image skup { get; set; }
        }
        #endregion

        /// <summary>
        /// Signature of the callback run after a save.
        /// </summary>
        public delegate void Bind();
        public delegate void ChangeLv(string str, int index, int suoyin);
        public delegate void ShowMain();

        private void linkLabel6_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens a help video page through Helper.
            Helper.Open_Moren_url("http://www.video.example/singlePage.html?positionkey=274");
        }

        #region 窗体设计
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel_guige1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Panel panel_guige2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.DataGridView dataGridView2;
        private System.Windows.Forms.Label lb_guige1;
        private System.Windows.Forms.Label lb_guige2;
        private System.Windows.Forms.Button btn_save;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.DataGridViewTextBoxColumn 颜色分类;
        private System.Windows.Forms.DataGridViewTextBoxColumn 尺寸规格;
        private System.Windows.Forms.DataGridViewTextBoxColumn 价格;
        private System.Windows.Forms.DataGridViewTextBoxColumn 单买价格;
        private System.Windows.Forms.DataGridViewTextBoxColumn 库存;
        private System.Windows.Forms.DataGridViewTextBoxColumn 商家编码;
        private System.Windows.Forms.DataGridViewTextBoxColumn sku路径;
        private System.Windows.Forms.DataGridViewImageColumn skup;
        private System.Windows.Forms.LinkLabel linkLabel6;

        /// <summary>
        /// Frees the designer components along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed layout. Top-docked blocks stack as color panel, size panel, grid and
        /// save panel, at y = 0, 121, 242 and 489. The counts of designer controls in the two
        /// option panels (five and four) are what the delete and refresh methods rely on.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(custom_goods));
            this.panel_guige1 = new System.Windows.Forms.Panel();
            this.linkLabel6 = new System.Windows.Forms.LinkLabel();
            this.button4 = new System.Windows.Forms.Button();
            this.lb_guige1 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.panel_guige2 = new System.Windows.Forms.Panel();
            this.button3 = new System.Windows.Forms.Button();
            this.lb_guige2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.dataGridView2 = new System.Windows.Forms.DataGridView();
            this.颜色分类 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.尺寸规格 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.价格 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.单买价格 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.库存 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.商家编码 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sku路径 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.skup = new System.Windows.Forms.DataGridViewImageColumn();
            this.btn_save = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel_guige1.SuspendLayout();
            this.panel_guige2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_guige1
            // 
            this.panel_guige1.AutoScroll = true;
            this.panel_guige1.AutoSize = true;
            this.panel_guige1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel_guige1.Controls.Add(this.linkLabel6);
            this.panel_guige1.Controls.Add(this.button4);
            this.panel_guige1.Controls.Add(this.lb_guige1);
            this.panel_guige1.Controls.Add(this.label1);
            this.panel_guige1.Controls.Add(this.button1);
            this.panel_guige1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_guige1.Location = new System.Drawing.Point(0, 0);
            this.panel_guige1.Margin = new System.Windows.Forms.Padding(2);
            this.panel_guige1.MaximumSize = new System.Drawing.Size(1450, 450);
            this.panel_guige1.MinimumSize = new System.Drawing.Size(1088, 121);
            this.panel_guige1.Name = "panel_guige1";
            this.panel_guige1.Size = new System.Drawing.Size(1450, 121);
            this.panel_guige1.TabIndex = 2;
            this.panel_guige1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panel_guige1_MouseClick);
            // 
            // linkLabel6
            // 
            this.linkLabel6.AutoSize = true;
            this.linkLabel6.Location = new System.Drawing.Point(1021, 26);
            this.linkLabel6.Name = "linkLabel6";
            this.linkLabel6.Size = new System.Drawing.Size(113, 12);
            this.linkLabel6.TabIndex = 35;
            this.linkLabel6.TabStop = true;
            this.linkLabel6.Text = "->点击查看视频演示";
            this.linkLabel6.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel6_LinkClicked);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(1235, 19);
            this.button4.Margin = new System.Windows.Forms.Padding(2);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(92, 25);
            this.button4.TabIndex = 7;
            this.button4.Text = "删除规格";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // lb_guige1
            // 
            this.lb_guige1.AutoSize = true;
            this.lb_guige1.Location = new System.Drawing.Point(64, 25);
            this.lb_guige1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lb_guige1.Name = "lb_guige1";
            this.lb_guige1.Size = new System.Drawing.Size(53, 12);
            this.lb_guige1.TabIndex = 4;
            this.lb_guige1.Text = "颜色分类";
            this.lb_guige1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panel_guige1_MouseClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 25);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "规格一：";
            this.label1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panel_guige1_MouseClick);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(1139, 19);
            this.button1.Margin = new System.Windows.Forms.Padding(2);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(92, 25);
            this.button1.TabIndex = 2;
            this.button1.Text = "添加新规格";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // panel_guige2
            // 
            this.panel_guige2.AutoScroll = true;
            this.panel_guige2.AutoSize = true;
            this.panel_guige2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel_guige2.Controls.Add(this.button3);
            this.panel_guige2.Controls.Add(this.lb_guige2);
            this.panel_guige2.Controls.Add(this.label3);
            this.panel_guige2.Controls.Add(this.button2);
            this.panel_guige2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_guige2.Location = new System.Drawing.Point(0, 121);
            this.panel_guige2.Margin = new System.Windows.Forms.Padding(2);
            this.panel_guige2.MaximumSize = new System.Drawing.Size(1450, 300);
            this.panel_guige2.MinimumSize = new System.Drawing.Size(1088, 121);
            this.panel_guige2.Name = "panel_guige2";
            this.panel_guige2.Size = new System.Drawing.Size(1450, 121);
            this.panel_guige2.TabIndex = 5;
            this.panel_guige2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panel_guige2_MouseClick);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(1235, 19);
            this.button3.Margin = new System.Windows.Forms.Padding(2);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(92, 25);
            this.button3.TabIndex = 6;
            this.button3.Text = "删除规格";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // lb_guige2
            // 
            this.lb_guige2.AutoSize = true;
            this.lb_guige2.Location = new System.Drawing.Point(64, 25);
            this.lb_guige2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lb_guige2.Name = "lb_guige2";
            this.lb_guige2.Size = new System.Drawing.Size(53, 12);
            this.lb_guige2.TabIndex = 5;
            this.lb_guige2.Text = "尺寸规格";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 25);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 3;
            this.label3.Text = "规格二：";
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(1139, 19);
            this.button2.Margin = new System.Windows.Forms.Padding(2);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(92, 25);
            this.button2.TabIndex = 2;
            this.button2.Text = "添加新规格";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // dataGridView2
            // 
            this.dataGridView2.AllowUserToAddRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView2.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.颜色分类,
            this.尺寸规格,
            this.价格,
            this.单买价格,
            this.库存,
            this.商家编码,
            this.sku路径,
            this.skup});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView2.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView2.Dock = System.Windows.Forms.DockStyle.Top;
            this.dataGridView2.Location = new System.Drawing.Point(0, 242);
            this.dataGridView2.Margin = new System.Windows.Forms.Padding(2);
            this.dataGridView2.MaximumSize = new System.Drawing.Size(1450, 320);
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.RowTemplate.Height = 70;
            this.dataGridView2.Size = new System.Drawing.Size(1450, 247);
            this.dataGridView2.TabIndex = 6;
            this.dataGridView2.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView2_CellClick);
            this.dataGridView2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panel_guige1_MouseClick);
            // 
            // 颜色分类
            // 
            this.颜色分类.DataPropertyName = "color";
            this.颜色分类.HeaderText = "颜色分类";
            this.颜色分类.Name = "颜色分类";
            this.颜色分类.ReadOnly = true;
            this.颜色分类.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // 尺寸规格
            // 
            this.尺寸规格.DataPropertyName = "size";
            this.尺寸规格.HeaderText = "尺寸规格";
            this.尺寸规格.Name = "尺寸规格";
            this.尺寸规格.ReadOnly = true;
            // 
            // 价格
            // 
            this.价格.DataPropertyName = "prize_n";
            this.价格.HeaderText = "价格";
            this.价格.Name = "价格";
            // 
            // 单买价格
            // 
            this.单买价格.HeaderText = "单买价格";
            this.单买价格.Name = "单买价格";
            this.单买价格.Visible = false;
            // 
            // 库存
            // 
            this.库存.DataPropertyName = "stock";
            this.库存.HeaderText = "库存";
            this.库存.Name = "库存";
            // 
            // 商家编码
            // 
            this.商家编码.DataPropertyName = "encode";
            this.商家编码.HeaderText = "商家编码";
            this.商家编码.Name = "商家编码";
            // 
            // sku路径
            // 
            this.sku路径.DataPropertyName = "pic";
            this.sku路径.HeaderText = "sku路径";
            this.sku路径.Name = "sku路径";
            this.sku路径.Visible = false;
            // 
            // skup
            // 
            this.skup.DataPropertyName = "skup";
            this.skup.HeaderText = "sku图";
            this.skup.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.skup.Name = "skup";
            this.skup.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.skup.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // btn_save
            // 
            this.btn_save.Location = new System.Drawing.Point(648, 30);
            this.btn_save.Margin = new System.Windows.Forms.Padding(2);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new System.Drawing.Size(136, 43);
            this.btn_save.TabIndex = 7;
            this.btn_save.Text = "保存编辑内容";
            this.btn_save.UseVisualStyleBackColor = true;
            this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.AutoSize = true;
            this.panel1.Controls.Add(this.btn_save);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 489);
            this.panel1.Margin = new System.Windows.Forms.Padding(2);
            this.panel1.MaximumSize = new System.Drawing.Size(1450, 240);
            this.panel1.MinimumSize = new System.Drawing.Size(1088, 120);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1450, 120);
            this.panel1.TabIndex = 6;
            this.panel1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseClick);
            // 
            // custom_goods
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1464, 962);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dataGridView2);
            this.Controls.Add(this.panel_guige2);
            this.Controls.Add(this.panel_guige1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "custom_goods";
            this.Text = "商品SKU编辑";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.custom_goods_FormClosed);
            this.Load += new System.EventHandler(this.custom_goods_Load);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panel_guige1_MouseClick);
            this.panel_guige1.ResumeLayout(false);
            this.panel_guige1.PerformLayout();
            this.panel_guige2.ResumeLayout(false);
            this.panel_guige2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
