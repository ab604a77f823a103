using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using LannoVik.common;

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
