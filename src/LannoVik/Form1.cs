using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using LannoVik.common;
using LannoVik.method;
using PTTools;

namespace LannoVik
{
    /// <summary>
    /// 主窗口：当天商品列表及各功能入口
    /// </summary>
    public partial class Form1 : Form
    {
        /// <summary>到期时间（时间戳）</summary>
        public static double Expiration;
        /// <summary>服务器时间（时间戳）</summary>
        public static double Servertime;
        public string zhanghao = "";
        public string youxiaoqi = "";

        /// <summary>SKU编辑的当前商品行</summary>
        public static DataRow Tag_dr_cugoods;
        /// <summary>选中商品：行号|标题|库路径—id</summary>
        public static List<string> sel_list_biaoti = new List<string>();
        /// <summary>选中商品：行号|价格|库路径—id</summary>
        public static List<string> sel_list_price = new List<string>();
        /// <summary>选中商品：行号|库存|库路径—id</summary>
        public static List<string> sel_list_kucun = new List<string>();
        /// <summary>选中商品：行号|库路径—id</summary>
        public static List<string> sel_list_other = new List<string>();
        public static string sel_goodsFenlei = "";
        public static string Yunfei_text = "";
        public static string strproperty = "";
        public static string dpfenleiid = "";
        public static string Xianshizhekou_text = "";
        public static string cataid = "";

        public static List<string> list_ZhuTu = new List<string>();
        public static List<string> list_XiangQingTu = new List<string>();
        public static List<string> list_SKUTu = new List<string>();
        public static List<string> list_zhengTiTu = new List<string>();
        public static List<string> list_xiJieTu = new List<string>();
        public static List<string> list_gongNengTu = new List<string>();
        public static List<string> list_ChuanzhuoxiaoguoTu = new List<string>();
        public static List<string> list_ZhengtikuanshiTu = new List<string>();
        public static List<string> list_ZhuTu_kelong = new List<string>();
        public static List<string> list_SKUTu_kelong = new List<string>();
        public static List<string> list_XiangQingTu_kelong = new List<string>();
        public static List<string> list_xiJieTu_kelong = new List<string>();
        public static List<string> list_ChuanzhuoxiaoguoTu_kelong = new List<string>();
        public static List<string> list_ZhengtikuanshiTu_kelong = new List<string>();

        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            if (Helper.GetValue("custom") == "0")
                this.Icon = Properties.Resources.bitbug_favicon;
            else if (Helper.GetValue("custom") == "1")
                this.Icon = Properties.Resources.bitbug_favicon_xiaolongxia;
            else if (Helper.GetValue("custom") == "2")
                this.Icon = Properties.Resources.bitbug_favicon_tjb;
            lbl_zhanghao.Text = "账号：" + zhanghao;
            lbl_youxiaoqi.Text = "有效期：" + youxiaoqi;
            Change_Dp(Helper.GetValue("Dp_id") == "" ? "" : Helper.GetValue("Dp_Name"));
            Bind_Goods();
            // 服务已过期：主窗口显示后续费窗口模态显示在它之上，关闭续费窗口即结束程序
            if (Servertime > Expiration)
            {
                Fm_XuFei fm = new Fm_XuFei();
                fm.daoqi_str = Expiration.ToString();
                fm.StartPosition = FormStartPosition.CenterScreen;
                Shown += (s, a) =>
                {
                    fm.ShowDialog(this);
                    Close();
                };
            }
        }

        /// <summary>
        /// 加载当天商品数据库
        /// </summary>
        public void Bind_Goods()
        {
            DataTable dt = SQLiteHelper.QueryData("select * from goods order by id", Helper.GetValue("dataBaseName"));
            dgv_goods.DataSource = dt;
            lbl_count.Text = "商品数：" + (dt == null ? 0 : dt.Rows.Count);
        }

        /// <summary>
        /// 显示当前店铺
        /// </summary>
        public void Change_Dp(string dp_name)
        {
            lbl_dianpu.Text = "当前店铺：" + dp_name;
        }

        /// <summary>
        /// 采集网址框中的商品（每行一个网址）
        /// </summary>
        private void btn_caiji_Click(object sender, EventArgs e)
        {
            string[] urls = txt_url.Text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(u => u.Trim()).Where(u => u != "").ToArray();
            if (urls.Length == 0)
            {
                MessageBox.Show("请输入商品网址，每行一个");
                return;
            }
            btn_caiji.Enabled = false;
            foreach (string url in urls)
            {
                txt_caiji_info.AppendText(url + "  " + Caiji_Url(url) + "\r\n");
                Application.DoEvents();
            }
            btn_caiji.Enabled = true;
            Bind_Goods();
        }

        /// <summary>
        /// 采集一个网址并写入当天商品库，返回结果说明
        /// </summary>
        public string Caiji_Url(string url)
        {
            List<I_PtTools> tools = Get_PtTools(url);
            if (tools.Count == 0)
                return "不支持该网址";
            string page = null;
            foreach (I_PtTools tool in tools)
            {
                Dictionary<string, string> dic = null;
                if (!Is_UrlTools(tool) && page == null)
                {
                    page = HttpHelper.HttpGet(url);
                    if (page == "")
                        return "网页打开失败";
                }
                try
                {
                    dic = tool.Get_ItemInfo(Is_UrlTools(tool) ? url : page, 1, 1, 1);
                }
                catch (Exception)
                {
                }
                if (dic != null && dic.ContainsKey("商品标题") && !string.IsNullOrEmpty(dic["商品标题"]) && !(dic.ContainsKey("商品存在") && dic["商品存在"] == "0"))
                {
                    Save_Goods(dic, url);
                    return "采集成功：" + dic["商品标题"];
                }
            }
            return "未找到商品（商品不存在或已下架）";
        }

        /// <summary>
        /// 按网址中的站点名选采集类；有两个采集类的站点，第一个找不到商品时用第二个
        /// </summary>
        public static List<I_PtTools> Get_PtTools(string url)
        {
            string u = url.ToLower();
            List<I_PtTools> tools = new List<I_PtTools>();
            if (u.Contains("m.1688.com")) tools.Add(new A1688Toolsgbk());
            else if (u.Contains("1688.com")) { tools.Add(new A1688Tools()); tools.Add(new A1688Toolsgbknew()); }
            else if (u.Contains("tmall.com")) tools.Add(new TianMaoTools());
            else if (u.Contains("taobao.com")) { tools.Add(new WeiDian.AnalysisTools.PTTools.TaobaoToolsnew1()); tools.Add(new Pdd.AnalysisTools.PTTools.TaoBaoTools11()); }
            else if (u.Contains("zhe800")) tools.Add(new TaoBaoTest.PTTools.zhe800Tools());
            else if (u.Contains("jd.com")) tools.Add(new JDTools());
            else if (u.Contains("mogujie")) tools.Add(new MoGuJieTools());
            else if (u.Contains("yangkeduo") || u.Contains("pinduoduo")) { tools.Add(new PddTools1()); tools.Add(new PddTools()); }
            else if (u.Contains("17zwd")) tools.Add(new _17zwdTools());
            else if (u.Contains("571xz")) tools.Add(new _571xzTools());
            else if (u.Contains("kaola")) tools.Add(new kaolaTools());
            else if (u.Contains("vvic")) tools.Add(new vvicTools());
            else if (u.Contains("weidian")) tools.Add(new LannoVik.AnalysisTools.PTTools.WeiDianTools());
            else if (u.Contains("shuiyipifa")) tools.Add(new LannoVik.AnalysisTools.PTTools.shuiyipifaTools());
            else if (u.Contains("zhaojiafang")) tools.Add(new LannoVik.AnalysisTools.PTTools.zhaojiafangTools());
            else if (u.Contains("shopee.com.my")) tools.Add(new LannoVik.AnalysisTools.PTTools.shopee_myTools());
            else if (u.Contains("shopee") || u.Contains("xiapi")) tools.Add(new LannoVik.AnalysisTools.PTTools.xiapiTools());
            else if (u.Contains("3e3e")) tools.Add(new TaoBaoTest.PTTools._3e3eTools());
            else if (u.Contains("bao66")) tools.Add(new TaoBaoTest.PTTools.bao66Tools());
            else if (u.Contains("sooxie")) tools.Add(new TaoBaoTest.PTTools.sooxieTools());
            else if (u.Contains("mmgg")) tools.Add(new TaoBaoTest.PTTools.mmggTools());
            else if (u.Contains("k3")) tools.Add(new TaoBaoTest.PTTools.K3Tools1());
            return tools;
        }

        /// <summary>
        /// 传网址（而不是网页源码）的采集类
        /// </summary>
        private static bool Is_UrlTools(I_PtTools tool)
        {
            return tool is A1688Toolsgbknew || tool is Pdd.AnalysisTools.PTTools.TaoBaoTools11 || tool is TaoBaoTest.PTTools.zhe800Tools;
        }

        /// <summary>
        /// 采集结果写入当天商品库
        /// </summary>
        private static void Save_Goods(Dictionary<string, string> dic, string url)
        {
            Func<string[], string> v = keys =>
            {
                foreach (string k in keys)
                    if (dic.ContainsKey(k) && dic[k] != null) return dic[k];
                return "";
            };
            string[][] cols =
            {
                new[] { "goods_titile", "商品标题" }, new[] { "goods_tellof", "商品描述" }, new[] { "goods_h_no", "商品货号" },
                new[] { "goods_id", "商品ID" }, new[] { "goods_price", "商品价格" }, new[] { "goods_old_price", "原价", "商品原价" },
                new[] { "goods_shichang_price", "商品市场价" }, new[] { "goods_colour", "颜色", "商品颜色" }, new[] { "goods_size", "尺码", "商品尺码" },
                new[] { "goods_sku", "商品SKU图构造" }, new[] { "goods_property", "商品属性" }, new[] { "goods_master_map", "商品主图" },
                new[] { "goods_sku_map", "商品SKU图" }, new[] { "goods_detailed_map", "商品详情图" }, new[] { "goods_dress_map", "穿着效果图" },
                new[] { "goods_recommended_map", "商品轮播图" }, new[] { "goods_chima_biao", "尺码表" },
            };
            List<SQLiteParameter> paras = new List<SQLiteParameter>();
            foreach (string[] c in cols)
                paras.Add(new SQLiteParameter("@" + c[0], v(c.Skip(1).ToArray())));
            paras.Add(new SQLiteParameter("@old_goods_url", url));
            paras.Add(new SQLiteParameter("@save_time", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss")));
            string names = string.Join(",", paras.Select(p => p.ParameterName.Substring(1)));
            string values = string.Join(",", paras.Select(p => p.ParameterName));
            SQLiteHelper.ExecuteSql("insert into goods(" + names + ") values(" + values + ");select last_insert_rowid();", paras, Helper.GetValue("dataBaseName"));
        }

        private void btn_UrlCaiji_Click(object sender, EventArgs e)
        {
            Mogujie.Fm_UrlCaiji fm = new Mogujie.Fm_UrlCaiji();
            fm.StartPosition = FormStartPosition.CenterScreen;
            fm.adt = new Mogujie.Fm_UrlCaiji.addtext(Add_url);
            fm.jj = new Mogujie.Fm_UrlCaiji.jujiao(() => txt_url.Focus());
            fm.Show();
        }

        /// <summary>
        /// 整页采集选中的网址加入网址框
        /// </summary>
        public void Add_url(string urls)
        {
            if (txt_url.Text != "" && !txt_url.Text.EndsWith("\r\n"))
                txt_url.AppendText("\r\n");
            txt_url.AppendText(urls);
        }

        private void btn_ZdCaiji_Click(object sender, EventArgs e)
        {
            WeiDian.Fm_ZdCaiji fm = new WeiDian.Fm_ZdCaiji();
            fm.StartPosition = FormStartPosition.CenterScreen;
            fm.Show();
        }

        private void btn_DianPu_Click(object sender, EventArgs e)
        {
            DianPuGuanLi fm = new DianPuGuanLi();
            fm.StartPosition = FormStartPosition.CenterScreen;
            fm.ch_lbl = new DianPuGuanLi.ChangeLbl(Change_Dp);
            fm.Show();
        }

        private void btn_Guanli_Click(object sender, EventArgs e)
        {
            Guanli_Goods fm = new Guanli_Goods();
            fm.StartPosition = FormStartPosition.CenterScreen;
            fm.Show();
        }

        private void btn_Zhekou_Click(object sender, EventArgs e)
        {
            XianShiZheKou fm = new XianShiZheKou();
            fm.StartPosition = FormStartPosition.CenterScreen;
            fm.Show();
        }

        private void btn_Jiebang_Click(object sender, EventArgs e)
        {
            Mogujie.Fm_Jiebang fm = new Mogujie.Fm_Jiebang();
            fm.StartPosition = FormStartPosition.CenterScreen;
            fm.Show();
        }

        private void btn_Sms_Click(object sender, EventArgs e)
        {
            Mogujie.Sms_fm fm = new Mogujie.Sms_fm();
            fm.StartPosition = FormStartPosition.CenterScreen;
            fm.Show();
        }

        #region 编辑商品

        /// <summary>
        /// 勾选的商品行：（行号，数据行）
        /// </summary>
        public List<KeyValuePair<int, DataRowView>> Checked_Rows()
        {
            dgv_goods.EndEdit();
            List<KeyValuePair<int, DataRowView>> rows = new List<KeyValuePair<int, DataRowView>>();
            foreach (DataGridViewRow r in dgv_goods.Rows)
            {
                if (Convert.ToBoolean(r.Cells[0].Value) && r.DataBoundItem is DataRowView drv)
                    rows.Add(new KeyValuePair<int, DataRowView>(r.Index, drv));
            }
            if (rows.Count == 0)
                MessageBox.Show("请先勾选商品");
            return rows;
        }

        /// <summary>
        /// 勾选行填入选择列表："行号|值|库路径—id"（value_col 为空时 "行号|库路径—id"）
        /// </summary>
        private bool Fill_SelList(List<string> list, string value_col)
        {
            List<KeyValuePair<int, DataRowView>> rows = Checked_Rows();
            list.Clear();
            foreach (KeyValuePair<int, DataRowView> r in rows)
                list.Add(r.Key + "|" + (value_col == null ? "" : r.Value[value_col] + "|") + Helper.GetValue("dataBaseName") + "—" + r.Value["id"]);
            return list.Count > 0;
        }

        /// <summary>
        /// 编辑窗口回调：把新值写入表格
        /// </summary>
        public void Change_Cell(string str, int index, int suoyin)
        {
            dgv_goods.Rows[suoyin].Cells[index].Value = str;
        }

        /// <summary>
        /// 价格、库存窗口回调：把新值写入表格，同一操作用到该商品的SKU行（type 1 价格改字段4、5，2 库存改字段6；
        /// Suan_type 1-4 加减乘除，5 新值；DaoJiaoDaoyuan 1 到角，2 到元，同编辑价格按显示的值取整；不是数字的字段不变）
        /// </summary>
        public void Change_Cell(string str, int index_lie, int index_hang, double Change_str, int Suan_type, int type, int DaoJiaoDaoyuan)
        {
            Change_Cell(str, index_lie, index_hang);
            string db = Helper.GetValue("dataBaseName");
            object id = dgv_goods.Rows[index_hang].Cells[1].Value;
            List<string> skus = SQLiteHelper.QueryData("select goods_sku from goods where id=@id", db, new SQLiteParameter("@id", id)).Rows[0][0].ToString().Split(new[] { Helper.split_str1 }, StringSplitOptions.None).ToList();
            for (int i = 0; i < skus.Count; i++)
            {
                string[] a = skus[i].Split(new[] { Helper.split_str2 }, StringSplitOptions.None);
                foreach (int f in type == 1 ? new[] { 4, 5 } : new[] { 6 })
                {
                    if (f >= a.Length || !double.TryParse(a[f], out double v))
                        continue;
                    v = Suan_type == 1 ? v + Change_str : Suan_type == 2 ? v - Change_str : Suan_type == 3 ? v * Change_str : Suan_type == 4 ? v / Change_str : Change_str;
                    if (type == 2)
                        v = Math.Round(v, MidpointRounding.AwayFromZero);
                    else if (Suan_type == 4)
                        v = Convert.ToDouble(string.Format("{0:F}", v));
                    if (type == 1 && Suan_type != 5 && DaoJiaoDaoyuan > 0)
                        v = Math.Round(Convert.ToDouble(v.ToString()), DaoJiaoDaoyuan == 1 ? 1 : 0, MidpointRounding.AwayFromZero);
                    a[f] = v.ToString();
                }
                skus[i] = string.Join(Helper.split_str2, a);
            }
            SQLiteHelper.ExecuteSql("update goods set goods_sku=@s where id=@id", new List<SQLiteParameter> { new SQLiteParameter("@s", string.Join(Helper.split_str1, skus)), new SQLiteParameter("@id", id) }, db);
        }

        /// <summary>
        /// 显示主界面
        /// </summary>
        public void Show_Main()
        {
            this.Show();
            this.Activate();
        }

        private void btn_biaoti_Click(object sender, EventArgs e)
        {
            if (!Fill_SelList(sel_list_biaoti, "goods_titile"))
                return;
            WeiDian.Edit_biaoti fm = new WeiDian.Edit_biaoti();
            fm.StartPosition = FormStartPosition.CenterScreen;
            fm.showmian = new WeiDian.Edit_biaoti.ShowMain(Show_Main);
            fm.changelv = new WeiDian.Edit_biaoti.ChangeLv((str, index, suoyin) =>
            {
                Change_Cell(str, index, suoyin);
                // 标题列表同步为新标题，同一窗口内可以继续编辑
                for (int i = 0; i < sel_list_biaoti.Count; i++)
                {
                    string[] a = sel_list_biaoti[i].Split('|');
                    if (a[0] == suoyin.ToString())
                        sel_list_biaoti[i] = a[0] + "|" + str + "|" + a[a.Length - 1];
                }
            });
            fm.Show();
        }

        private void btn_jiage_Click(object sender, EventArgs e)
        {
            if (!Fill_SelList(sel_list_price, "goods_price"))
                return;
            WeiDian.Edit_jiage fm = new WeiDian.Edit_jiage();
            fm.StartPosition = FormStartPosition.CenterScreen;
            fm.showmian = new WeiDian.Edit_jiage.ShowMain(Show_Main);
            fm.changelv = new WeiDian.Edit_jiage.ChangeLv(Change_Cell);
            fm.Show();
        }

        private void btn_kucun_Click(object sender, EventArgs e)
        {
            if (!Fill_SelList(sel_list_kucun, "total_kucun"))
                return;
            WeiDian.Edit_Kuncun fm = new WeiDian.Edit_Kuncun();
            fm.StartPosition = FormStartPosition.CenterScreen;
            fm.showmian = new WeiDian.Edit_Kuncun.ShowMain(Show_Main);
            fm.changelv = new WeiDian.Edit_Kuncun.ChangeLv(Change_Cell);
            fm.Show();
        }

        private void btn_other_Click(object sender, EventArgs e)
        {
            if (!Fill_SelList(sel_list_other, null))
                return;
            WeiDian.Edit_Other fm = new WeiDian.Edit_Other();
            fm.StartPosition = FormStartPosition.CenterScreen;
            fm.showmian = new WeiDian.Edit_Other.ShowMain(Show_Main);
            fm.changelv = new WeiDian.Edit_Other.ChangeLv(Change_Cell);
            fm.Show();
        }

        /// <summary>
        /// 从当前店铺加载商品类目、运费模板（物流渠道）和店铺分类
        /// </summary>
        private void btn_load_other_Click(object sender, EventArgs e)
        {
            LoadAbout.list_All_fenlei.Clear();
            LoadAbout.Get_XiaPi_AllFenLei();
            cb_fenlei.Items.Clear();
            cb_fenlei.Items.AddRange(LoadAbout.list_All_fenlei.ToArray());
            cb_yunfei.Items.Clear();
            LannoVik.Model.Shopee.splogistics.Rootobject lg = Newtonsoft.Json.JsonConvert.DeserializeObject<LannoVik.Model.Shopee.splogistics.Rootobject>(issue_Goods.getlogistics(Helper.GetValue("shop_id")));
            if (lg != null && lg.logistics != null)
                cb_yunfei.Items.AddRange(lg.logistics.Where(l => l.enabled).Select(l => l.logistic_name + "|" + l.logistic_id).ToArray());
            clb_dpfenlei.Items.Clear();
            clb_dpfenlei.Items.AddRange(LoadAbout.Load_Goods_Dp_fenlei().ToArray());
        }

        /// <summary>
        /// 选择商品类目：加载该类目的属性
        /// </summary>
        private void cb_fenlei_SelectedIndexChanged(object sender, EventArgs e)
        {
            sel_goodsFenlei = cb_fenlei.Text;
            string[] a = sel_goodsFenlei.Split('|');
            WeiDian.Edit_Other.cbgoodsType_Text = a.Length > 2 ? a[a.Length - 3] : "";
            dgv_shuxing.Rows.Clear();
            strproperty = "";
            if (a.Length < 2)
                return;
            LannoVik.Model.Shopee.GetAttrModel attr = LoadAbout.LoadGoods_shuxing(a[a.Length - 2]);
            if (attr != null && attr.attributes != null)
            {
                foreach (LannoVik.Model.Shopee.GetAttrModel.Attribute at in attr.attributes)
                    dgv_shuxing.Rows.Add(at.attribute_name, "");
            }
        }

        /// <summary>
        /// 属性值："属性名:值" 以分隔符连接
        /// </summary>
        private void dgv_shuxing_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            strproperty = string.Join(Helper.split_str1, dgv_shuxing.Rows.Cast<DataGridViewRow>()
                .Where(r => !string.IsNullOrEmpty(Convert.ToString(r.Cells[1].Value)))
                .Select(r => r.Cells[0].Value + ":" + r.Cells[1].Value));
        }

        private void cb_yunfei_SelectedIndexChanged(object sender, EventArgs e)
        {
            Yunfei_text = cb_yunfei.Text;
            Helper.SaveValue("yunFeiList", cb_yunfei.Text);
        }

        private void clb_dpfenlei_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            List<string> sel = clb_dpfenlei.CheckedItems.Cast<string>().ToList();
            string item = clb_dpfenlei.Items[e.Index].ToString();
            if (e.NewValue == CheckState.Checked) sel.Add(item); else sel.Remove(item);
            dpfenleiid = string.Join(",", sel);
        }

        private void btn_sku_Click(object sender, EventArgs e)
        {
            List<KeyValuePair<int, DataRowView>> rows = Checked_Rows();
            if (rows.Count == 0)
                return;
            string db = Helper.GetValue("dataBaseName");
            Tag_dr_cugoods = SQLiteHelper.QueryData("select * from goods where id=@id", db, new SQLiteParameter("@id", rows[0].Value["id"])).Rows[0];
            custom_goods fm = new custom_goods(db + "—" + rows[0].Value["id"]);
            fm.StartPosition = FormStartPosition.CenterScreen;
            fm.bind = new custom_goods.Bind(Bind_Goods);
            fm.Show();
        }

        private void btn_tupian_Click(object sender, EventArgs e)
        {
            List<KeyValuePair<int, DataRowView>> rows = Checked_Rows();
            if (rows.Count == 0)
                return;
            // 勾选商品的图片作为备选图片
            list_ZhuTu_kelong.Clear();
            list_SKUTu_kelong.Clear();
            list_XiangQingTu_kelong.Clear();
            list_xiJieTu_kelong.Clear();
            list_ChuanzhuoxiaoguoTu_kelong.Clear();
            list_ZhengtikuanshiTu_kelong.Clear();
            foreach (KeyValuePair<int, DataRowView> r in rows)
            {
                list_ZhuTu_kelong.AddRange(Helper.splitSpecial(r.Value["goods_master_map"].ToString(), Helper.split_str1, true));
                list_SKUTu_kelong.AddRange(Helper.splitSpecial(r.Value["goods_sku_map"].ToString(), Helper.split_str1, true));
                list_XiangQingTu_kelong.AddRange(Helper.splitSpecial(r.Value["goods_detailed_map"].ToString(), Helper.split_str1, true));
                list_xiJieTu_kelong.AddRange(Helper.splitSpecial(r.Value["goods_xijie_map"].ToString(), Helper.split_str1, true));
                list_ChuanzhuoxiaoguoTu_kelong.AddRange(Helper.splitSpecial(r.Value["goods_dress_map"].ToString(), Helper.split_str1, true));
                list_ZhengtikuanshiTu_kelong.AddRange(Helper.splitSpecial(r.Value["goods_total_map"].ToString(), Helper.split_str1, true));
            }
            EditImg fm = new EditImg();
            fm.StartPosition = FormStartPosition.CenterScreen;
            fm.lv_img_count = lv_img.Items.Count;
            fm.addRows = new EditImg.AddRow((type, url) => lv_img.Items.Add(new ListViewItem(new[] { type, url })));
            fm.clearImg_list = new EditImg.ClearImgList(Clear_ImgList);
            fm.clearAllImg_list = new EditImg.ClearAllImgList(() =>
            {
                foreach (List<string> l in new[] { list_ZhuTu, list_SKUTu, list_XiangQingTu, list_zhengTiTu, list_xiJieTu, list_gongNengTu, list_ChuanzhuoxiaoguoTu, list_ZhengtikuanshiTu })
                    l.Clear();
                lv_img.Items.Clear();
            });
            fm.Show();
        }

        /// <summary>
        /// 清空一个图片分组
        /// </summary>
        private void Clear_ImgList(string type)
        {
            Dictionary<string, List<string>> groups = new Dictionary<string, List<string>>
            {
                { "主图", list_ZhuTu }, { "SKU图", list_SKUTu }, { "穿着效果图", list_ChuanzhuoxiaoguoTu },
                { "整体款式图", list_ZhengtikuanshiTu }, { "细节做工图", list_xiJieTu }, { "产品介绍图", list_XiangQingTu },
            };
            if (groups.ContainsKey(type))
                groups[type].Clear();
            foreach (ListViewItem item in lv_img.Items.Cast<ListViewItem>().Where(i => i.Text == type).ToList())
                lv_img.Items.Remove(item);
        }

        private void btn_xiutu_Click(object sender, EventArgs e)
        {
            Fm_xiutu fm = new Fm_xiutu();
            fm.StartPosition = FormStartPosition.CenterScreen;
            fm.Show();
        }

        #endregion

        #region 发布商品

        private void btn_fabu_Click(object sender, EventArgs e)
        {
            List<KeyValuePair<int, DataRowView>> rows = Checked_Rows();
            if (rows.Count == 0)
                return;
            string db = Helper.GetValue("dataBaseName");
            issue_Goods fm = new issue_Goods();
            fm.StartPosition = FormStartPosition.CenterScreen;
            fm.id = string.Join(",", rows.Select(r => r.Value["id"].ToString()));
            fm.dataBaseName = string.Join(",", rows.Select(r => db + "—" + System.IO.Path.GetFileNameWithoutExtension(db)));
            foreach (KeyValuePair<int, DataRowView> r in rows)
                fm.ht[r.Value["id"].ToString()] = r.Key;
            fm.UpdateState = new issue_Goods.UpdateFabuState(Update_FabuState);
            fm.UpdateState2 = new issue_Goods.UpdateFabuState2((id, state, dataName, weizhi, goods_id, pinpai_id) => Update_FabuState(id, state, dataName, weizhi, goods_id));
            fm.Show();
        }

        /// <summary>
        /// 发布结果写入商品库和表格：成功时结果为新商品ID，失败时为失败原因（发布线程调用）
        /// </summary>
        public void Update_FabuState(string id, string state, string dataName, int weizhi, string goods_id)
        {
            try
            {
                bool ok = state == "1" || state == "2";
                string zhuangtai = ok ? state : "0";
                string jieguo = ok ? goods_id : state;
                List<SQLiteParameter> paras = new List<SQLiteParameter>
                {
                    new SQLiteParameter("@s", zhuangtai), new SQLiteParameter("@r", jieguo), new SQLiteParameter("@id", id),
                };
                SQLiteHelper.ExecuteSql("update goods set issue_state=@s,issue_result=@r where id=@id", paras, dataName);
                BeginInvoke(new Action(() =>
                {
                    if (weizhi >= 0 && weizhi < dgv_goods.Rows.Count && dgv_goods.Rows[weizhi].Cells[1].Value.ToString() == id)
                    {
                        dgv_goods.Rows[weizhi].Cells[6].Value = zhuangtai;
                        dgv_goods.Rows[weizhi].Cells[7].Value = jieguo;
                    }
                }));
            }
            catch (Exception)
            {
            }
        }

        #endregion

        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            Application.Exit();
        }
    }
}
