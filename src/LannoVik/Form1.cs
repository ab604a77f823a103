using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using LannoVik.common;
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
            Change_Dp(Helper.GetValue("Dp_Name"));
            Bind_Goods();
            // 服务已过期：打开续费窗口
            if (Servertime > Expiration)
            {
                Fm_XuFei fm = new Fm_XuFei();
                fm.daoqi_str = Expiration.ToString();
                fm.StartPosition = FormStartPosition.CenterScreen;
                fm.Show();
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
                try
                {
                    if (Is_UrlTools(tool))
                    {
                        dic = tool.Get_ItemInfo(url, 1, 1, 1);
                    }
                    else
                    {
                        if (page == null)
                            page = HttpHelper.HttpGet(url);
                        dic = tool.Get_ItemInfo(page, 1, 1, 1);
                    }
                }
                catch (Exception ex)
                {
                    if (page == null && !Is_UrlTools(tool))
                        return "网页打开失败：" + ex.Message;
                }
                if (dic != null && dic.ContainsKey("商品标题") && dic["商品标题"] != "" && !(dic.ContainsKey("商品存在") && dic["商品存在"] == "0"))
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

        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            Application.Exit();
        }
    }
}
