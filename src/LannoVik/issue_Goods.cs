using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using LannoVik.common;
using System.Text.RegularExpressions;
using LitJson;
using WeiDian.Model;
using System.Web;
using LannoVik.Model;
using System.Linq;
using System.Text;
using LannoVik.Model.Shopee;
using LannoVik.Model.Shopee.splogistics;
using System.Data.SQLite;
using System.Data;
using System.Security.Cryptography;
using LannoVik.Model.Shopee.attrtbutes;
using System.Runtime.InteropServices;
using Newtonsoft.Json;

namespace LannoVik
{
    public class issue_Goods : Form
    {
        public Delegate_GetShuxing GetShuxing;
        /// <summary>
        ///声明UpdateState委托
        /// </summary>
        public delegate void UpdateFabuState(string id,string state,string dataName,int weizhi,string goods_id);
        /// <summary>
        /// Callback that every publish path reports through, with the goods id, a state ("1" on
        /// success, "2" from common_fabu when images were missing, otherwise text beginning
        /// "发布失败"), the database name from HandelBaseName, the list position from ht and the new
        /// item id. It is invoked without a null check, so whoever opens the window must assign it
        /// before publishing; in cb_KuaiSuUp mode it is called on the Parallel.For worker threads,
        /// not on the UI thread.
        /// </summary>
        public UpdateFabuState UpdateState;
        /// <summary>
        ///声明UpdateState委托
        /// </summary>
        public delegate void UpdateFabuState2(string id, string state, string dataName, int weizhi, string goods_id,string pinpai_id);
        /// <summary>
        /// Variant with one extra trailing argument, used only by common_fabu to report a row it
        /// rejects because column 62 of that row holds "0"; the extra argument is passed as ""
        /// there.
        /// </summary>
        public UpdateFabuState2 UpdateState2;

        /// <summary>
        /// Signature of the GetShuxing slot: no arguments, returns a string.
        /// </summary>
        public delegate string Delegate_GetShuxing();

        /// <summary>
        /// Worker thread created by DoThread on each publish click; a later click replaces this
        /// reference without waiting for the earlier thread to end.
        /// </summary>
        Thread trd;
        public static int uplodanum = 0;
        public static string shezhi_Xq = "";//设置详情页面
        /// <summary>
        /// Per-run count of attempted items: it is cleared by btn_fabu_Click, by Load and at the
        /// start of every shop in the "全部店铺" loop, and it goes up once per item handed to a publish
        /// call, including items skipped as already published. Being static, one value is shared by
        /// every open copy of this window.
        /// </summary>
        public static int total_fabu_num = 0;
        /// <summary>
        /// Running total that grows at the same places as total_fabu_num; no code in this form
        /// clears it, so it keeps counting across runs for the life of the process.
        /// </summary>
        public static int total_fabu = 0;


        /// <summary>
        /// Builds the controls and attaches a balloon tooltip to cb_KuaiSuUp. Load and the publish
        /// paths read id, banjia_id, dataBaseName and ht, so whoever opens the window sets those
        /// fields before showing it.
        /// </summary>
        public issue_Goods()
        {
            InitializeComponent();
            ToolTip toolTip = new ToolTip();
            toolTip.IsBalloon = true;//设置提示框风格   
            toolTip.SetToolTip(cb_KuaiSuUp, "光速上传：为多线程黑科技，同时发布的商品越多发布速度就越快，\r\n上传速度比普通模式快3-15倍，我们测试6秒左右上传一个商品。");                      
        }

        /// <summary>
        /// Win32 LCMapString, used by ToSimplified: it maps cchSrc characters of the source into
        /// the destination buffer under the given locale and flags and returns the count written,
        /// or 0 on failure.
        /// </summary>
        [DllImport("kernel32", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern int LCMapString(int Locale, int dwMapFlags, string lpSrcStr, int cchSrc, [Out] string lpDestStr, int cchDest);
        /// <summary>
        /// Locale and mapping flags for LCMapString; only LCMAP_SIMPLIFIED_CHINESE is passed in
        /// this form, while traditional output is produced through Helper.ToTraditionalChinese and
        /// XiaPiFaBu.ToTraditionalChinese instead.
        /// </summary>
        private const int LOCALE_SYSTEM_DEFAULT = 0x0800;
        private const int LCMAP_SIMPLIFIED_CHINESE = 0x02000000;
        private const int LCMAP_TRADITIONAL_CHINESE = 0x04000000;


        /************************************全局参数-------------start**************************************/

        /*************************************控制发布-------------*************************************/
        /// <summary>
        /// 1表示停止发布
        /// </summary>
        public string Th_state = "";      
        /************************************上架参数-------------start**************************************/
        DataTable dt_dpinfo = new DataTable();
        /// <summary>
        /// Shop tables: dt_dpinfo holds every Dp_Info row and is what TheadIssue reads under
        /// "全部分组"; dt_dpinfo1 holds the Dp_Group rows that fill cb_dpinfozu; dt_dpinfo2 holds the
        /// shops of the chosen named group. They are reloaded only by Load and
        /// cb_dpinfozu_SelectedIndexChanged, never during publishing.
        /// </summary>
        DataTable dt_dpinfo1 = new DataTable();
        DataTable dt_dpinfo2 = new DataTable();

        /// <summary>
        /// Keyword lines from the txt_goodskeywords setting, split on CRLF by Load; GetLieGuanName
        /// draws from it at random, with repeats, to build the titles for the 裂变 rounds.
        /// </summary>
        List<string> list_keys = new List<string>();
        /// <summary>
        /// Lines from the txt_MustKeywords setting; GetLieGuanName inserts each of them once into
        /// every title it builds.
        /// </summary>
        List<string> list_biKey_s = new List<string>();

        /// <summary>
        /// Per-type image lists filled by Fill_imglist. Load points listzhutu, listxiangqing and
        /// list_SKUTu at Form1's static lists, so after Load they are the same List objects, and
        /// the Clear calls in common_fabu empty Form1's lists as well.
        /// </summary>
        List<string> listzhutu = new List<string>();
        List<string> listxiangqing = new List<string>();
        List<string> list_SKUTu = new List<string>();

        /// <summary>
        /// Further per-type lists; common_fabu clears the ones Fill_imglist appends to before each
        /// row, so the images of one goods do not carry over into the next one.
        /// </summary>
        List<string> list_zhengTiTu = new List<string>();
        List<string> list_gongNengTu = new List<string>();
        List<string> list_ChuanzhuoxiaoguoTu = new List<string>();
        List<string> list_ZhengtikuanshiTu = new List<string>();
        List<string> list_xiJieTu = new List<string>();
        List<string> list_XiangQingTu = new List<string>();
        List<string> list_ShoujiMiaoshu = new List<string>();
        public List<Hashtable> list_info = new List<Hashtable>();

        /// <summary>
        /// 保存id值用于修改状态
        /// </summary>
        public string id = "";
        /// <summary>
        /// Comma list of goods ids from the opener. When it is non-empty it takes precedence over
        /// id in TheadIssue, and Load reads all of its rows from the first database entry in
        /// dataBaseName.
        /// </summary>
        public string banjia_id = "";
        /// <summary>
        /// Comma list of database entries that pairs with id or banjia_id by position; an entry may
        /// have the form "path—text", and only the part before '—' is used as the SQLite path (see
        /// HandelBaseName and the Split('—') calls).
        /// </summary>
        public string dataBaseName = "";


        /// <summary>
        /// Goods rows for banjia_id, loaded by Load; BanjiaFabu reads them by row index, in the
        /// order the query returned them.
        /// </summary>
        DataTable dt_banjia = new DataTable();
        /// <summary>
        /// Maps a goods id to the list position passed to UpdateState. A missing key gives null,
        /// and Convert.ToInt32(null) returns 0, so an unmapped id reports position 0 rather than
        /// throwing.
        /// </summary>
        public Hashtable ht = new Hashtable();
        /// <summary>
        /// Same kind of map for BanjiaFabu, keyed by banjia id.
        /// </summary>
        public Hashtable ht_banjia = new Hashtable();

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Goods list: column 0 is a running number, column 1 the title, column 2 the status text.
        /// Each item's Tag is "id|dbpath", which GetIndex_lv and the context-menu handlers split on
        /// '|'.
        /// </summary>
        private ListView lv_fabuGoods;
        /// <summary>
        /// Fast-mode switch. TheadIssue and Up_SkuImg read the saved "cb_KuaiSuUp" setting rather
        /// than this box, so the box takes effect through saveState.
        /// </summary>
        private CheckBox cb_KuaiSuUp;
        /// <summary>
        /// Random-order switch; TheadIssue and BanjiaFabu read the saved "cb_Suiji" setting when
        /// deciding whether to shuffle the ids.
        /// </summary>
        private CheckBox cb_Suiji;
        private CheckBox cb_HHBiaoti;
        private CheckBox cb_HHMiaoShu;
        private CheckBox cb_HaveTishi;
        private Button btn_fabu;
        private Button btn_StopFabu;
        private ColumnHeader ch_Xuhao;
        private ColumnHeader ch_BiaoTi;
        private ColumnHeader ch_FabuState;
        private TextBox txt_ShowInfo;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripMenuItem toolStripMenuItem4;
        /// <summary>
        /// Timer started by Load with a 5000 ms interval; its first Tick clears TopMost and stops
        /// it.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Listed or unlisted choice, saved as "ShangjiaStatus" by its wired handler; the replay
        /// paths read that setting to pick the unlist value, while the log lines read the box
        /// itself.
        /// </summary>
        private CheckBox cb_Shangjia;
        /// <summary>
        /// Discount switch read by common_fabu; btn_fabu_Click refuses to start while it is checked
        /// and textBox1 is blank.
        /// </summary>
        private CheckBox cb_zhekou;
        private Label label1;
        /// <summary>
        /// Discount ratio in 折, shown as 9.9 when the "zhekoutxt" setting is blank; common_fabu
        /// multiplies the item price by ratio / 10 to get the promotion price.
        /// </summary>
        private TextBox textBox1;
        private Label label2;
        private Label label3;
        private TextBox textBox2;
        private Label label4;
        /// <summary>
        /// Target shop: "全部店铺" publishes to every shop of the current group, and any other entry to
        /// the shop whose Dp_no equals the text.
        /// </summary>
        private ComboBox cb_dpInfo;
        private Label label5;
        private LinkLabel linkLabel1;
        private LinkLabel linkLabel2;
        private CheckBox cb_guolv;
        private ToolTip toolTip1;
        /// <summary>
        /// Shop group: "全部分组" or a FenZu_Name from Dp_Group; its change handler refills cb_dpInfo
        /// and reloads the matching shop table.
        /// </summary>
        private ComboBox cb_dpinfozu;

        /// <summary>
        /// Reply of the remote log call made after each successful add in common_fabu: state "1"
        /// means it was accepted, and any other state makes msg appear in a message box.
        /// </summary>
        public class rr_model
        {
            public string state { get; set; }
            public string msg { get; set; }
        }

        /// <summary>
        /// 发布购下一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_fabu_Click(object sender, EventArgs e)
        {
            // A shop must be chosen; this check comes before anything else, so a refused click
            // leaves the previous run's recorded bodies and counters untouched.
            if ( cb_dpInfo.Text=="")
            {
                MessageBox.Show("请选择店铺");
                return;
            }
            // Clears the always-on-top state set by Load and stops the timer that would otherwise
            // clear it later.
            TopMost = false;
            timer1.Stop();
             // Empties the recorded request bodies, so the replay to later shops and the 裂变 rounds
             // only see bodies recorded during this run.
             GlobalParams.list_Canshu_array.Clear();
            total_fabu_num = 0;

            // common_fabu parses textBox1 with double.Parse, which throws on blank text, so a run
            // with the discount switch on and a blank ratio is stopped here.
            if (this.cb_zhekou.Checked == true)
            {
                if (string.IsNullOrWhiteSpace(this.textBox1.Text))
                {
                    MessageBox.Show("折扣价格不能为空！");
                    return;
                }
            }

            // Clears a stop left by btn_StopFabu or by the count checks; without this, Putong_Fabu
            // and Guangsu_Fabu would end at their first check. The button stays disabled until
            // TheadIssue re-enables it at the end.
            Th_state = "";
            this.btn_fabu.Enabled = false;
            txt_ShowInfo.Text = "";
            // The log is wiped for the new run before the worker starts writing to it.
            txt_ShowInfo.AppendText("正在发布，请等待...\r\n");
            DoThread();
        }


        /// <summary>
        /// Posts a progress line to the log through BeginInvoke, so worker threads can call it and
        /// return at once; before the text box has a handle the line is dropped. An empty url
        /// gives, for example, Run(3, 9, "主图", "") → "[hh:mm:ss] 正在上传主图3/9", and a non-empty url
        /// routes to txtshow1, which adds "失败：", the url and "未找到".
        /// </summary>
        private void Run(int s, int total, string type_name,string url)//商品详情上传成功1/999
        {
            if(string.IsNullOrEmpty(url))
            {
                // The argument array order must match MyDelegate's parameters: s, total,
                // type_name.
                MyDelegate mydelegate = new MyDelegate(txtshow);
                if(txt_ShowInfo.IsHandleCreated)
                    this.txt_ShowInfo.BeginInvoke(mydelegate, new object[] { s, total, type_name});
            }
            else
            {
                // The four-argument form carries the failing url as its last element.
                MyDelegate1 mydelegate = new MyDelegate1(txtshow1);
                if (txt_ShowInfo.IsHandleCreated)
                    this.txt_ShowInfo.BeginInvoke(mydelegate, new object[] { s, total, type_name,url });
            }
        }
        /// <summary>
        /// Delegate types matching txtshow and txtshow1; BeginInvoke needs a delegate plus an
        /// object array whose elements line up with its parameters.
        /// </summary>
        private delegate void MyDelegate(int s, int total,string type_name);
        private delegate void MyDelegate1(int s, int total, string type_name,string url);
        /// <summary>
        /// Runs on the UI thread; the time stamp is taken when the posted call is processed, not
        /// when Run was called.
        /// </summary>
        private void txtshow(int s, int total,string type_name)
        {
            string time = "[" + DateTime.Now.ToString("HH:mm:ss") + "]";
            txt_ShowInfo.AppendText(time + " 正在上传" + type_name + s + "/"  + total+"\r\n");
        }
        /// <summary>
        /// Same line as txtshow with the failing url and "未找到" appended.
        /// </summary>
        private void txtshow1(int s, int total, string type_name,string url)
        {
            string time = "[" + DateTime.Now.ToString("HH:mm:ss") + "]";
            txt_ShowInfo.AppendText(time + " 正在上传" + type_name + s + "/" + total+ "失败：" + url+ "未找到\r\n");
        }

       
        /// <summary>
        /// 多线程进行发布
        /// </summary>
        private void DoThread()
        {
            // Both combo texts are read here on the UI thread and captured by the lambda, so the
            // worker publishes to the choice made at click time and does not read those controls
            // itself.
            try
            {
                var dpname = cb_dpInfo.Text.Trim(' ');
                string dp_zu = cb_dpinfozu.Text.Trim(' ');

                trd = new Thread(() =>
     TheadIssue(dpname,dp_zu)
);
                // A background thread does not keep the process alive, so closing the application
                // ends a publish that is still running.
                trd.IsBackground = true;
                trd.Start();
            }
            catch (Exception)
            {
            }
        }


        
        /// <summary>
        /// 多线程发布
        /// </summary>
        private void TheadIssue(string dpname,string dp_zu)
        {
            // Runs on the background thread started by DoThread. It collects the ids to publish,
            // then publishes them to one shop or, for "全部店铺", to every shop of the chosen group
            // (dt_dpinfo2; with "全部分组", every shop in dt_dpinfo).
            DataTable dt_dpinfo = dp_zu == "全部分组" ? this.dt_dpinfo : dt_dpinfo2;
            // Filled below with the goods ids to publish and the parallel database entries; both
            // stay empty when banjia_id and id are empty, and then no shop publishes anything.
            List<string> list_banjia_id = new List<string>();
            List<string> list_dbname = new List<string>();
            // A delegate for the caption update, matching Update_ChuangTi_name's signature.
            update_Ct act = Update_ChuangTi_name;
            try
            {
                if (!string.IsNullOrEmpty(banjia_id))
                {
                    if (!string.IsNullOrEmpty(banjia_id))
                    {
                        // A comma list such as "12,15,20" becomes three ids. The database list is
                        // split separately and is not shuffled with the ids, but only its first
                        // entry is used below.
                        if (banjia_id.Contains(","))
                        {
                            string[] banjiaIds = banjia_id.Split(',');
                            // Reads the saved setting that cb_Suiji_CheckedChanged writes through
                            // saveState, not the checkbox itself.
                            if (Helper.GetValue("cb_Suiji") == "1")
                            {
                                banjiaIds = Helper.RandomSort(banjiaIds);
                            }
                            list_dbname = dataBaseName.Split(',').ToList();
                            list_banjia_id = banjiaIds.ToList();
                        }
                        else
                        {
                            // A single id keeps the whole dataBaseName as its one database entry.
                            list_dbname.Add(dataBaseName);
                            list_banjia_id.Add(banjia_id);
                        }
                    }
                }
                else
                {
                    // The id list is used only when banjia_id is empty, with the same splitting
                    // and optional shuffling.
                    if (!string.IsNullOrEmpty(id))
                    {
                        if (id.Contains(","))
                        {
                            string[] ids = id.Split(',');
                            if (Helper.GetValue("cb_Suiji") == "1")
                            {
                                // Helper.RandomSort returns the ids in a new order; the database
                                // list is left as it was.
                                ids = Helper.RandomSort(ids);
                            }
                            list_dbname = dataBaseName.Split(',').ToList();
                            list_banjia_id = ids.ToList();
                        }
                        else
                        {
                            list_dbname.Add(dataBaseName);
                            list_banjia_id.Add(id);
                        }
                    }
                }
                
                // Every id in this run is published with this first database entry as its db_path,
                // and it stays "" when there are no ids.
                string dbname = "";
                if(list_dbname.Count > 0)
                {
                    dbname = list_dbname[0];
                }
                // When GlobalParams.isyear is not "1" and Helper.GetFuwuqiNum(0) reports 300 or
                // more, fast mode is turned off before publishing: the saved setting is cleared
                // and the box unchecked, so the mode tests below choose Putong_Fabu.
                int shopcount = Helper.GetFuwuqiNum(0);
                if (GlobalParams.isyear != "1")
                {
                    if (shopcount >= 300)
                    {
                        Helper.TiShiJs_Show(300);
                        Helper.SaveValue("cb_KuaiSuUp", "");
                        cb_KuaiSuUp.Checked = false;
                    }
                }

                // With no shop rows nothing is published, and control drops straight to the
                // completion message and the button re-enable below.
                if ( dt_dpinfo != null &&dt_dpinfo.Rows.Count>0)
                {


                    if (dpname == "全部店铺")
                    {
                        List<string> Parame = new List<string>();
                        // The first shop publishes from the database, which records request bodies
                        // in GlobalParams.list_Canshu_array; each later shop replays every
                        // recorded body through Guangsu_Fabu1 in either mode, so an item for which
                        // no body was recorded at the first shop is not published to the others.
                        for (int i = 0; i < dt_dpinfo.Rows.Count; i++)
                        {
                            // Reset for every shop, so after the loop it holds the last shop's
                            // count only.
                            total_fabu_num = 0;
                            // The list is cleared once before the first shop (btn_fabu_Click
                            // already cleared it); it must not be cleared for later shops, because
                            // their replay reads it.
                            if (i == 0)
                            {
                                GlobalParams.list_Canshu_array.Clear();
                            }
                            // With no ids a shop is skipped entirely, including its 裂变 rounds.
                            if (list_banjia_id.Count > 0)
                            {

                                if (Helper.GetValue("cb_KuaiSuUp") == "1")
                                {
                                    if (i == 0)
                                    {
                                        // First shop: each id goes through XiaPiFaBu.xiapi_FaBu on
                                        // Parallel.For workers.
                                        Guangsu_Fabu(list_banjia_id, dt_dpinfo.Rows[i]["Dp_id"].ToString(), dt_dpinfo.Rows[i]["Dp_no"].ToString(), dbname);

                                    }
                                    else
                                    {
                                        
                                        // Each recorded body is replayed once to this shop. The
                                        // template value from shopeeApi.GetYunFeiMoBanFirst is
                                        // fetched again for every body and converted with
                                        // Convert.ToInt32, and a non-numeric value throws out of
                                        // the whole run into the outer catch.
                                        if (GlobalParams.list_Canshu_array.Count>0)
                                        {
                                            for (int j = 0; j < GlobalParams.list_Canshu_array.Count; j++)
                                            {
                                                //运费模板只支持一次性获取一个
                                                string yuuefei = shopeeApi.GetYunFeiMoBanFirst(dt_dpinfo.Rows[i]["Dp_id"].ToString());
                                                // The j passed as rows is replaced inside
                                                // Guangsu_Fabu1 by the list row of the goods id;
                                                // Helper.GetTimeStamp() is converted to int, so it
                                                // has to fit in 32 bits.
                                                Guangsu_Fabu1(GlobalParams.list_Canshu_array[j], Convert.ToInt32(dt_dpinfo.Rows[i]["Dp_id"]), Convert.ToInt32(Helper.GetTimeStamp()),Convert.ToInt32(yuuefei), j, dt_dpinfo.Rows[i]["Dp_no"].ToString());
                                                // The replayed items are counted like first-shop
                                                // items.
                                                total_fabu_num++;
                                                total_fabu++;
                                            }
                                        }
                                    }
                                    
                                }
                                else
                                {
                                    if (i == 0)
                                    {
                                        // First shop in ordinary mode: items are published one at
                                        // a time on this worker thread.
                                        Putong_Fabu(list_banjia_id, dt_dpinfo.Rows[i]["Dp_id"].ToString(), dt_dpinfo.Rows[i]["Dp_no"].ToString(), dbname);
                                    }
                                    else
                                    {
                                        // The same replay as in fast mode; the mode only changes
                                        // how the first shop is published.
                                        if (GlobalParams.list_Canshu_array.Count > 0)
                                        {
                                            for (int j = 0; j < GlobalParams.list_Canshu_array.Count; j++)
                                            {
                                                //运费模板只支持一次性获取一个
                                                string yuuefei = shopeeApi.GetYunFeiMoBanFirst(dt_dpinfo.Rows[i]["Dp_id"].ToString());
                                                Guangsu_Fabu1(GlobalParams.list_Canshu_array[j], Convert.ToInt32(dt_dpinfo.Rows[i]["Dp_id"]), Convert.ToInt32(Helper.GetTimeStamp()), Convert.ToInt32(yuuefei), j,dt_dpinfo.Rows[i]["Dp_no"].ToString());
                                                total_fabu_num++;
                                                total_fabu++;
                                            }
                                        }


                                    }
                                    
                                   
                                }
                                try
                                {
                                    // The number of 裂变 rounds comes from the txt_lbnum setting;
                                    // blank means none, and a non-numeric value throws into the
                                    // catch below, which skips the rounds for this shop only.
                                    int lieBianCount = 0;
                                    if (Helper.GetValue("txt_lbnum").ToString() != "")
                                        lieBianCount = Convert.ToInt32(Helper.GetValue("txt_lbnum"));
                                    if (lieBianCount > 0)
                                    {
                                        // Each round builds one random title and republishes every
                                        // recorded body with it; txt_lbnum 2 with 3 recorded
                                        // bodies makes 6 extra add calls for this shop, with a 100
                                        // ms pause after each round.
                                        for (int l = 0; l < lieBianCount; l++)
                                        {
                                            string liebianBiaoti = GetLieGuanName();
                                            // Titles are cut to 120 characters in this branch,
                                            // while the single-shop branch cuts them to 60.
                                            if (liebianBiaoti.Length > 120)
                                            {
                                                liebianBiaoti = liebianBiaoti.Substring(0, 120);
                                            }

                                            // With nothing recorded the round only sleeps, so the
                                            // rounds still cost txt_lbnum × 100 ms.
                                            if (GlobalParams.list_Canshu_array.Count > 0)
                                            {
                                                for (int j = 0; j < GlobalParams.list_Canshu_array.Count; j++)
                                                {
                                                    //运费模板只支持一次性获取一个
                                                    string yuuefei = shopeeApi.GetYunFeiMoBanFirst(dt_dpinfo.Rows[i]["Dp_id"].ToString());
                                                    // The template value is fetched again for each body,
                                                    // as in the replay above.
                                                    LieBianFaBu(GlobalParams.list_Canshu_array[j], Convert.ToInt32(dt_dpinfo.Rows[i]["Dp_id"]), Convert.ToInt32(Helper.GetTimeStamp()), Convert.ToInt32(yuuefei), j, dt_dpinfo.Rows[i]["Dp_no"].ToString(), liebianBiaoti);
                                                    total_fabu_num++;
                                                    total_fabu++;
                                                }
                                            }
                                            Thread.Sleep(100);
                                        }

                                    }
                                }
                                catch (Exception)
                                {

                                }
                            }

                        }
                    }

                    else
                    {
                        // DataTable.Select takes quoted literals, so a shop name such as "Ann's"
                        // becomes "Ann''s" to keep the quote inside the literal.
                        if (dpname.Contains("'"))
                            dpname = dpname.Replace("'", "''");
                        DataRow[] drs = dt_dpinfo.Select("Dp_no='" + dpname + "'");
                       // With no shop whose Dp_no equals the name nothing is published; when
                       // several match, only the first is used.
                       if(drs.Length!=0){

                            // The saved setting picks the mode, as in the all-shops branch.
                            if (Helper.GetValue("cb_KuaiSuUp") == "1")
                            {
                                Guangsu_Fabu(list_banjia_id, drs[0]["Dp_id"].ToString(), drs[0]["Dp_no"].ToString(), dbname);
                            }
                            else
                            {
                                Putong_Fabu(list_banjia_id, drs[0]["Dp_id"].ToString(), drs[0]["Dp_no"].ToString(), dbname);
                            }
                            // The same 裂变 rounds as in the all-shops branch, here for the one
                            // selected shop.
                            try
                            {
                                int lieBianCount = 0;
                                if (Helper.GetValue("txt_lbnum").ToString() != "")
                                    lieBianCount = Convert.ToInt32(Helper.GetValue("txt_lbnum"));
                                if (lieBianCount > 0)
                                {
                                    for (int l = 0; l < lieBianCount; l++)
                                    {
                                        string liebianBiaoti = GetLieGuanName();
                                        // Single-shop titles are cut to 60 characters.
                                        if (liebianBiaoti.Length > 60)
                                        {
                                            liebianBiaoti = liebianBiaoti.Substring(0, 60);
                                        }
                                        if (GlobalParams.list_Canshu_array.Count > 0)
                                        {
                                            for (int j = 0; j < GlobalParams.list_Canshu_array.Count; j++)
                                            {
                                                //运费模板只支持一次性获取一个
                                                string yuuefei = shopeeApi.GetYunFeiMoBanFirst(drs[0]["Dp_id"].ToString());
                                                // Every recorded body is sent again with the new
                                                // title and this shop's template value.
                                                LieBianFaBu(GlobalParams.list_Canshu_array[j], Convert.ToInt32(drs[0]["Dp_id"]), Convert.ToInt32(Helper.GetTimeStamp()), Convert.ToInt32(yuuefei), j, drs[0]["Dp_no"].ToString(),liebianBiaoti);
                                                total_fabu_num++;
                                                total_fabu++;
                                            }

                                        }
                                        Thread.Sleep(100);
                                    }

                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    
                   
                }
               


                // The box is shown from this worker thread and blocks it until it is closed, so
                // the publish button only comes back after the user dismisses it.
                if (Helper.GetValue("cb_HaveTishi") == "1" )
                {
                    MessageBox.Show("全部发布完成！");
                }
                // Button state belongs to the UI thread, so Set_button runs through Invoke; when
                // the window is already gone the handle test skips the call.
                setButton act1 = new setButton(Set_button);
                if (this.IsHandleCreated)
                { this.Invoke(act1, new object[] { btn_fabu, true }); }
                
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Builds a random title from list_keys and list_biKey_s and converts it to traditional
        /// characters; it returns "" when list_keys is empty, and on an exception whatever text had
        /// been built by then.
        /// </summary>
        public string GetLieGuanName()
        {
            string liebian_biaoti = "";
            string title = "";
            try
            {
                List<string> list = new List<string>();
                Random ran = new Random();
                Random ran1 = new Random();
                if (list_keys.Count > 0)
                {
                    // Picks keywords at random, repeats allowed, and appends them with no
                    // separator until the title reaches 25 characters; with keys "summer" and
                    // "dress", four picks might give 6+5+6+5 = 22 characters, so a fifth pick is
                    // made. The loop ends only through length, so each pick has to add characters.
                    do
                    {
                        int j = ran.Next(0, list_keys.Count);
                        title = title + list_keys[j];
                        list.Add(list_keys[j]);
                    }
                    while (title.Length < 25);
                }
                // Each must-have keyword is inserted once at a random index in [0, count), because
                // Random.Next excludes its upper bound, so it never lands after the last pick;
                // with no picks the must-have keywords are all dropped.
                if (list_biKey_s.Count>0)
                {
                    for (int k = 0; k < list_biKey_s.Count; k++)
                    {
                        if (list.Count > 0)
                        {
                            int j1 = ran1.Next(0, list.Count);
                            list.Insert(j1, list_biKey_s[k]);
                        }
                    }
                        
                }
                // Picks and inserted keywords are joined in list order with no separator.
                if (list.Count > 0)
                {
                    for (int l = 0; l < list.Count; l++)
                    {
                        liebian_biaoti = liebian_biaoti + list[l];
                    }
                }
                liebian_biaoti = Helper.ToTraditionalChinese(liebian_biaoti);
            }
            catch (Exception)
            {
                
            }
           
            // The conversion step is skipped when an earlier step throws, so the returned text may
            // still be in its original characters.
            return liebian_biaoti;
        }

        /// <summary>
        /// Sets the window caption; update_Ct below has the matching signature for calling it
        /// through Invoke from another thread.
        /// </summary>
        public void Update_ChuangTi_name(string str)
        {
            this.Text = str;
        }

        private delegate void update_Ct(string str);
        /// <summary>
        ///  光速上传方法
        /// </summary>
        private void Guangsu_Fabu(List<string> listid, string shopid, string dp_name, string db_path)
        {
            try
            {
                // Fast mode: every id is published concurrently through Parallel.For, so
                // iterations finish in any order. Each worker calls UpdateState itself, as normal
                // mode does, and writes the list and the log through Invoke, on the UI thread, as
                // the controls are its own; that is skipped once the window's handle is gone.
                int s = 0;
                string v = "";
                update_Ct act = new update_Ct(Update_ChuangTi_name);

                // Each index is one goods id. A recorded body is stored as paramater + "|" +
                // db_path, the three-field layout that Guangsu_Fabu1 splits from the end.
                Parallel.For(0, listid.Count, (i, ParallelLoopState) =>
                  {


                      // After a stop, Break keeps the loop from starting higher indices, but
                      // iterations with lower indices that have not run yet still run, so some
                      // items may still be published after the stop.
                      if (Th_state == "1")
                      {
                          try
                          {
                              ParallelLoopState.Break();
                          }
                          catch (Exception)
                          {

                          
                          }
                     
                      }
                      else
                      {


                          string baojia_id = listid[i];
                          // The list row is -1 when the id is not listed; ht supplies the position
                          // that is passed to UpdateState.
                          int row = GetIndex_lv(baojia_id);
                          int liebiao_weizhi = Convert.ToInt32(ht[baojia_id]);
                          int t = 0;
                          string zhengJiang = "";
                          string jieguo1 = "";
                          string paramater = "";
                          // With "cbZaiciFaBu" set to "1", items are published again without
                          // asking judgeFabuState; otherwise goods already marked published are
                          // skipped.
                          if (Helper.GetValue("cbZaiciFaBu") == "1")
                          {
                              // xiapi_FaBu returns the result text and fills t (1 on success),
                              // zhengJiang (the new item id) and paramater (the request body to
                              // record for replay).
                              jieguo1 = XiaPiFaBu.xiapi_FaBu(baojia_id, shopid, db_path, ref t, ref zhengJiang, ref paramater,dp_name);
                              if (paramater != "")
                              {
                                  // Workers add to the shared list at the same time and List<T> is
                                  // not thread-safe, so every Add holds the lock on the list.
                                  lock (GlobalParams.list_Canshu_array) GlobalParams.list_Canshu_array.Add(paramater + "|" + db_path);
                              }
                              if (t == 1)
                              {
                                  // State "1" plus the new item id on success; on failure the
                                  // reason text and an empty item id.
                                  UpdateState(baojia_id, "1", HandelBaseName(db_path), liebiao_weizhi, zhengJiang);
                              }
                              else
                              {
                                  UpdateState(baojia_id, "发布失败，原因：" + jieguo1, HandelBaseName(db_path), liebiao_weizhi, "");
                              }
                              // UI updates are skipped once the window handle is gone, but the
                              // state has already been reported through UpdateState.
                              if (this.IsHandleCreated)
                              {
                                  this.Invoke((MethodInvoker)delegate
                                  {
                                      if (t == 1)
                                      {
                                          lv_fabuGoods.Items[row].SubItems[2].Text = dp_name + ":" + jieguo1;
                                          if (cb_Shangjia.Checked)
                                          {
                                              txt_ShowInfo.AppendText("第" + (row + 1) + "行 店铺：" + dp_name + " 发布成功，商品已上架，商品ID: " + zhengJiang + "\r\n");
                                          }
                                          else
                                          {
                                              txt_ShowInfo.AppendText("第" + (row + 1) + "行 店铺：" + dp_name + " 发布成功，商品已下架，商品ID: " + zhengJiang + "\r\n");
                                          }
                                      }
                                      else
                                      {
                                          lv_fabuGoods.Items[row].SubItems[2].Text = "发布失败，原因：" + jieguo1;
                                          txt_ShowInfo.AppendText("第" + (row + 1) + "行 店铺：" + dp_name + " 发布失败，原因：" + jieguo1 + "\r\n");
                                      }
                                  });
                              }
                          }
                          else
                          {
                              // judgeFabuState true means the goods is already marked published in
                              // db_path, so only the status column is updated.
                              if (!Helper.judgeFabuState(baojia_id, db_path))
                              {
                                  // Checked again right before the upload, so a stop pressed while
                                  // this worker was waiting does not send this item.
                                  if (Th_state == "1")
                                  {
                                      return;
                                  }
                                  // Same call and recording as in the republish branch above.
                                  jieguo1 = XiaPiFaBu.xiapi_FaBu(baojia_id, shopid, db_path, ref t, ref zhengJiang, ref paramater, dp_name);
                                  if (paramater != "")
                                  {
                                      lock (GlobalParams.list_Canshu_array) GlobalParams.list_Canshu_array.Add(paramater + "|" + db_path);
                                  }
                                  if (t == 1)
                                  {
                                      UpdateState(baojia_id, "1", HandelBaseName(db_path), liebiao_weizhi, zhengJiang);
                                  }
                                  else
                                  {
                                      UpdateState(baojia_id, "发布失败，原因：" + jieguo1, HandelBaseName(db_path), liebiao_weizhi, "");
                                  }
                                  if (this.IsHandleCreated)
                                  {
                                      this.Invoke((MethodInvoker)delegate
                                      {
                                          if (t == 1)
                                          {
                                              lv_fabuGoods.Items[row].SubItems[2].Text = dp_name + ":" + jieguo1;
                                              if (cb_Shangjia.Checked)
                                              {
                                                  txt_ShowInfo.AppendText("第" + (row + 1) + "行 店铺：" + dp_name + " 发布成功，商品已上架，商品ID: " + zhengJiang + "\r\n");
                                              }
                                              else
                                              {
                                                  txt_ShowInfo.AppendText("第" + (row + 1) + "行 店铺：" + dp_name + " 发布成功，商品已下架，商品ID: " + zhengJiang + "\r\n");
                                              }
                                          }
                                          else
                                          {
                                              lv_fabuGoods.Items[row].SubItems[2].Text = "第" + (row + 1) + "行 店铺：" + dp_name + " 发布失败，原因：" + jieguo1;
                                          }
                                      });
                                  }
                              }
                              else if (this.IsHandleCreated)
                              {
                                  // Already-published goods get a fixed status and no log line.
                                  this.Invoke((MethodInvoker)delegate
                                  {
                                      lv_fabuGoods.Items[row].SubItems[2].Text = "已发布，不再进行发布！";
                                  });
                              }
                          }

                          // The counters also count skipped goods, but not items that ended on the
                          // stop check above.
                          total_fabu_num++;
                          total_fabu++;
                      }
                  
                
                  });
            }
            catch (Exception)
            {
               
            }
        }

        /// <summary>
        /// 普通发布方法
        /// </summary>
        private void Putong_Fabu(List<string> listid, string shopid, string dp_name, string db_path)
        {
            try
            {
                int s = 0;
                update_Ct act = new update_Ct(Update_ChuangTi_name);
                // Items are published in list order on the calling worker thread; a stop ends the
                // method before the next item.
                for (int i = 0; i < listid.Count; i++)
                {
                    if (Th_state == "1")
                    {
                        return;
                    }

                    // When Helper.Judge_shiyong() is true, publishing is capped at 6 goods: first
                    // by GlobalParams.goodsnum, then by asking the server for its count before
                    // each item.
                    if (Helper.Judge_shiyong())
                    {
                        int commit_num = 0;
                        if (!string.IsNullOrEmpty(GlobalParams.goodsnum))
                        {
                            // A blank goodsnum counts as 0; a non-numeric one makes int.Parse
                            // throw into the method's catch, ending this shop's loop.
                            commit_num = int.Parse(GlobalParams.goodsnum);
                        }
                        if (commit_num >= 6)
                        {
                            // At the cap with "custom" "0", a Yes/No box opens; either answer sets
                            // the stop flag and ends the method, and Yes also opens the order
                            // page. With any other "custom" value nothing runs for the item, which
                            // is skipped without being counted.
                            if (Helper.GetValue("custom") == "0")
                            {
                                if (MessageBox.Show("1.您已发布了6款商品，如需继续发布请订购服务，去订购点-是\n2.如已订购，请重新打开软件",
                                    "请问是否订购？", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                                {
                                    Helper.Open_Moren_url("http://www.shop-helper.example/show.html?itemid=" + GlobalParams.banben_Array[1]);
                                    Th_state = "1";
                                    return;
                                }
                                else
                                {
                                    Th_state = "1";
                                    return;
                                }
                            }
                        }
                        else
                        {
                            // goodsNum=0 asks for the count without adding to it; the reply's
                            // goodsNum is compared with 6 below.
                            string geng_url = GlobalParams.banben_Array[2] + GlobalParams.banben_Array[3] + "gengxin2utf8.php";
                            string para = "gxtype=1&usertoken=" + GlobalParams.usertoken + "&appid=" + GlobalParams.banben_Array[1] + "&goodsNum=0&submit=1&bddata=1";
                            string xx = HttpHelper.HttpPost(geng_url, para, "utf-8");
                            Post_numModel dd = JsonMapper.ToObject<Post_numModel>(xx);
                            // The goodsNum in the reply is used as the server-side count of
                            // published goods; at the limit the item is skipped as above.
                            int commit_num1 = dd.goodsNum;
                            if (commit_num1 >= 6)
                            {
                                if (Helper.GetValue("custom") == "0"){
                                    if (MessageBox.Show("1.您已发布了6款商品，如需继续发布请订购服务，去订购点-是\n2.如已订购，请重新打开软件",
                               "请问是否订购？", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                                    {

                                        Helper.Open_Moren_url("http://www.shop-helper.example/show.html?itemid=" + GlobalParams.banben_Array[1]);
                                        Th_state = "1";
                                        return;
                                    }
                                    else
                                    {
                                        Th_state = "1";
                                        return;
                                    }
                                }
                                // With "custom" other than "0", an item at the cap is skipped and
                                // the loop goes on, so every later item repeats the server query.
                                continue;
                            }
                            string baojia_id = listid[i];
                            int row = GetIndex_lv(baojia_id);
                            int liebiao_weizhi = Convert.ToInt32(ht[baojia_id]);
                            int t = 0;
                            string zhengJiang = "";
                            string jieguo1 = "";
                            string paramater = "";

                            if (Helper.GetValue("cbZaiciFaBu") == "1")
                            {
                                // Same publish and status steps as in Guangsu_Fabu; the list Add
                                // needs no lock here, because items run one after another.
                                jieguo1 = XiaPiFaBu.xiapi_FaBu(baojia_id, shopid, db_path, ref t, ref zhengJiang, ref paramater,dp_name);
                                if (paramater != "")
                                {
                                    GlobalParams.list_Canshu_array.Add(paramater + "|" + db_path);
                                }
                                if (t == 1)
                                {
                                    lv_fabuGoods.Items[row].SubItems[2].Text = dp_name + ":" + jieguo1;
                                    if (cb_Shangjia.Checked)
                                    {
                                        txt_ShowInfo.AppendText("第" + (row + 1) + "行 店铺：" + dp_name + " 发布成功，商品已上架，商品ID: " + zhengJiang + "\r\n");
                                    }
                                    else
                                    {
                                        txt_ShowInfo.AppendText("第" + (row + 1) + "行 店铺：" + dp_name + " 发布成功，商品已下架，商品ID: " + zhengJiang + "\r\n");
                                    }

                                    UpdateState(baojia_id, "1", HandelBaseName(db_path), liebiao_weizhi, zhengJiang);
                                }
                                else
                                {
                                    UpdateState(baojia_id, "发布失败，原因：" + jieguo1, HandelBaseName(db_path), liebiao_weizhi, "");
                                    // The failure status here starts with "店铺：" and the shop name,
                                    // and the log line repeats the reason.
                                    lv_fabuGoods.Items[row].SubItems[2].Text = "店铺：" + dp_name + "发布失败，原因：" + jieguo1;
                                    txt_ShowInfo.AppendText("第" + (row + 1) + "行  店铺：" + dp_name + "  发布失败，原因：" + jieguo1 + "\r\n");
                                }
                            }
                            else
                            {
                                // As in the parallel path, goods already marked published are not
                                // sent again unless "cbZaiciFaBu" is "1".
                                if (!Helper.judgeFabuState(baojia_id, db_path))
                                {
                                    if (Th_state == "1")
                                    {

                                        return;
                                    }
                                    jieguo1 = XiaPiFaBu.xiapi_FaBu(baojia_id, shopid, db_path, ref t, ref zhengJiang, ref paramater ,dp_name);
                                    if (paramater != "")
                                    {
                                        GlobalParams.list_Canshu_array.Add(paramater + "|" + db_path);
                                    }
                                    if (t == 1)
                                    {
                                        lv_fabuGoods.Items[row].SubItems[2].Text = dp_name + ":" + jieguo1;
                                        if (cb_Shangjia.Checked)
                                        {
                                            txt_ShowInfo.AppendText("第" + (row + 1) + "行 店铺：" + dp_name + " 发布成功，商品已上架，商品ID: " + zhengJiang + "\r\n");
                                        }
                                        else
                                        {
                                            txt_ShowInfo.AppendText("第" + (row + 1) + "行 店铺：" + dp_name + " 发布成功，商品已下架，商品ID: " + zhengJiang + "\r\n");
                                        }
                                        UpdateState(baojia_id, "1", HandelBaseName(db_path), liebiao_weizhi, zhengJiang);
                                    }
                                    else
                                    {

                                        UpdateState(baojia_id, "发布失败，原因：" + jieguo1, HandelBaseName(db_path), liebiao_weizhi, "");
                                        lv_fabuGoods.Items[row].SubItems[2].Text = "第" + (row + 1) + "行 店铺：" + dp_name + " 发布失败，原因：" + jieguo1;
                                    }

                                }
                                else
                                {
                                    // Already-published goods only get the fixed status text.
                                    lv_fabuGoods.Items[row].SubItems[2].Text = "已发布，不再进行发布！";
                                }
                            }
                            s++;
                            total_fabu_num++;
                            total_fabu++;

                        }
                    }
                    else
                    {
                        // Outside the cap, the same publish steps run with no count checks.
                        string baojia_id = listid[i];
                        int row = GetIndex_lv(baojia_id);
                        int liebiao_weizhi = Convert.ToInt32(ht[baojia_id]);

                        int t = 0;
                        string zhengJiang = "";
                        string jieguo1 = "";
                        string paramater = "";
                        if (Helper.GetValue("cbZaiciFaBu") == "1")
                        {
                            // Republish branch: no judgeFabuState test, so the goods is sent even
                            // if it was published before.
                            jieguo1 = XiaPiFaBu.xiapi_FaBu(baojia_id, shopid, db_path, ref t, ref zhengJiang, ref paramater,dp_name);
                            if (paramater != "")
                            {
                                GlobalParams.list_Canshu_array.Add(paramater + "|" + db_path);
                            }
                            if (t == 1)
                            {
                                lv_fabuGoods.Items[row].SubItems[2].Text = dp_name + ":" + jieguo1;
                                if (cb_Shangjia.Checked)
                                {
                                    txt_ShowInfo.AppendText("第" + (row + 1) + "行 店铺：" + dp_name + " 发布成功，商品已上架，商品ID: " + zhengJiang + "\r\n");
                                }
                                else
                                {
                                    txt_ShowInfo.AppendText("第" + (row + 1) + "行 店铺：" + dp_name + " 发布成功，商品已下架，商品ID: " + zhengJiang + "\r\n");
                                }

                                UpdateState(baojia_id, "1", HandelBaseName(db_path), liebiao_weizhi, zhengJiang);
                            }
                            else
                            {
                                UpdateState(baojia_id, "发布失败，原因：" + jieguo1, HandelBaseName(db_path), liebiao_weizhi, "");
                                lv_fabuGoods.Items[row].SubItems[2].Text = "店铺：" + dp_name + "发布失败，原因：" + jieguo1;
                                txt_ShowInfo.AppendText("第" + (row + 1) + "行  店铺：" + dp_name + "  发布失败，原因：" + jieguo1 + "\r\n");
                            }
                        }
                        else
                        {
                            // The published-state test and the stop check come before the upload,
                            // as in the capped branch.
                            if (!Helper.judgeFabuState(baojia_id, db_path))
                            {
                                if (Th_state == "1")
                                {

                                    return;
                                }
                                jieguo1 = XiaPiFaBu.xiapi_FaBu(baojia_id, shopid, db_path, ref t, ref zhengJiang, ref paramater,dp_name);
                                if (paramater != "")
                                {
                                    GlobalParams.list_Canshu_array.Add(paramater + "|" + db_path);
                                }
                                if (t == 1)
                                {
                                    lv_fabuGoods.Items[row].SubItems[2].Text = dp_name + ":" + jieguo1;
                                    if (cb_Shangjia.Checked)
                                    {
                                        txt_ShowInfo.AppendText("第" + (row + 1) + "行 店铺：" + dp_name + " 发布成功，商品已上架，商品ID: " + zhengJiang + "\r\n");
                                    }
                                    else
                                    {
                                        txt_ShowInfo.AppendText("第" + (row + 1) + "行 店铺：" + dp_name + " 发布成功，商品已下架，商品ID: " + zhengJiang + "\r\n");
                                    }
                                    UpdateState(baojia_id, "1", HandelBaseName(db_path), liebiao_weizhi, zhengJiang);
                                }
                                else
                                {

                                    UpdateState(baojia_id, "发布失败，原因：" + jieguo1, HandelBaseName(db_path), liebiao_weizhi, "");
                                    lv_fabuGoods.Items[row].SubItems[2].Text = "第" + (row + 1) + "行 店铺：" + dp_name + " 发布失败，原因：" + jieguo1;
                                }

                            }
                            else
                            {
                                lv_fabuGoods.Items[row].SubItems[2].Text = "已发布，不再进行发布！";
                            }

                        }
                        // s counts items handled in this call; the two static counters follow the
                        // same rule as in the capped branch.
                        s++;
                        total_fabu_num++;
                        total_fabu++;
                    }
                   
                    
                }
               
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 光速发布方法,每行传过来的参数
        /// </summary>
        private void Guangsu_Fabu1(string Canshu, int shopid, int shijianchuo,int yunfeiid,int rows,string dp_name)
        {
            // Replays one recorded add-item body to another shop and reports the result on the
            // list row of its goods.
            try
            {
                string baojia_id = "";
                string paramater = "";
                string dbpath = "";
                // Canshu holds three '|' separated fields: request JSON, goods id, database path.
                // The first two come from the paramater that XiaPiFaBu returned, and the third was
                // appended when the body was recorded. The JSON may hold '|' itself, so the last
                // two fields are taken from the end. Without any '|', all three stay empty.
                if (Canshu.Contains("|"))
                {
                    string[] a = Canshu.Split('|');
                    paramater = string.Join("|", a, 0, a.Length - 2);
                    baojia_id = a[a.Length - 2];
                    dbpath = a[a.Length - 1];
                }
                // The rows argument is replaced by the list row of the goods id read from the
                // body, so the caller's index is not used; it is -1 when the goods is not listed.
                rows = GetIndex_lv(baojia_id);

                // Same lookup as in the first-shop paths; an unmapped id reports position 0.
                int liebiao_weizhi = Convert.ToInt32(ht[baojia_id]);
                // An empty body gives null, the retargeting below is then skipped, and the
                // serialised text "null" is what gets signed and sent.
                XiaPiFaBu.FaBuModel o = JsonConvert.DeserializeObject<XiaPiFaBu.FaBuModel>(paramater);
                if(o!=null)
                {
                    // Retargets the recorded body: shop id and timestamp are replaced, and only
                    // the first logistics channel gets the target shop's template id, so any
                    // further channels keep the first shop's ids.
                    o.shopid = shopid;
                    o.timestamp = shijianchuo;
                    if(o.logistics!=null && o.logistics.Length>0)
                    {
                        o.logistics[0].logistic_id = yunfeiid;
                    }
                }
                
                // NullValueHandling.Ignore drops null properties, so fields the model holds as
                // null are left out of the body rather than sent as explicit nulls.
                JsonSerializerSettings settings = new JsonSerializerSettings();
                settings.NullValueHandling = NullValueHandling.Ignore;
                // The signature below is computed over this exact string and the same string is
                // posted, so the indentation does not affect the check.
                string json = JsonConvert.SerializeObject(o, Newtonsoft.Json.Formatting.Indented, settings);

                var host = "https://partner.shopeemobile.com/api/v1/item/add";
                // The signed text is the endpoint and the body joined by '|', the form every call
                // in this form signs.
                string jsonreplace = host + "|" + json;
                var key = Helper.GetValue("Key");
                // The signature is the hex HMAC-SHA256 of "url|body" under the partner key kept in
                // the "Key" setting.
                var sign = sha256_HMAC(jsonreplace, key);
                var post = XiaPiFaBu.post_shopee(host, sign, json);
                // A reply containing "duplicate" is reported as a repeated item, and the method
                // returns before parsing.
                if (post.Contains("duplicate"))
                {
                    UpdateState(baojia_id, "发布失败，原因：商品重复发布！", HandelBaseName(dbpath), liebiao_weizhi,"");
                    lv_fabuGoods.Items[rows].SubItems[2].Text = "店铺：" + dp_name + "发布失败，原因：商品重复发布！";
                    txt_ShowInfo.AppendText("第" + (rows + 1) + "行 店铺：" + dp_name + " 发布失败，原因：商品重复发布\r\n");
                    return;
                }
                // A reply that is not a JSON object makes obj null or throws, and the catch ends
                // this item without a status.
                var obj = JsonConvert.DeserializeObject<LannoVik.Model.Shopee.shopeefabugoodsinfo.Rootobject>(post);
                string zhengjiang = obj.item_id.ToString();
                if (obj.msg.Contains("success"))
                {

                    var SLShangjia = Helper.GetValue("ShangjiaStatus");
                    string unlistStr = "";
                    // "ShangjiaStatus" "1" maps to unlist false, which keeps the item listed; any
                    // other value maps to unlist true.
                    if(SLShangjia == "1")
                    {
                        unlistStr = "false";
                    }
                    else
                    {
                        unlistStr = "true";
                    }

                    // The list/unlist call is tried up to three times, stopping at the first
                    // "success"; after three failures the item is still reported as published.
                    for (int i = 0; i < 3; i++)
                    {
                        string result = unlistgoods(shopid.ToString(), obj.item_id.ToString(), unlistStr);
                        if (result == "success")
                        {
                            break;
                        }
                    }


                    // The status text follows "ShangjiaStatus", while the log line follows
                    // cb_Shangjia.Checked, so the two can disagree when the setting and the box
                    // differ.
                    if (unlistStr == "false")
                    {
                        lv_fabuGoods.Items[rows].SubItems[2].Text = dp_name + ":发布成功，商品已上架，商品ID:" + zhengjiang;
                        if (cb_Shangjia.Checked)
                        {
                            txt_ShowInfo.AppendText("第" + (rows + 1) + "行 店铺：" + dp_name + " 发布成功，商品已上架，商品ID: " + zhengjiang + "\r\n");
                        }
                        else
                        {
                            txt_ShowInfo.AppendText("第" + (rows + 1) + "行 店铺：" + dp_name + " 发布成功，商品已下架，商品ID: " + zhengjiang + "\r\n");
                        }
                        UpdateState(baojia_id, "1",  HandelBaseName(dbpath), liebiao_weizhi,zhengjiang);
                    }
                    else
                    {
                        lv_fabuGoods.Items[rows].SubItems[2].Text = dp_name + ":发布成功，商品已下架，商品ID:" + zhengjiang;
                        if (cb_Shangjia.Checked)
                        {
                            txt_ShowInfo.AppendText("第" + (rows + 1) + "行 店铺：" + dp_name + " 发布成功，商品已上架，商品ID: " + zhengjiang + "\r\n");
                        }
                        else
                        {
                            txt_ShowInfo.AppendText("第" + (rows + 1) + "行 店铺：" + dp_name + " 发布成功，商品已下架，商品ID: " + zhengjiang + "\r\n");
                        }
                        UpdateState(baojia_id, "1", HandelBaseName(dbpath), liebiao_weizhi, zhengjiang);
                    }
                }
                else
                {
                    // A reply whose msg lacks "success" is reported with msg as the reason.
                    UpdateState(baojia_id, "发布失败，原因：" + obj.msg, HandelBaseName(dbpath), liebiao_weizhi, "");
                    lv_fabuGoods.Items[rows].SubItems[2].Text = "店铺：" + dp_name + "发布失败，原因：" + obj.msg;
                    txt_ShowInfo.AppendText("第" + (rows + 1) + "行 店铺：" + dp_name + " 发布失败，原因：" + obj.msg + "\r\n");
                }
            }
            catch (Exception)
            {

               
            }
        }

        /// <summary>
        /// 裂变发布方法,每行传过来的参数
        /// </summary>
        private void LieBianFaBu(string Canshu, int shopid, int shijianchuo, int yunfeiid, int rows, string dp_name,string liebian_biaoti)
        {
            // Same retargeting, signing and reporting as Guangsu_Fabu1, with the item name
            // replaced by liebian_biaoti and every message tagged "（裂变）"; Canshu is split into its
            // three '|' fields the same way.
            try
            {
                string baojia_id = "";
                string paramater = "";
                string dbpath = "";
                if (Canshu.Contains("|"))
                {
                    string[] a = Canshu.Split('|');
                    // Everything before the last two fields is rejoined with '|' so a '|' inside
                    // the JSON survives.
                    paramater = string.Join("|", a, 0, a.Length - 2);
                    baojia_id = a[a.Length - 2];
                    dbpath = a[a.Length - 1];
                }
                rows = GetIndex_lv(baojia_id);
                int liebiao_weizhi = Convert.ToInt32(ht[baojia_id]);
                // An empty body gives null here, the renaming is skipped, and "null" is what gets
                // sent.
                XiaPiFaBu.FaBuModel o = JsonConvert.DeserializeObject<XiaPiFaBu.FaBuModel>(paramater);
                if (o != null)
                {
                    o.shopid = shopid;
                    o.timestamp = shijianchuo;
                    if (o.logistics != null && o.logistics.Length > 0)
                    {
                        o.logistics[0].logistic_id = yunfeiid;
                    }
                    
                    // With "malai" "0" the title is converted by XiaPiFaBu.ToTraditionalChinese;
                    // otherwise it goes through Helper.Fanyi with "0". GetLieGuanName has already
                    // converted the title once before it arrives here.
                    if (Helper.GetValue("malai") == "0")
                        o.name = XiaPiFaBu.ToTraditionalChinese(liebian_biaoti);
                    else
                        o.name = Helper.Fanyi(liebian_biaoti, "0");
                }

                JsonSerializerSettings settings = new JsonSerializerSettings();
                settings.NullValueHandling = NullValueHandling.Ignore;
                string json = JsonConvert.SerializeObject(o, Newtonsoft.Json.Formatting.Indented, settings);
                var host = "https://partner.shopeemobile.com/api/v1/item/add";
                string jsonreplace = host + "|" + json;

                var key = Helper.GetValue("Key");
                var sign = sha256_HMAC(jsonreplace, key);
                var post = XiaPiFaBu.post_shopee(host, sign, json);
                // A duplicate reply ends this body's round; the caller's loop still sends its next
                // body.
                if (post.Contains("duplicate"))
                {
                   
                        UpdateState(baojia_id, "发布失败，原因：商品重复发布！", HandelBaseName(dbpath), liebiao_weizhi, "");
                    lv_fabuGoods.Items[rows].SubItems[2].Text = "店铺：" + dp_name + "发布失败，原因：商品重复发布！（裂变）";
                    txt_ShowInfo.AppendText("第" + (rows + 1) + "行 店铺：" + dp_name + " 发布失败，原因：商品重复发布（裂变）\r\n");
                    return;
                }
                var obj = JsonConvert.DeserializeObject<LannoVik.Model.Shopee.shopeefabugoodsinfo.Rootobject>(post);
                string zhengjiang = obj.item_id.ToString();
                // Success is judged by msg alone here, not by the whole reply.
                if (obj.msg.Contains("success"))
                {

                    var SLShangjia = Helper.GetValue("ShangjiaStatus");
                    string unlistStr = "";
                    if (SLShangjia == "1")
                    {
                        unlistStr = "false";
                    }
                    else
                    {
                        unlistStr = "true";
                    }

                    // Same three-attempt list/unlist step as in Guangsu_Fabu1.
                    for (int i = 0; i < 3; i++)
                    {
                        string result = unlistgoods(shopid.ToString(), obj.item_id.ToString(), unlistStr);
                        if (result == "success")
                        {
                            break;
                        }
                    }


                    if (unlistStr == "false")
                    {
                        // Status and log texts carry the "（裂变）" tag so these rounds can be told
                        // apart from the first publish of the same goods.
                        lv_fabuGoods.Items[rows].SubItems[2].Text = dp_name + ":发布成功，商品已上架，商品ID:" + zhengjiang+ "（裂变）";
                        if (cb_Shangjia.Checked)
                        {
                            txt_ShowInfo.AppendText("第" + (rows + 1) + "行 店铺：" + dp_name + " 发布成功，商品已上架，商品ID: " + zhengjiang + "（裂变）\r\n");
                        }
                        else
                        {
                            txt_ShowInfo.AppendText("第" + (rows + 1) + "行 店铺：" + dp_name + " 发布成功，商品已下架，商品ID: " + zhengjiang + "（裂变）\r\n");
                        }

                        UpdateState(baojia_id, "1", HandelBaseName(dbpath), liebiao_weizhi, zhengjiang);

                    }
                    else
                    {
                        lv_fabuGoods.Items[rows].SubItems[2].Text = dp_name + ":发布成功，商品已下架，商品ID:" + zhengjiang + "（裂变）";
                        if (cb_Shangjia.Checked)
                        {
                            txt_ShowInfo.AppendText("第" + (rows + 1) + "行 店铺：" + dp_name + " 发布成功，商品已上架，商品ID: " + zhengjiang + "（裂变）\r\n");
                        }
                        else
                        {
                            txt_ShowInfo.AppendText("第" + (rows + 1) + "行 店铺：" + dp_name + " 发布成功，商品已下架，商品ID: " + zhengjiang + "（裂变）\r\n");
                        }
                        UpdateState(baojia_id, "1", HandelBaseName(dbpath), liebiao_weizhi, zhengjiang);
                    }
                }
                else
                {
                    UpdateState(baojia_id, "发布失败，原因：" + obj.msg, HandelBaseName(dbpath), liebiao_weizhi, "");
                    lv_fabuGoods.Items[rows].SubItems[2].Text = "店铺：" + dp_name + "发布失败，原因：" + obj.msg + "（裂变）";
                    txt_ShowInfo.AppendText("第" + (rows + 1) + "行 店铺：" + dp_name + " 发布失败，原因：" + obj.msg + "（裂变）\r\n");
                }
            }
            catch (Exception)
            {

               

            }
        }


        //修改按钮状态
        private void Set_button(Button btn, bool Systate)
        {
            // Called through Invoke from TheadIssue, so the Enabled change happens on the UI
            // thread.
            btn.Enabled = Systate;
        }

        /// <summary>
        /// 将接收过来的图片转存到对应组里
        /// </summary>
        /// <param name="img_str"></param>
        /// <param name="type_name"></param>
        private void Fill_imglist(string img_str, string type_name)
        {
            // When the saved "type_name" equals this type and "setup" is non-empty,
            // EditImg.Setuppicture is added at the front ("setupstatus" "top") or at the end;
            // "a.jpg*M*-*FG2*b.jpg" with "top" yields [setup, a.jpg, b.jpg].
            string fuhao = "*M*-*FG2*";
            if (Helper.GetValue("type_name") == type_name)
            {
                if (Helper.GetValue("setup") != "")
                {
                    if (Helper.GetValue("setupstatus") == "top")
                    {
                        img_str = EditImg.Setuppicture + fuhao + img_str;
                    }
                    else
                    {
                        img_str = img_str + fuhao + EditImg.Setuppicture;
                    }
                }

            }
            // The string is split on the same separator and each part is appended to the list for
            // type_name; unknown types are ignored, and lists are appended to, not replaced, which
            // is why common_fabu clears them first.
            string[] lv2 = Helper.splitSpecial(img_str, "*M*-*FG2*", true);
            switch (type_name)
            {
                case "主图":
                    foreach (string b in lv2)
                    {
                        listzhutu.Add(b);
                    }
                    break;
                case "SKU图":
                    foreach (string b in lv2)
                    {
                        list_SKUTu.Add(b);
                    }
                    break;
                case "整体款式图":
                    foreach (string b in lv2)
                    {
                        list_ZhengtikuanshiTu.Add(b);
                    }
                    break;
                case "细节做工图":
                    foreach (string b in lv2)
                    {
                        list_xiJieTu.Add(b);
                    }
                    break;
                case "穿着效果图":
                    foreach (string b in lv2)
                    {
                        list_ChuanzhuoxiaoguoTu.Add(b);
                    }
                    break;
                case "产品介绍图":
                    // Product-introduction images are capped at the first 99.
                    lv2 = lv2.ToList().Take(99).ToArray() ;
                    foreach (string b in lv2)
                    {

                        list_XiangQingTu.Add(b);
                    }
                    break;
                default:
                    break;

            }
        }


        /// <summary>
        /// Sets the flag that Putong_Fabu and Guangsu_Fabu test between items; a request already
        /// sent still finishes, and the replay and 裂变 loops in TheadIssue do not test it. "已停止发布"
        /// is logged and the button re-enabled at once, before the worker reaches its next check.
        /// </summary>
        private void btn_StopFabu_Click(object sender, EventArgs e)
        {
            txt_ShowInfo.AppendText("正在停止，请等待...\r\n");
            Th_state = "1";
            txt_ShowInfo.AppendText("已停止发布\r\n");
                this.btn_fabu.Enabled = true;
        }


        private void issue_Goods_Load(object sender, EventArgs e)
        {
           

            try
            {
                // The "custom" setting picks the window icon and whether the tutorial link shows;
                // cb_KuaiSuUp is hidden for "0", "1" and "2".
                if (Helper.GetValue("custom") == "0")
            {
                Icon = Properties.Resources.bitbug_favicon;
                linkLabel1.Visible = true;
                    cb_KuaiSuUp.Visible = false;
                    linkLabel2.Visible = false;
            }
                else if(Helper.GetValue("custom") == "1")
                {
                    Icon = Properties.Resources.bitbug_favicon_xiaolongxia;
                    linkLabel1.Visible = false;
                    cb_KuaiSuUp.Visible = false;
                    linkLabel2.Visible = false;
                }
                else if(Helper.GetValue("custom") == "2")
                {
                    Icon = Properties.Resources.bitbug_favicon_tjb;
                    linkLabel1.Visible = false;
                    cb_KuaiSuUp.Visible = false;
                    linkLabel2.Visible = false;
                }
                total_fabu_num = 0;
                // The window starts on top, and timer1's first tick after 5000 ms clears TopMost
                // again. The Tick handler is added here as well as in InitializeComponent, so each
                // tick runs timer1_Tick twice, which only repeats the same two steps.
                TopMost = true;
                timer1.Interval = 5000;
                timer1.Start();
                timer1.Tick += new EventHandler(timer1_Tick);
                // Turns boxes on from their "cb_…" settings; the blocks below then set each box
                // from another key, and each Checked change fires its handler, which saves the
                // value again.
                LoadGoods_gongneng();

                // The goods list is rebuilt from the fields below on every load.
                lv_fabuGoods.Items.Clear();

                if (Helper.GetValue("guolv") == "1")
                {
                    cb_guolv.Checked = true;
                }
                else
                {
                    cb_guolv.Checked = false;
                }
                // Fast mode is forced off unless GlobalParams.isyear is "1" and softtype is not
                // "1"; the setting is cleared too, so TheadIssue sees it off.
                if (GlobalParams.isyear != "1"||GlobalParams.softtype=="1")
                {
                    cb_KuaiSuUp.Checked = false;
                    Helper.SaveValue("cb_KuaiSuUp", "");
                }
                // cb_Suiji is set from "Suiji" here, after LoadGoods_gongneng read "cb_Suiji"; its
                // handler writes both keys, so they normally agree.
                if (Helper.GetValue("Suiji") == "1")
                {
                    cb_Suiji.Checked = true;
                }
                else
                {
                    cb_Suiji.Checked = false;
                }
                if (Helper.GetValue("HHBiaoti") == "1")
                {
                    cb_HHBiaoti.Checked = true;
                }
                else
                {
                    cb_HHBiaoti.Checked = false;
                }
                if (Helper.GetValue("HHMiaoShu") == "1")
                {
                    cb_HHMiaoShu.Checked = true;
                }
                else
                {
                    cb_HHMiaoShu.Checked = false;
                }
                // cb_Shangjia follows "ShangjiaStatus", the key its wired handler saves and the
                // publish paths read.
                if (Helper.GetValue("ShangjiaStatus") == "1")
                {
                    cb_Shangjia.Checked = true;
                }
                else
                {
                    cb_Shangjia.Checked = false;
                }
                if (Helper.GetValue("cb_HaveTishi") == "1")
                {
                    cb_HaveTishi.Checked = true;
                }
                else
                {
                    cb_HaveTishi.Checked = false;
                }

                if (Helper.GetValue("cb_zhekou") == "1")
                {
                    cb_zhekou.Checked = true;
                }
                else
                {
                    cb_zhekou.Checked = false;
                }

                // The group box starts with "全部分组", followed by every FenZu_Name in Dp_Group from
                // the FenZuDb database.
                cb_dpinfozu.Items.Add("全部分组");


                string sql = "select * from Dp_Group";

                dt_dpinfo1 = SQLiteHelper.QueryData(sql, Helper.GetValue("FenZuDb"));
                if (dt_dpinfo1 != null && dt_dpinfo1.Rows.Count > 0)
                {


                    for (int i = 0; i < dt_dpinfo1.Rows.Count; i++)
                    {
                        cb_dpinfozu.Items.Add(dt_dpinfo1.Rows[i]["FenZu_Name"].ToString());
                    }
                }
                // Setting the index raises cb_dpinfozu_SelectedIndexChanged, which fills cb_dpInfo
                // and loads dt_dpinfo, the shops publishing reads under "全部分组", so this line
                // must run before any publish.
                cb_dpinfozu.SelectedIndex = 0;

                // These assignments share Form1's list objects rather than copying them.
                listzhutu = Form1.list_ZhuTu;
                listxiangqing = Form1.list_XiangQingTu;
                list_SKUTu = Form1.list_SKUTu;
                list_zhengTiTu = Form1.list_zhengTiTu;
                list_xiJieTu = Form1.list_xiJieTu;
                list_gongNengTu = Form1.list_gongNengTu;


                List<string> dbname_liebiao = new List<string>();
                //条码发布
                    if (!string.IsNullOrEmpty(banjia_id))
                    {
                        // Banjia path: every id is read in one query from the first database
                        // entry's path, after SafeIdList has reduced the id list to numeric parts.
                        if (dataBaseName.Contains(","))
                        {
                            dbname_liebiao = dataBaseName.Split(',').ToList();
                        }
                        else
                        {
                            dbname_liebiao.Add(dataBaseName);
                        }
                        if (dbname_liebiao.Count > 0)
                        {
                            string sql2 = "select * from goods where id in(" + SafeIdList(banjia_id) + ")";
                            string db_path = "";

                                // Only the text before '—' is the SQLite path.
                                db_path = dbname_liebiao[0].Split('—')[0];
                            if (!string.IsNullOrEmpty(db_path))
                            {
                                dt_banjia = SQLiteHelper.QueryData(sql2, db_path);

                            }

                        }
                    }
                // Rows are listed only when the row count equals the number of database entries;
                // ids "3,5,9" with one missing from the table give 2 rows against 3 entries, and
                // the list stays empty for this path.
                if (dt_banjia.Rows.Count > 0 && dt_banjia.Rows.Count == dbname_liebiao.Count)
                {
                    for (int i = 0; i < dt_banjia.Rows.Count; i++)
                    {
                        string dbpath = dbname_liebiao[i].Split('—')[0];
                        ListViewItem lvi = new ListViewItem();
                        lvi.Text = (i + 1).ToString();
                        lvi.SubItems.Add(dt_banjia.Rows[i]["goods_titile"].ToString());
                        lvi.SubItems.Add("");
                        // Tag "id|dbpath" is what GetIndex_lv and the context-menu items split on
                        // '|'.
                        lvi.Tag = dt_banjia.Rows[i]["id"].ToString() + "|" + dbpath;
                        lv_fabuGoods.Items.Add(lvi);
                    }

                }


                // Id path: each id is read from its own database entry, pairing them by position,
                // and rows are listed only when both counts match. An id with no row makes Rows[0]
                // throw, and the catch skips the rest of Load, including the keyword lists and the
                // automatic publish.
                if (!string.IsNullOrEmpty(id))
                {
                    List<string> list_ids = new List<string>();
                    List<string> list_basename = new List<string>();
                    if (id.Contains(","))
                    {
                        list_ids = id.Split(',').ToList();
                    }
                    else
                    {
                        list_ids.Add(id);
                    }
                    if (dataBaseName.Contains(","))
                    {
                        list_basename = dataBaseName.Split(',').ToList();
                    }
                    else
                    {
                        list_basename.Add(dataBaseName);
                    }
                    DataTable dt4 = new DataTable();
                    if (list_ids.Count == list_basename.Count)
                    {
                        for (int i = 0; i < list_ids.Count; i++)
                        {
                            string sql2 = "select * from goods where id in(" + SafeIdList(list_ids[i]) + ")";
                            string db_path = list_basename[i].Split('—')[0];
                            dt4 = SQLiteHelper.QueryData(sql2, db_path);
                            ListViewItem lvi = new ListViewItem();
                            lvi.Text = (i + 1).ToString();
                            lvi.SubItems.Add(dt4.Rows[0]["goods_titile"].ToString());
                            lvi.SubItems.Add("");
                            lvi.Tag = dt4.Rows[0]["id"].ToString() + "|" + db_path;
                            lv_fabuGoods.Items.Add(lvi);
                        }
                    }
                }
                


                string baojiaStr = Helper.GetValue("txt_goodskeywords");//获取宝贝关键词设置
                string benjiaStr = Helper.GetValue("txt_MustKeywords");//获取宝贝关键词设置

                // Keyword settings are split on CRLF into list_keys and list_biKey_s; a value
                // without a line break becomes a single entry.
                if(!string.IsNullOrEmpty(baojiaStr))
                {
                    if(baojiaStr.Contains("\r\n"))
                    {
                        list_keys = Helper.splitSpecial(baojiaStr, "\r\n", true).ToList();
                    }
                    else
                    {
                        list_keys.Add(baojiaStr);
                    }
                }

                if (!string.IsNullOrEmpty(benjiaStr))
                {
                    if (benjiaStr.Contains("\r\n"))
                    {
                        list_biKey_s = Helper.splitSpecial(benjiaStr, "\r\n", true).ToList();
                    }
                    else
                    {
                        list_biKey_s.Add(benjiaStr);
                    }
                }
                // When GlobalParams.isBanjiaFabu is 1, publishing starts on its own through the
                // button's OnClick, after the lists and shop boxes above are filled; FormClosed
                // sets the flag back to 0.
                if (GlobalParams.isBanjiaFabu == 1)
                {
                    Th_state = "";
                    callObjectEvent(btn_fabu, "OnClick");
                }
                ToolTip toolTip = new ToolTip();
                // The filter tooltip is only added when "custom" is empty.
                if(Helper.GetValue("custom") == "")
                {
                    toolTip.IsBalloon = true;//设置提示框风格   

                    toolTip.SetToolTip(cb_guolv, "用法：勾选此项后会自动过滤掉以前发布过的商品。从2019.7.8日开始一直使用我们面兜兜上货的可以自动过滤掉之前发布过的商品，防止重复铺货。");
                }
               

            }
            catch (Exception)
            {
                
            }

        }

        /// <summary>
        /// 只保留数字id，用于拼接查询语句
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        private static string SafeIdList(string ids)
        {
            // Splits on commas, trims each part and keeps only parts that parse as long, written
            // back in parsed form: "12, 7x,0015" becomes "12,15". Empty input, or input with no
            // valid part, gives "".
            if (string.IsNullOrEmpty(ids))
            {
                return "";
            }
            List<string> list_safe = new List<string>();
            foreach (string part in ids.Split(','))
            {
                long value;
                if (long.TryParse(part.Trim(), out value))
                {
                    list_safe.Add(value.ToString());
                }
            }
            return string.Join(",", list_safe.ToArray());
        }

        /// <summary>
        /// 获取发布得题目
        /// </summary>
        /// <returns></returns>
        private string getTimu(int fabu_num)
        {
            // Builds the caption text: "unlimited" gives "发布窗体  【月传不限量版】", and allownum "100" with
            // fabu_num 5 gives "发布窗体  【月传100版】  已发布数量：5".
            string timu = "";
            try
            {
                string title = "发布窗体  【月传";
                if (GlobalParams.allownum == "unlimited")
                {
                    title = title + "不限量版】";
                }
                else
                {
                    title = title +GlobalParams.allownum+ "版】  已发布数量："+ fabu_num;
                }
                timu = title;
            }
            catch (Exception)
            {
            }
            return timu;
        }
        /// <summary>
        /// 上传SKU图片
        /// </summary>
        /// <returns></returns>
        private string Up_SkuImg(string url, string type_name, int Jishu)
        {
            // Uploads one SKU image under the file name type_name plus Jishu+1, so Jishu 0 gives
            // "SKU图1.jpg"; the last argument to Helper.UpLoadPicture_Uri_Caijian is 1 in fast mode
            // and 0 otherwise.
            string goods_url = "";
            string Jieguo0 = "";//判断图片是否存在
            if (Helper.GetValue("cb_KuaiSuUp") == "1")
            {
                Jieguo0 = Helper.UpLoadPicture_Uri_Caijian(url, type_name + (Jishu + 1).ToString() + ".jpg", 1);
            }
            else
            {
                Jieguo0 = Helper.UpLoadPicture_Uri_Caijian(url, type_name + (Jishu + 1).ToString() + ".jpg", 0);
            }
       
            // The reply's first element and its "success" value are read; when success is "true"
            // the url is the text between "url\":\"" and the next "\",", otherwise "" is returned.
            JsonData jsonResult = JsonMapper.ToObject(Jieguo0);
            string msg = Regex.Unescape(JsonMapper.ToJson(jsonResult[0]));
            string success = Regex.Unescape(JsonMapper.ToJson(jsonResult["success"]));
            if (success == "true")
            {
                goods_url = Helper.GetZhongjianStr(msg, "url\":\"", "\",", "", "", 1, 0);
            }


            return goods_url;

        }

        /// <summary>
        /// 获取颜色Post信息
        /// </summary>
        /// <param name="catid"></param>
        /// <param name="pdc"></param>
        /// <param name="color"></param>
        /// <returns></returns>
        private string GetYanse_Post_str(string catid, TaoBaoModel.PageDataCls pdc, string color)
        {
            // Builds the colour fragment "key":[{value,text,remark,custom,imgUrl},...] for a
            // TaoBaoModel form: key is the ID of the last sku_color_new control under the first
            // "宝贝规格" match, and "" is returned when there is no such match.
            string yansekey = "";
            string res_str = "";
            string custom = "";
            // Colours arrive joined by "*M*-*FG2*" and are turned into a comma list for
            // GetColorDef.
            color = Helper.handleYanseStr(color);
            color = color.Replace("*M*-*FG2*", ",");
            List<TaoBaoModel.UIControl> newuis = new List<TaoBaoModel.UIControl>();
            newuis = pdc.SmartMatch("宝贝规格", true);
            if (newuis.Count == 0)
            {
                return "";
            }
            // No break, so when several sku_color_new controls exist the last one's ID is used.
            foreach (TaoBaoModel.UIControl cc in newuis[0].Items)
            {
                if (cc.Type == "sku_color_new")
                {
                    yansekey = cc.ID;
                }
            }

            if (newuis != null && newuis.Count > 0)
            {
                List<TaoBaoModel.ColorDef> colors = pdc.GetColorDef(color);
                int Index = 0;
                foreach (TaoBaoModel.ColorDef caif in colors)
                {
                    // custom is true for colour values below zero and false otherwise; int.Parse
                    // throws on a non-numeric value.
                    if (int.Parse(caif.Value) < 0)
                    {
                        custom = "true";
                    }
                    else
                    {
                        custom = "false";
                    }
                    // The n-th colour gets the n-th SKU image, uploaded now; colours past the last
                    // image, or all colours when there are no images, get an empty imgUrl.
                    if (list_SKUTu.Count > 0)
                    {
                        if (Index > list_SKUTu.Count - 1)
                        {
                            res_str = res_str + "{\"value\":\"" + caif.Value + "\",\"text\":\"" + caif.Text + "\",\"remark\":\"\",\"custom\":" + custom + ",\"imgUrl\":\"" + "\"},";
                        }
                        else
                        {
                            res_str = res_str + "{\"value\":\"" + caif.Value + "\",\"text\":\"" + caif.Text + "\",\"remark\":\"\",\"custom\":" + custom + ",\"imgUrl\":\"" + Up_SkuImg(list_SKUTu[Index], "SKU图", Index) + "\"},";
                            // Progress counts against the number of SKU images, not colours.
                            Run(Index + 1, list_SKUTu.Count, "SKU图","");
                        }
                    }
                    else
                    {
                        res_str = res_str + "{\"value\":\"" + caif.Value + "\",\"text\":\"" + caif.Text + "\",\"remark\":\"\",\"custom\":" + custom + ",\"imgUrl\":\"" + "\"},";
                    }

                    Index++;
                }
                // Two colours give "key":[{...},{...}]; the second TrimEnd has nothing left to
                // remove.
                res_str = "\"" + yansekey + "\":[" + res_str.TrimEnd(',') + "]";
                res_str = res_str.TrimEnd(',');
            }
            return res_str;
        }



        /// <summary>
        /// 获取尺码Post信息
        /// </summary>
        /// <param name="catid"></param>
        /// <param name="pdc"></param>
        /// <param name="chima"></param>
        /// <returns></returns>
        private string GetChima_Post_str(string catid, TaoBaoModel.PageDataCls pdc, string chima)
        {
            // Builds the size fragment for the first control titled "尺码" under the first "宝贝规格"
            // match; "" when that match or the control is missing.
            string key = "";
            string res_str = "";
            string res_token = "";
            chima = chima.Replace("*M*-*FG2*", ",");
            List<TaoBaoModel.UIControl> newui1 = pdc.SmartMatch("宝贝规格", true);
            if (newui1.Count == 0)
            {
                return "";
            }
            foreach (TaoBaoModel.UIControl cc in newui1[0].Items)
            {
                if (cc.Title == "尺码")
                {
                    key = cc.ID;
                    break;
                }
            }

            if (!string.IsNullOrEmpty(key))
            {
                Dictionary<string, TaoBaoModel.UIControl> sizes = pdc.GetSizeDef(chima);
                foreach (string cc in sizes.Keys)
                {
                    res_token = "";
                    // A sku_radio entry replaces the whole result with "name":"first option value"
                    // and adds no list; other entries append ,"key":[options] under the same key,
                    // so two such entries give the key twice.
                    if (sizes[cc].Type == "sku_radio")
                    {
                        res_str = "\"" + cc + "\":\"" + sizes[cc].Options[0].Value + "\"";
                    }
                    else
                    {
                        foreach (TaoBaoModel.Option oo in sizes[cc].Options)
                        {
                            if (res_token == "")
                            {
                                res_token = "{\"value\":\"" + oo.Value + "\",\"text\":\"" + oo.Text + "\",\"remark\":\"\"}";
                            }
                            else
                            {
                                res_token = res_token + ",{\"value\":\"" + oo.Value + "\",\"text\":\"" + oo.Text + "\",\"remark\":\"\"}";
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(res_token))
                    {
                        res_str = res_str + ",\"" + key + "\":[" + res_token + "]";
                    }
                }
                // Leading and trailing commas left by the appends are removed.
                res_str = res_str.TrimStart(',').TrimEnd(',');
            }
            return res_str;
        }


        /// <summary>
        /// 获取尺寸Post信息
        /// </summary>
        /// <param name="catid"></param>
        /// <param name="pdc"></param>
        /// <param name="chima"></param>
        /// <returns></returns>
        private string GetChiCun_Post_str(string catid, TaoBaoModel.PageDataCls pdc, string chima)
        {
            // Like GetChima_Post_str, but for the size names listed in the "ChiMa" setting
            // separated by '|'; the break leaves only the inner loop, so the last control whose
            // title matches any name supplies the key.
            string key = "";
            string res_str = "";
            string res_token = "";
            chima = chima.Replace("*M*-*FG2*", ",");
            List<TaoBaoModel.UIControl> newui1 = pdc.SmartMatch("宝贝规格", true);
            string size_size = Helper.GetValue("ChiMa");
            string[] sizes_txt_name = size_size.Split('|');
            if (newui1.Count == 0)
            {
                return "";
            }

            foreach (TaoBaoModel.UIControl cc in newui1[0].Items)
            {
                foreach (string s in sizes_txt_name)
                {
                    if (cc.Title == s)
                    {
                        key = cc.ID;
                        break;
                    }
                }
            }
            // Options come from GetOtherDef; with none the result is "", and with some it is
            // "key":[{...},...], where key is "" if no title matched.
            List<TaoBaoModel.Option> sizes = pdc.GetOtherDef(chima);
            foreach (TaoBaoModel.Option oo in sizes)
            {
                res_token = res_token + "{\"value\":\"" + oo.Value + "\",\"text\":\"" + oo.Text + "\",\"remark\":\"\"}" + ",";
            }
            if (!string.IsNullOrEmpty(res_token))
            {
                res_token = "\"" + key + "\":[" + res_token.TrimEnd(',') + "]";
            }

            res_str = res_token.TrimStart(',').TrimEnd(',');
            return res_str;
        }

        //获取sku信息
        private string GetSku_Post_str(string catid, TaoBaoModel.PageDataCls pdc, string sku_gouzao)
        {
            // Builds the "sku":[...] array plus overall price and quantity. Entries are separated
            // by "*M*-*FG2*" and fields by "*M*-*FG3*": field 1 is the colour, 2 the size, 4 the
            // price and 6 the quantity; a colour or size that is empty or "0" is left out.
            string sku_txt_name = "";
            string skumap = sku_gouzao;
            string[] list_oldMap = Helper.splitSpecial(skumap, "*M*-*FG2*", true);

            for (int i = 0; i < list_oldMap.Length; i++)
            {
                string[] list_newMap = Helper.splitSpecial(list_oldMap[i], "*M*-*FG3*", true);
                if (!string.IsNullOrEmpty(list_newMap[1]) && list_newMap[1].ToString() != "0")
                {
                    // The opening brace of each entry comes from GetYanseForSku, or from
                    // GetChimaForSku when the form has no colour control, and the "}," appended
                    // below closes it.
                    if (!string.IsNullOrEmpty(GetYanseForSku(catid, list_newMap[1], pdc)))
                    {
                        sku_txt_name = sku_txt_name + GetYanseForSku(catid, list_newMap[1], pdc) + ",";
                    }
                }
                if (!string.IsNullOrEmpty(list_newMap[2]) && list_newMap[2].ToString() != "0")
                {
                    if (!string.IsNullOrEmpty(GetChimaForSku(catid, list_newMap[2], pdc)))
                    {
                        sku_txt_name = sku_txt_name + GetChimaForSku(catid, list_newMap[2], pdc) + ",";
                    }

                }
                sku_txt_name = sku_txt_name + Getsku_val_key(catid, list_newMap[1], list_newMap[2], pdc) + ",\"price\":\"" + (Convert.ToDouble(list_newMap[4]) + 50).ToString() + "\",\"quantity\":\"" + list_newMap[6] + "\"},";

            }


            sku_txt_name = "\"sku\":[" + sku_txt_name.TrimEnd(',') + "]";
            string maxprice = GetMaxPrice_sku(list_oldMap.ToList());
            string totalKucun = GetTotal_kucun(list_oldMap.ToList());
            // The overall price is GetMaxPrice_sku plus 50 and the quantity the sum of field 6;
            // prices 30 and 45 with quantities 3 and 5 give the tail ,"price":95,"quantity":8.
            sku_txt_name = sku_txt_name + ",\"price\":" + (Convert.ToDouble(maxprice) + 50).ToString() + ",\"quantity\":" + totalKucun;
            sku_txt_name = sku_txt_name.TrimStart(',');
            return sku_txt_name;
        }

        /// <summary>
        /// 获取颜色Post信息
        /// </summary>
        /// <param name="catid"></param>
        /// <param name="pdc"></param>
        /// <param name="color"></param>
        /// <returns></returns>
        private string GetYanseForSku(string catid, string color, TaoBaoModel.PageDataCls pdc)
        {
            // Returns {"key":{"value":...,"text":...} with the outer brace left open for
            // GetSku_Post_str to close. key is the last sku_color_new control's ID, and the first
            // colour definition for the text is used, so a colour with no definitions makes
            // colors[0] throw.
            string key = "";
            string res_str = "";

            List<TaoBaoModel.UIControl> newuis = pdc.SmartMatch("宝贝规格", true);
            if (newuis.Count == 0)
            {
                return "";
            }
            foreach (TaoBaoModel.UIControl cc in newuis[0].Items)
            {
                if (cc.Type == "sku_color_new")
                {
                    key = cc.ID;
                }
            }
            if (newuis != null && newuis.Count > 0)
            {
                List<TaoBaoModel.ColorDef> colors = pdc.GetColorDef(color);
                res_str = "{\"" + key + "\":{\"value\":\"" + colors[0].Value + "\",\"text\":\"" + colors[0].Text + "\"}";
            }
            return res_str;
        }

        /// <summary>
        /// 获取尺码post信息
        /// </summary>
        /// <param name="catid"></param>
        /// <param name="pdc"></param>
        /// <param name="chima"></param>
        /// <returns></returns>
        private string GetChimaForSku(string catid, string chima, TaoBaoModel.PageDataCls pdc)
        {
            string key = "";
            string res_str = "";
            bool bb = false;
            // bb is true when the form has no control matching "颜色", "颜色分类" or "主要颜色"; the SKU
            // object then has no colour part to open it, so this fragment starts with "{" itself.
            List<TaoBaoModel.UIControl> newuis = pdc.SmartMatch("颜色", true);
            List<TaoBaoModel.UIControl> newui1 = pdc.SmartMatch("颜色分类", true);
            List<TaoBaoModel.UIControl> newui2 = pdc.SmartMatch("主要颜色", true);
            if (newuis.Count == 0 && newui1.Count == 0 && newui2.Count == 0)
            {
                bb = true;
            }

            string name = Helper.GetValue("ChiMa");
            string[] names = name.Split('|');
            List<TaoBaoModel.UIControl> newui = pdc.SmartMatch("宝贝销售规格", true);
            if (newui.Count > 0)
            {
                // Walks the headers of the first "宝贝销售规格" match: a frame header takes the first
                // option from GetSku_SizeDef, a sku_listbox header the first from GetOtherDef, and
                // a later matching header overwrites an earlier one.
                foreach (TaoBaoModel.SkuSetting cc in newui[0].Sku_Headers)
                {
                    TaoBaoModel.UIControl ui = pdc.SmartMatchByID(cc.Id, true);
                    string s = ui.Type;
                    switch (s)
                    {
                        case "sku_color_new":
                            break;
                        case "frame":
                            key = cc.Id;
                            List<TaoBaoModel.Option> sizes = pdc.GetSku_SizeDef(chima);
                            if (bb)
                            {
                                res_str = "{\"" + key + "\":{\"value\":\"" + sizes[0].Value + "\",\"text\":\"" + sizes[0].Text + "\"}";
                            }
                            else
                            {
                                res_str = "\"" + key + "\":{\"value\":\"" + sizes[0].Value + "\",\"text\":\"" + sizes[0].Text + "\"}";
                            }
                            break;
                        case "sku_listbox":
                            string key1 = cc.Id;
                            List<TaoBaoModel.Option> sizes1 = pdc.GetOtherDef(chima);
                            if (bb)
                            {
                                res_str = "{\"" + key1 + "\":{\"value\":\"" + sizes1[0].Value + "\",\"text\":\"" + sizes1[0].Text + "\"}";
                            }
                            else
                            {
                                res_str = "\"" + key1 + "\":{\"value\":\"" + sizes1[0].Value + "\",\"text\":\"" + sizes1[0].Text + "\"}";
                            }
                            break;

                    }

                }

            }
            return res_str;
        }

        /// <summary>
        /// 根据颜色和尺码获取sku的val_key信息
        /// </summary>
        /// <param name="color">颜色</param>
        /// <param name="chima">尺码</param>
        /// <returns></returns>
        private string Getsku_val_key(string catid, string color, string chima, TaoBaoModel.PageDataCls pdc)
        {
            // Builds "sku_val_key":"$colourKey:value$$sizeKey:value$" from the first colour and
            // size definitions; colour key c1 with value 11 and size key s1 with value 22 give
            // "sku_val_key":"$c1:11$$s1:22$". It returns "" when either form lookup finds nothing.
            string key = "";
            string res_str = "";
            string result = "";
            result = "\"sku_val_key\":\"";
            List<TaoBaoModel.UIControl> newuis = pdc.SmartMatch("宝贝规格", true);
            if (newuis.Count == 0)
            {
                return "";
            }
            foreach (TaoBaoModel.UIControl cc in newuis[0].Items)
            {
                if (cc.Type == "sku_color_new")
                {
                    key = cc.ID;
                }
            }
            if (newuis != null && newuis.Count > 0)
            {
                List<TaoBaoModel.ColorDef> colors = pdc.GetColorDef(color);
                result = result + "$" + key + ":" + colors[0].Value + "$";
            }

            if (!string.IsNullOrEmpty(chima) && chima != "0")
            {

                // The size key is the last sales-spec header whose text is not one of the three
                // colour names; a "尺码" header reads sizes through GetSku_SizeDef, others through
                // GetOtherDef.
                List<TaoBaoModel.UIControl> newui = pdc.SmartMatch("宝贝销售规格", true);
                if (newui.Count == 0)
                {
                    return "";
                }
                string skuKey_title = "";
                foreach (TaoBaoModel.SkuSetting ss in newui[0].Sku_Headers)
                {

                    if (ss.Text != "颜色" && ss.Text != "颜色分类" && ss.Text != "主要颜色")
                    {
                        key = ss.Id;
                        skuKey_title = ss.Text;
                    }

                }
                if (skuKey_title == "尺码")
                {
                    List<TaoBaoModel.Option> sizes = pdc.GetSku_SizeDef(chima);
                    result = result + "$" + key + ":" + sizes[0].Value + "$\"";
                }
                else
                {
                    List<TaoBaoModel.Option> sizes = pdc.GetOtherDef(chima);
                    result = result + "$" + key + ":" + sizes[0].Value + "$\"";
                }
            }
            // A colour-only value still lacks its closing quote, so one is added when the last
            // character is not '"'.
            string result2 = result.Substring(result.Length - 1, 1);
            if (result2 != "\"")
            {
                result = result + "\"";
            }
            return result;
        }

        /// <summary>
        /// 获取最大价格
        /// </summary>
        /// <param name="list_oldMap"></param>
        /// <returns></returns>
        internal static string GetMaxPrice_sku(List<string> list_oldMap)
        {
            // Field 4 may be a single price, a range "low-high" (the high end is used, so "30-45"
            // gives 45), or "--", which falls back to field 5. An empty list throws from Max.
            string max_price = "";
            List<double> list_price = new List<double>();
            for (int i = 0; i < list_oldMap.Count; i++)
            {
                string[] list_newMap = Helper.splitSpecial(list_oldMap[i], "*M*-*FG3*", true);
                if (list_newMap[4].Contains("-"))
                {
                    if (list_newMap[4].Contains("--"))
                    {
                        list_price.Add(Convert.ToDouble(list_newMap[5]));
                    }
                    else {
                        string[] price = list_newMap[4].Split('-');
                        list_price.Add(Convert.ToDouble(price[1]));
                    }
                }
                else
                {
                    list_price.Add(Convert.ToDouble(list_newMap[4]));
                }
            }
            // Max over the collected prices, written back with the current culture's number
            // format.
            max_price = list_price.Max().ToString();
            return max_price;
        }

        /// <summary>
        /// 获取最小价格
        /// </summary>
        /// <param name="list_oldMap"></param>
        /// <returns></returns>
        internal static string GetMinPrice_sku(List<string> list_oldMap)
        {
            // Takes field 5 of each entry; a range "a-b" contributes b, so "30-45" counts as 45
            // and the result is the lowest of those values: "20" and "30-45" give "20". An empty
            // list throws from Min.
            string min_price = "";
            List<double> list_price = new List<double>();
            for (int i = 0; i < list_oldMap.Count; i++)
            {
                string[] list_newMap = Helper.splitSpecial(list_oldMap[i], "*M*-*FG3*", true);
                if (list_newMap[5].Contains("-"))
                {
                    string[] price = list_newMap[5].Split('-');
                    list_price.Add(Convert.ToDouble(price[1]));
                }
                else
                {
                    list_price.Add(Convert.ToDouble(list_newMap[5]));
                }
            }
            min_price = list_price.Min().ToString();
            return min_price;
        }

        /// <summary>
        /// 获取总库存
        /// </summary>
        /// <param name="list_oldMap"></param>
        /// <returns></returns>
        private string GetTotal_kucun(List<string> list_oldMap)
        {
            // Sums field 6 of every entry, so "3" and "5" give "8"; a field that is not an integer
            // throws.
            int total_kucun = 0;
            for (int i = 0; i < list_oldMap.Count; i++)
            {
                string[] list_newMap = Helper.splitSpecial(list_oldMap[i], "*M*-*FG3*", true);
                total_kucun = total_kucun + Convert.ToInt32(list_newMap[6]);

            }
            return total_kucun.ToString();
        }

        /// <summary>
        /// Builds "descForMobile":[{text},{image},...], with a trailing comma so it can be embedded
        /// in a larger object: one text block, a placeholder when the text is empty, and one image
        /// block per list_ShoujiMiaoshu entry. Values are inserted unescaped, so a quote in them
        /// ends the JSON string early.
        /// </summary>
        private string Pinjie_descForMobile(string miaoshu)
        {
            string res_str = "";
            res_str = "\"descForMobile\":[";
            if (string.IsNullOrEmpty(miaoshu))
            {
                miaoshu = "这个人很懒，什么都没写";
            }
            res_str = res_str + "{\"type\":\"" + "text" + "\",\"value\":\"" + miaoshu + "\"}" + ",";
            foreach (string e in list_ShoujiMiaoshu)
            {
                res_str = res_str + "{\"type\":\"" + "image" + "\",\"value\":\"" + e + "\"}" + ",";
            }
            res_str = res_str.TrimEnd(',');
            res_str = res_str + "],";

            return res_str;

        }

        /// <summary>
        /// Clearing the flag stops the next window from starting a publish by itself in Load.
        /// </summary>
        private void issue_Goods_FormClosed(object sender, FormClosedEventArgs e)
        {
            GlobalParams.isBanjiaFabu = 0;
        }

        //处理Sku信息
        private string Handle_sku(string Yanse_str, string Chima_str, string old_skumap)
        {
            // Builds each colour × size pair as a nine-field entry joined by "*M*-*FG3*", with "0"
            // in the filler fields and "--" for a missing dimension, lets Get_newSkuMap swap in
            // matching old entries, and joins the result with "*M*-*FG2*". Colours "红,蓝" and sizes
            // "S" give two entries, 0|红|S|0|0|0|0|0|0 and 0|蓝|S|0|0|0|0|0|0, written here with |
            // for the separator.
            string new_skumap = "";
            List<string> list_yanse = new List<string>();
            List<string> list_chima = new List<string>();
            string fuhao1 = "*M*-*FG2*";
            string fuhao2 = "*M*-*FG3*";
            List<string> new_skulist = new List<string>();
            Yanse_str = Helper.handleYanseStr(Yanse_str);
            // Both inputs hold values joined by "*M*-*FG2*"; that separator becomes a comma and a
            // trailing comma is removed before splitting.
            Yanse_str = Yanse_str.Replace(fuhao1, ",").TrimEnd(',');
            Chima_str = Chima_str.Replace(fuhao1, ",").TrimEnd(',');
            if (!string.IsNullOrEmpty(Yanse_str))
            {
                if (Yanse_str.Trim(' ').Contains(","))
                {
                    string[] YanseStr_list = Yanse_str.Trim(' ').TrimEnd(',').Split(',');
                    for (int i = 0; i < YanseStr_list.Length; i++)
                    {
                        list_yanse.Add(YanseStr_list[i]);
                    }

                }
                else
                {
                    list_yanse.Add(Yanse_str.Trim(' '));
                }
            }

            if (!string.IsNullOrEmpty(Chima_str.Trim(' ')))
            {
                if (Chima_str.Trim(' ').Contains(","))
                {
                    string[] Chima_str_list = Chima_str.Trim(' ').TrimEnd(',').Split(',');
                    for (int i = 0; i < Chima_str_list.Length; i++)
                    {
                        list_chima.Add(Chima_str_list[i]);
                    }

                }
                else
                {
                    list_chima.Add(Chima_str.Trim(' '));
                }
            }


            // With neither colours nor sizes the list stays empty and an empty map is returned.
            if (list_yanse.Count > 0 && list_chima.Count > 0)
            {
                for (int i = 0; i < list_yanse.Count; i++)
                {
                    for (int j = 0; j < list_chima.Count; j++)
                    {
                        string a = "0" + fuhao2 + list_yanse[i] + fuhao2 + list_chima[j] + fuhao2 + "0" + fuhao2 + "0" + fuhao2 + "0" + fuhao2 + "0" + fuhao2 + "0" + fuhao2 + "0";

                        new_skulist.Add(a);
                    }
                }
            }
            else if (list_yanse.Count > 0 && list_chima.Count == 0)
            {
                for (int i = 0; i < list_yanse.Count; i++)
                {
                    string a = "0" + fuhao2 + list_yanse[i] + fuhao2 + "--" + fuhao2 + "0" + fuhao2 + "0" + fuhao2 + "0" + fuhao2 + "0" + fuhao2 + "0" + fuhao2 + "0";

                    new_skulist.Add(a);
                }
            }
            else if (list_yanse.Count == 0 && list_chima.Count > 0)
            {
                for (int i = 0; i < list_chima.Count; i++)
                {
                    string a = "0" + fuhao2 + "--" + fuhao2 + list_chima[i] + fuhao2 + "0" + fuhao2 + "0" + fuhao2 + "0" + fuhao2 + "0" + fuhao2 + "0" + fuhao2 + "0";

                    new_skulist.Add(a);
                }
            }
            new_skulist = Get_newSkuMap(old_skumap, new_skulist);
            new_skumap = string.Join(fuhao1, new_skulist.ToArray());
            return new_skumap;
        }


        //处理Sku信息
        internal static List<string> Handle_sku_MoGuJie(string Yanse_str, string Chima_str, string old_skumap)
        {
            // Same colour × size expansion as Handle_sku, but the filler fields are "--", field 6
            // is "0" and field 8 is "1", and the merged list is returned unjoined; common_fabu
            // reads fields 1, 2, 5 and 6 of each entry.
            string new_skumap = "";
            List<string> list_yanse = new List<string>();
            List<string> list_chima = new List<string>();
            string fuhao1 = "*M*-*FG2*";
            string fuhao2 = "*M*-*FG3*";
            List<string> new_skulist = new List<string>();
            Yanse_str = Helper.handleYanseStr(Yanse_str);
            Yanse_str = Yanse_str.Replace(fuhao1, ",").TrimEnd(',');
            Chima_str = Chima_str.Replace(fuhao1, ",").TrimEnd(',');
            if (!string.IsNullOrEmpty(Yanse_str))
            {
                if (Yanse_str.Trim(' ').Contains(","))
                {
                    string[] YanseStr_list = Yanse_str.Trim(' ').TrimEnd(',').Split(',');
                    for (int i = 0; i < YanseStr_list.Length; i++)
                    {
                        list_yanse.Add(YanseStr_list[i]);
                    }

                }
                else
                {
                    list_yanse.Add(Yanse_str.Trim(' '));
                }
            }

            if (!string.IsNullOrEmpty(Chima_str.Trim(' ')))
            {
                if (Chima_str.Trim(' ').Contains(","))
                {
                    string[] Chima_str_list = Chima_str.Trim(' ').TrimEnd(',').Split(',');
                    for (int i = 0; i < Chima_str_list.Length; i++)
                    {
                        list_chima.Add(Chima_str_list[i]);
                    }

                }
                else
                {
                    list_chima.Add(Chima_str.Trim(' '));
                }
            }


            if (list_yanse.Count > 0 && list_chima.Count > 0)
            {
                for (int i = 0; i < list_yanse.Count; i++)
                {
                    for (int j = 0; j < list_chima.Count; j++)
                    {
                        string a = "--" + fuhao2 + list_yanse[i] + fuhao2 + list_chima[j] + fuhao2 + "--" + fuhao2 + "--" + fuhao2 + "--" + fuhao2 + "0" + fuhao2 + "--" + fuhao2 + "1";

                        new_skulist.Add(a);
                    }
                }
            }
            else if (list_yanse.Count > 0 && list_chima.Count == 0)
            {
                for (int i = 0; i < list_yanse.Count; i++)
                {
                    string a = "--" + fuhao2 + list_yanse[i] + fuhao2 + "--" + fuhao2 + "--" + fuhao2 + "--" + fuhao2 + "--" + fuhao2 + "0" + fuhao2 + "--" + fuhao2 + "1";

                    new_skulist.Add(a);
                }
            }
            else if (list_yanse.Count == 0 && list_chima.Count > 0)
            {
                for (int i = 0; i < list_chima.Count; i++)
                {
                    string a = "--" + fuhao2 + "--" + fuhao2 + list_chima[i] + fuhao2 + "--" + fuhao2 + "--" + fuhao2 + "--" + fuhao2 + "0" + fuhao2 + "--" + fuhao2 + "1";

                    new_skulist.Add(a);
                }
            }
            new_skulist = Get_newSkuMap(old_skumap, new_skulist);
            return new_skulist;
        }


        /// <summary>
        /// 获取最新的Sku转成List
        /// </summary>
        /// <param name="old_SkuMap"></param>
        /// <param name="new_Skulist"></param>
        /// <returns></returns>
        internal static List<string> Get_newSkuMap(string old_SkuMap, List<string> new_Skulist)
        {
            // Maps each new entry through FindFuHe against the old entries; when the old map
            // yields no entries the result is empty, so the generated pairs are dropped.
            List<string> result = new List<string>();
            List<string> list_site = get_list(old_SkuMap);
            int numstr = 0;
            if (0 != list_site.Count)
            {
                // The "skunumber" setting caps how many new entries are kept; blank or 0 means no
                // cap, and 35 pairs with skunumber 20 keep the first 20 in order.
                if (string.IsNullOrWhiteSpace(Helper.GetValue("skunumber")))
                {
                    numstr = 0;
                }
                else
                {
                    numstr = Convert.ToInt32(Helper.GetValue("skunumber"));
                }

                if (numstr != 0)
                {
                    if (new_Skulist.Count > numstr)
                    {
                        for (int i = 0; i < numstr; i++)
                        {
                            string str = new_Skulist[i];
                            str = GetYanseChimaSplitStr(str);
                            string str2 = FindFuHe(list_site, str, new_Skulist[i]);
                            result.Add(str2);
                        }
                    }
                    else
                    {
                        for (int j = 0; j < new_Skulist.Count; j++)
                        {
                            string str = new_Skulist[j];
                            str = GetYanseChimaSplitStr(str);
                            string str2 = FindFuHe(list_site, str, new_Skulist[j]);
                            result.Add(str2);
                        }

                    }
                }
                else
                {
                    for (int i = 0; i < new_Skulist.Count; i++)
                    {
                        string str = new_Skulist[i];
                        str = GetYanseChimaSplitStr(str);
                        string str2 = FindFuHe(list_site, str, new_Skulist[i]);
                        result.Add(str2);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Splits a sku map into its entries on "*M*-*FG2*".
        /// </summary>
        internal static List<string> get_list(string s)
        {
            List<string> result = new List<string>();
            string[] a = Helper.splitSpecial(s, "*M*-*FG2*", true);
            for (int i = 0; i < a.Length; i++)
            {
                result.Add(a[i]);
            }
            return result;
        }
        /// <summary>
        /// Returns the colour and size fields joined by the field separator, the key FindFuHe
        /// compares; an entry with fewer than three fields throws.
        /// </summary>
        internal static string GetYanseChimaSplitStr(string s)
        {
            string result = "";
            string[] a = Helper.splitSpecial(s, "*M*-*FG3*", true);
            result = a[1] + "*M*-*FG3*" + a[2];
            return result;
        }

        /// <summary>
        /// 寻找是否有匹配内容
        /// </summary>
        /// <param name="list_oldMap">样例</param>
        /// <param name="s">现在的颜色尺寸</param>
        /// <returns></returns>
        internal static string FindFuHe(List<string> list_oldMap, string s, string s2)
        {
            // Returns the first old entry whose colour and size match s after conversion to
            // simplified characters and removal of spaces, unchanged, so it keeps its own price
            // and stock. Otherwise the new entry s2 gets field 4 set to the old map's highest
            // price, field 5 to its lowest, field 6 (stock) to "0", and field 3 to the colour's
            // image from GlobalParams.dic_YanseTu when one is known.
            string findStr = "";
            // Both bounds are computed on every call before the search, so an old map whose price
            // fields do not parse throws even when a match exists.
            string max_price = GetMaxPrice_sku(list_oldMap);
            string min_price = GetMinPrice_sku(list_oldMap);
            if (list_oldMap.Count > 0)
            {
                for (int i = 0; i < list_oldMap.Count; i++)
                {
                    if (GetYanseChimaSplitStr(ToSimplified(list_oldMap[i])).Replace(" ", "") == ToSimplified(s.Replace(" ", "")))
                    {
                        findStr = list_oldMap[i];
                        return findStr;
                    }
                }
            }
            if (string.IsNullOrEmpty(findStr))
            {
                string[] a = Helper.splitSpecial(s2, "*M*-*FG3*", true);
                a[4] = max_price;
                a[5] = min_price;
                a[6] = "0";
                // The "txt_danmaijia" setting is cleared whenever a pair has no old match.
                Helper.SaveValue("txt_danmaijia", "");
                if (GlobalParams.dic_YanseTu.ContainsKey(a[1]))//a[1]为颜色属性
                {
                    a[3] = GlobalParams.dic_YanseTu[a[1]];
                }
                findStr = string.Join("*M*-*FG3*", a);
            }
            return findStr;
        }


        private delegate void setButton(Button btn, bool result);

        /// <summary>
        /// Returns the part before '—', so "goods.db—shop" gives "goods.db", or the whole string
        /// when it has no '—'; empty input falls back to the "dataBaseName" setting.
        /// </summary>
        private string HandelBaseName(string Base_str)
        {
            string base_Name = "";
            if (!string.IsNullOrEmpty(Base_str))
            {
                if (Base_str.Contains("—"))
                {
                    base_Name = Base_str.Split('—')[0];
                }
                else
                {
                    base_Name = Base_str;
                }
            }
            else
            {
                base_Name = Helper.GetValue("dataBaseName");
            }
            return base_Name;
        }

        /// <summary>
        /// 根据id获取数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private DataTable Get_dt(string id, string databaseName)
        {
            // Loads the goods row with this id from the given database; the id passes through
            // SafeIdList before it is joined into the SQL text.
            DataTable dt = new DataTable();
            string sql = "select * from goods where id=" + SafeIdList(id);
            dt = SQLiteHelper.QueryData(sql, databaseName);
            return dt;
        }

        /// <summary>
        /// Publishes banjia_id through common_fabu one goods at a time on the calling thread,
        /// optionally shuffled, and checks each one with judgeFabuState afterwards; the completion
        /// box appears only when every goods reads as published. Rows come from dt_banjia by loop
        /// index, while the list position comes from ht_banjia by the id at that index.
        /// </summary>
        private void BanjiaFabu()
        {
            try
            {
                if (!string.IsNullOrEmpty(banjia_id))
                {
                    if (banjia_id.Contains(","))
                    {
                        string[] banjiaIds = banjia_id.Split(',');
                        if (Helper.GetValue("cb_Suiji") == "1")
                        {
                            banjiaIds = Helper.RandomSort(banjiaIds);
                        }
                        int s = 0;
                        for (int i = 0; i < banjiaIds.Length; i++)
                        {
                            // A stop between goods ends the method before the button is
                            // re-enabled.
                            if (Th_state == "1")
                            {
                                return;
                            }
                            common_fabu(dt_banjia.Rows[i], HandelBaseName(dataBaseName), Convert.ToInt32(ht_banjia[banjiaIds[i]]), i);
                            if (LannoVik.common.Helper.judgeFabuState(dt_banjia.Rows[i]["id"].ToString(), HandelBaseName(dataBaseName)))
                            {
                                s++;
                            }
                        }
                        // The box needs both the "cb_HaveTishi" setting and a published count
                        // equal to the number of ids.
                        if (Helper.GetValue("cb_HaveTishi") == "1" && s == banjiaIds.Length)
                        {
                            System.Windows.Forms.MessageBox.Show("全部发布完成！");
                        }
                        this.btn_fabu.Enabled = true;

                    }
                    else
                    {
                        int s = 0;
                        if (Th_state == "1")
                        {
                            return;
                        }
                        common_fabu(dt_banjia.Rows[0], HandelBaseName(dataBaseName), Convert.ToInt32(ht_banjia[banjia_id]), 0);
                        if (LannoVik.common.Helper.judgeFabuState(dt_banjia.Rows[0]["id"].ToString(), HandelBaseName(dataBaseName)))
                        {
                            s++;
                        }
                        if (Helper.GetValue("cb_HaveTishi") == "1" && s == 1)
                        {
                            System.Windows.Forms.MessageBox.Show("全部发布完成！");
                        }
                        this.btn_fabu.Enabled = true;
                    }
                }
            }
            catch (Exception E)
            {
                // An exception ends the loop at the failing goods and is shown to the user.
                MessageBox.Show(E.Message);
            }

        }

        /// <summary>
        /// Loads one goods row from the path before '—' and publishes it through common_fabu unless
        /// a stop is pending; a missing row makes Rows[0] throw to the caller.
        /// </summary>
        private void fabu(string id, string database_Name, int weizhi, int i)
        {
            string base_path = database_Name.Split('—')[0];
            DataTable dt = new DataTable();

            string sql = "select * from  goods where  id=" + SafeIdList(id);
            dt = SQLiteHelper.QueryData(sql, base_path);
            if (Th_state == "1")
            {
                return;
            }
            common_fabu(dt.Rows[0], base_path, weizhi, i);
        }

        /// <summary>
        /// Writes "1" or "0" under the checkbox's own name; the publish code reads these "cb_…"
        /// keys.
        /// </summary>
        private void saveState(string type)
        {
            switch (type)
            {
                case "cb_KuaiSuUp":
                    if (cb_KuaiSuUp.Checked)
                    {
                        Helper.SaveValue("cb_KuaiSuUp", "1");
                    }
                    else
                    {
                        Helper.SaveValue("cb_KuaiSuUp", "0");
                    }
                    break;
                case "cb_Suiji":
                    if (cb_Suiji.Checked)
                    {
                        Helper.SaveValue("cb_Suiji", "1");
                    }
                    else
                    {
                        Helper.SaveValue("cb_Suiji", "0");
                    }
                    break;
                case "cb_HHBiaoti":
                    if (cb_HHBiaoti.Checked)
                    {
                        Helper.SaveValue("cb_HHBiaoti", "1");
                    }
                    else
                    {
                        Helper.SaveValue("cb_HHBiaoti", "0");
                    }
                    break;
                case "cb_HHMiaoShu":
                    if (cb_HHMiaoShu.Checked)
                    {
                        Helper.SaveValue("cb_HHMiaoShu", "1");
                    }
                    else
                    {
                        Helper.SaveValue("cb_HHMiaoShu", "0");
                    }
                    break;
                case "cb_Shangjia":
                    if (cb_Shangjia.Checked)
                    {
                        Helper.SaveValue("cb_Shangjia", "1");
                    }
                    else
                    {
                        Helper.SaveValue("cb_Shangjia", "0");
                    }
                    break;
                case "cb_HaveTishi":
                    if (cb_HaveTishi.Checked)
                    {
                        Helper.SaveValue("cb_HaveTishi", "1");
                    }
                    else
                    {
                        Helper.SaveValue("cb_HaveTishi", "0");
                    }
                    break;
            }
        }

        /// <summary>
        /// For users whose GlobalParams.isyear is not "1", checking the box shows
        /// Helper.TiShiJs_Show with the server count and always unchecks it again, so only those
        /// users keep fast mode. The uncheck re-enters this handler, which saves "0", and the outer
        /// call then saves "0" again.
        /// </summary>
        private void cb_KuaiSuUp_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_KuaiSuUp.Checked)
            {
                if (GlobalParams.isyear != "1")
                {
                    int shopcount = Helper.GetFuwuqiNum(0);
                    if (shopcount >= 300)
                    {
                        Helper.TiShiJs_Show(shopcount);
                        cb_KuaiSuUp.Checked = false;
                    }
                    else
                    {
                        Helper.TiShiJs_Show(shopcount);
                    }
                    cb_KuaiSuUp.Checked = false;
                }
            }
            saveState("cb_KuaiSuUp");

        }

        /// <summary>
        /// Saves "Suiji"; then, when softtype is "1", random mode is refused with a tip and
        /// unchecked, and both the re-entered handler and the final saveState write "0".
        /// </summary>
        private void cb_Suiji_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_Suiji.Checked)
            {
                Helper.SaveValue("Suiji", "1");
            }
            else
            {
                Helper.SaveValue("Suiji", "0");
            }


            if (cb_Suiji.Checked)
            {
                    if (GlobalParams.softtype == "1")
                {
                    Helper.TiShiShengTu_Show();
                    cb_Suiji.Checked = false;
                }
            }




            saveState("cb_Suiji");
        }

        /// <summary>
        /// Keeps "HHBiaoti", which Load reads, and "cb_HHBiaoti", which common_fabu reads, in step.
        /// </summary>
        private void cb_HHBiaoti_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_HHBiaoti.Checked)
            {
                Helper.SaveValue("HHBiaoti", "1");
            }
            else
            {
                Helper.SaveValue("HHBiaoti", "0");
            }
            saveState("cb_HHBiaoti");
        }

        /// <summary>
        /// Keeps "HHMiaoShu", read by Load, and "cb_HHMiaoShu", read by common_fabu, in step.
        /// </summary>
        private void cb_HHMiaoShu_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_HHMiaoShu.Checked)
            {
                Helper.SaveValue("HHMiaoShu", "1");
            }
            else
            {
                Helper.SaveValue("HHMiaoShu", "0");
            }
            saveState("cb_HHMiaoShu");
        }


        /// <summary>
        /// Saves "cb_Shangjia", the key LoadGoods_gongneng reads.
        /// </summary>
        private void cb_Shangjia_CheckedChanged(object sender, EventArgs e)
        {
            saveState("cb_Shangjia");
        }

        /// <summary>
        /// Saves "cb_HaveTishi", the key TheadIssue and BanjiaFabu read before their completion
        /// box.
        /// </summary>
        private void cb_HaveTishi_CheckedChanged(object sender, EventArgs e)
        {
            saveState("cb_HaveTishi");
        }


        /// <summary>
        /// 读取功能项配置
        /// </summary>
        private void LoadGoods_gongneng()
        {
            // Only ever checks boxes and never unchecks them; cb_KuaiSuUp stays off unless
            // GlobalParams.isyear is "1", and a blank "zhekoutxt" shows the ratio 9.9.
            if (Helper.GetValue("cb_KuaiSuUp") == "1")
            {
                if (GlobalParams.isyear != "1")
                {
                    cb_KuaiSuUp.Checked = false;
                }
                else
                {
                    cb_KuaiSuUp.Checked = true;
                }
            }
            if (Helper.GetValue("cb_Suiji") == "1")
            {
                cb_Suiji.Checked = true;
            }
            if (Helper.GetValue("cb_HHBiaoti") == "1")
            {
                cb_HHBiaoti.Checked = true;
            }
            if (Helper.GetValue("cb_HHMiaoShu") == "1")
            {
                cb_HHMiaoShu.Checked = true;
            }
            if (Helper.GetValue("cb_Shangjia") == "1")
            {
                cb_Shangjia.Checked = true;
            }
            if (Helper.GetValue("cb_HaveTishi") == "1")
            {
                cb_HaveTishi.Checked = true;
            }
            if (Helper.GetValue("zhekoutxt") == "")
            {
                textBox1.Text = "9.9";
            }
            else
            {
                textBox1.Text = Helper.GetValue("zhekoutxt");
            }
        }

        /// <summary>
        /// 根据ID获取当前行的索引值
        /// </summary>
        /// <param name="idstr"></param>
        /// <returns></returns>
        private int GetIndex_lv(string idstr)
        {
            // Linear search of the list by the id part of each Tag; returns the first match, or -1
            // when the id is not listed.
            int index = -1;
            for (int i = 0; i < lv_fabuGoods.Items.Count; i++)
            {
                string id = lv_fabuGoods.Items[i].Tag.ToString().Split('|')[0];
                if (id == idstr)
                {
                    index = i;
                    break;
                }
            }
            return index;
        }


        /// <summary>
        /// 统一发布
        /// </summary>
        private void common_fabu(DataRow dtrow, string db_Name, int weizhi, int i)
        {
            try
            {
                // Publishes one goods row through a hand-built add-item body for the shop in the
                // "shop_id" setting, then lists or unlists it, optionally adds it to a discount
                // and posts a log record; with an empty shop_id nothing happens. The
                // Helper.Judge_shiyong() branch adds the six-goods cap and a count report, and the
                // other branch rejects rows whose column 62 is "0" and scales prices in one case.
                var shop_id = Helper.GetValue("shop_id");
                string data_null = "";
                if (!string.IsNullOrEmpty(shop_id))
                {
                    if (Helper.Judge_shiyong())
                    {
                        int commit_num = 0;
                        if (!string.IsNullOrEmpty(GlobalParams.goodsnum))
                        {
                            commit_num = int.Parse(GlobalParams.goodsnum);
                        }
                        // Same cap as Putong_Fabu, checked first against GlobalParams.goodsnum and
                        // then against the server count; at 6 or more either answer sets the stop
                        // flag and returns before anything is sent. Unlike Putong_Fabu, the box
                        // appears whatever "custom" holds.
                        if (commit_num >= 6)
                        {
                            if (System.Windows.Forms.MessageBox.Show("1.您已发布了6款商品，如需继续发布请订购服务，去订购点-是\r\n2.如已订购，请重新打开软件",
                                                                   "请问是否订购？", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                            {
                                Helper.Open_Moren_url("http://www.shop-helper.example/show.html?itemid=" + GlobalParams.banben_Array[1]);
                                Th_state = "1";
                                return;
                            }
                            else
                            {
                                Th_state = "1";
                                return;
                            }
                        }
                        else
                        {
                            string geng_url = GlobalParams.banben_Array[2] + GlobalParams.banben_Array[3] + "gengxin2.php";
                            string para = "gxtype=1&usertoken=" + GlobalParams.usertoken + "&appid=" + GlobalParams.banben_Array[1] + "&goodsNum=0&submit=1&bddata=1";
                            string xx = HttpHelper.HttpPost(geng_url, para, "utf-8");
                            Post_numModel dd = JsonMapper.ToObject<Post_numModel>(xx);
                            int commit_num1 = dd.goodsNum;
                            if (commit_num1 >= 6)
                            {
                                if(System.Windows.Forms.MessageBox.Show("1.您已发布了6款商品，如需继续发布请订购服务，去订购点-是\r\n2.如已订购，请重新打开软件",
                                  "请问是否订购？", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                                {
                                    Helper.Open_Moren_url("http://www.shop-helper.example/show.html?itemid=" + GlobalParams.banben_Array[1]);
                                    Th_state = "1";
                                    return;
                                }
                                else
                                {
                                    Th_state = "1";
                                    return;
                                }
                            }

                            if (dtrow != null)
                            {
                                // The lists are cleared before filling because Fill_imglist
                                // appends; after Load several of them are Form1's lists, which are
                                // emptied too.
                                txt_ShowInfo.Clear();
                                listzhutu.Clear();
                                list_ChuanzhuoxiaoguoTu.Clear();
                                list_ZhengtikuanshiTu.Clear();
                                list_xiJieTu.Clear();
                                list_XiangQingTu.Clear();
                                listxiangqing.Clear();
                                list_SKUTu.Clear();//清空SKU里
                                Fill_imglist(dtrow["goods_master_map"].ToString(), "主图");
                                Fill_imglist(dtrow["goods_recommended_map"].ToString(), "穿着效果图");
                                Fill_imglist(dtrow["goods_dress_map"].ToString(), "整体款式图");
                                Fill_imglist(dtrow["goods_total_map"].ToString(), "细节做工图");
                                Fill_imglist(dtrow["goods_detailed_map"].ToString(), "产品介绍图");
                                // SKU images come from the colour column through Helper.Get_skuTu,
                                // joined with the separator Fill_imglist splits on.
                                Fill_imglist(string.Join("*M*-*FG2*", Helper.Get_skuTu(dtrow["goods_colour"].ToString())), "SKU图");

                                int XuHao_Index = GetIndex_lv(dtrow["id"].ToString());

                                string goods_master_map = "";
                                // Uploads at most 9 main images. li counts attempts here, so a
                                // failed upload still uses one of the 9 slots, and only replies
                                // containing "http" become {"url":...} entries; with no main
                                // images data_null records the reason.
                                if (listzhutu != null && listzhutu.Count > 0)
                                {
                                    int li = 1;
                                    for (int g = 0; g < listzhutu.Count; g++)
                                    {
                                        if (li > 9)
                                        {
                                            break;
                                        }
                                        string dataResult = MoGuJieHelper.uploadimg(listzhutu[g].ToString(), shop_id);
                                        if (dataResult.Contains("http"))
                                        {
                                            goods_master_map = goods_master_map + "{\"url\":\"" + dataResult+ "\"}" + ",";

                                        }

                                        Run(li, 9, "主图","");
                                        li++;

                                    }
                                }
                                else
                                {
                                    data_null = "商品图片不符合要求";
                                }
                                string goods_h_no = dtrow["goods_h_no"].ToString();
                                goods_master_map = goods_master_map.TrimEnd(',');
                                // SKU entries come from the simplified colour text, the sizes and
                                // the stored sku map; in each entry field 1 is the first variation
                                // value, 2 the second, 5 the price and 6 the stock.
                                List<string> skuList = Handle_sku_MoGuJie(ToSimplified(dtrow["goods_colour"].ToString()), dtrow["goods_size"].ToString(), dtrow["goods_sku"].ToString());
                                string value_str = "";
                                if (skuList != null && skuList.Count > 0)
                                {
                                    // Only the first 20 entries become variations when there are
                                    // more.
                                    if (skuList.Count > 20)
                                    {

                                        // With a goods number each variation also carries it as
                                        // variation_sku.
                                        if (!string.IsNullOrEmpty(goods_h_no))
                                        {
                                            for (int y = 0; y < 20; y++)
                                            {
                                                string[] oo = Helper.splitSpecial(skuList[y], Helper.split_str2, true);
                                                string name = "";
                                                string property1 = "";
                                                string property2 = "";
                                                if (oo.Length > 3)
                                                {
                                                    property1 = oo[1];
                                                    property2 = oo[2];
                                                }
                                                // Variation names are shortened so the two values
                                                // stay near 20 characters, with lengths counted
                                                // without '_'. A 15-character first value and a
                                                // 12-character second give len 20-12 = 8, so the
                                                // first becomes 8 characters; the second then stays
                                                // at 12, because len 12 is not more than 12, for a
                                                // 21-character name. In this copy a len of 0 or less
                                                // leaves the first value unchanged.
                                                if (property1.Replace("_", "").Length > 10 && property1 != "--")
                                                {
                                                    if (property2 == "--")
                                                    {
                                                        if (property1.Replace("_", "").Length > 20)
                                                            property1 = property1.Substring(0, 20);
                                                        else
                                                            property1 = property1.Substring(0, property1.Replace("_", "").Length);
                                                    }
                                                    else
                                                    {
                                                        int len = 20 - property2.Replace("_", "").Length;
                                                        if (len > 0)
                                                        {
                                                            if (len > property1.Replace("_", "").Length)
                                                            {
                                                                property1 = property1.Substring(0, property1.Replace("_", "").Length);
                                                            }
                                                            else
                                                            {
                                                                property1 = property1.Substring(0, len);
                                                            }
                                                        }
                                                    }
                                                }
                                                if (property2.Replace("_", "").Length > 10 && property2 != "--")
                                                {
                                                    if (property1 == "--")
                                                    {
                                                        if (property2.Replace("_", "").Length > 20)
                                                            property2 = property2.Substring(0, 20);
                                                        else
                                                            property2 = property2.Substring(0, property2.Replace("_", "").Length);
                                                    }
                                                    else
                                                    {
                                                        int len = 20 - property1.Replace("_", "").Length;
                                                        if (len > property2.Replace("_", "").Length || len <= 0)
                                                        {
                                                            property2 = property2.Substring(0, property2.Replace("_", "").Length);
                                                        }
                                                        else
                                                        {
                                                            property2 = property2.Substring(0, len);
                                                        }
                                                    }

                                                }
                                                // The name is "first_second" when both values are
                                                // real; when either is blank or "--" only the first
                                                // value is used.
                                                if (!string.IsNullOrWhiteSpace(property1) && !string.IsNullOrWhiteSpace(property2) && property1 != "--" && property2 != "--")
                                                {
                                                    name = property1 + "_" + property2;
                                                }
                                                else
                                                {
                                                    name = property1;
                                                }
                                                // Each variation becomes {"name":...,"stock":field
                                                // 6,"price":field 5,"variation_sku":goods number},
                                                // for example
                                                // {"name":"红_S","stock":0,"price":20,"variation_sku":"A1"};
                                                // pairs built by FindFuHe carry stock "0" and the
                                                // old map's lowest price.
                                                value_str = value_str + "{\"name\":\"" + name + "\",\"stock\":" + oo[6] + ",\"price\":" + oo[5] + ",\"variation_sku\":\"" + goods_h_no + "\"},";
                                            }

                                        }

                                        else
                                        {
                                            // Without a goods number the same loop leaves out
                                            // variation_sku.
                                            for (int y = 0; y < 20; y++)
                                            {
                                                string[] oo = Helper.splitSpecial(skuList[y], Helper.split_str2, true);
                                                string name = "";
                                                string property1 = "";
                                                string property2 = "";
                                                if (oo.Length > 3)
                                                {
                                                    property1 = oo[1];
                                                    property2 = oo[2];
                                                }
                                                if (property1.Replace("_", "").Length > 10 && property1 != "--")
                                                {
                                                    if (property2 == "--")
                                                    {
                                                        if (property1.Replace("_", "").Length > 20)
                                                            property1 = property1.Substring(0, 20);
                                                        else
                                                            property1 = property1.Substring(0, property1.Replace("_", "").Length);
                                                    }
                                                    else
                                                    {
                                                        int len = 20 - property2.Replace("_", "").Length;
                                                        // In this copy a len of 0 or less keeps the first
                                                        // value at its underscore-free length instead of
                                                        // skipping the cut.
                                                        if (len > property1.Replace("_", "").Length || len <= 0)
                                                        {
                                                            property1 = property1.Substring(0, property1.Replace("_", "").Length);
                                                        }
                                                        else
                                                        {
                                                            property1 = property1.Substring(0, len);
                                                        }
                                                    }
                                                }
                                                if (property2.Replace("_", "").Length > 10 && property2 != "--")
                                                {
                                                    if (property1 == "--")
                                                    {
                                                        if (property2.Replace("_", "").Length > 20)
                                                            property2 = property2.Substring(0, 20);
                                                        else
                                                            property2 = property2.Substring(0, property2.Replace("_", "").Length);
                                                    }
                                                    else
                                                    {
                                                        int len = 20 - property1.Replace("_", "").Length;
                                                        if (len > property2.Replace("_", "").Length || len <= 0)
                                                        {
                                                            property2 = property2.Substring(0, property2.Replace("_", "").Length);
                                                        }
                                                        else
                                                        {
                                                            property2 = property2.Substring(0, len);
                                                        }
                                                    }

                                                }
                                                if (!string.IsNullOrWhiteSpace(property1) && !string.IsNullOrWhiteSpace(property2) && property1 != "--" && property2 != "--")
                                                {
                                                    name = property1 + "_" + property2;
                                                }
                                                else
                                                {
                                                    name = property1;
                                                }
                                                value_str = value_str + "{\"name\":\"" + name + "\",\"stock\":" + oo[6] + ",\"price\":" + oo[5] + "},";
                                            }

                                        }


                                    }
                                    else
                                    {
                                        // Twenty entries or fewer: all of them are used. In this
                                        // copy the first value is shortened once it exceeds 9
                                        // characters without '_'.
                                        if (!string.IsNullOrEmpty(goods_h_no))
                                        {

                                            for (int y = 0; y < skuList.Count; y++)
                                            {
                                                string[] oo = Helper.splitSpecial(skuList[y], Helper.split_str2, true);
                                                string name = "";
                                                string property1 = "";
                                                string property2 = "";
                                                if (oo.Length > 3)
                                                {
                                                    property1 = oo[1];
                                                    property2 = oo[2];
                                                }
                                                if (property1.Replace("_", "").Length > 9 && property1 != "--")
                                                {
                                                    if (property2 == "--")
                                                    {
                                                        if (property1.Replace("_", "").Length > 20)
                                                            property1 = property1.Substring(0, 20);
                                                        else
                                                            property1 = property1.Substring(0, property1.Replace("_", "").Length);
                                                    }
                                                    else
                                                    {
                                                        int len = 20 - property2.Replace("_", "").Length;
                                                        if (len > property1.Replace("_", "").Length)
                                                        {
                                                            property1 = property1.Substring(0, property1.Replace("_", "").Length);
                                                        }
                                                        else
                                                        {
                                                            property1 = property1.Substring(0, len);
                                                        }
                                                    }
                                                }
                                                if (property2.Replace("_", "").Length > 10 && property2 != "--")
                                                {
                                                    if (property1 == "--")
                                                    {
                                                        if (property2.Replace("_", "").Length > 20)
                                                            property2 = property2.Substring(0, 20);
                                                        else
                                                            property2 = property2.Substring(0, property2.Replace("_", "").Length);
                                                    }
                                                    else
                                                    {
                                                        int len = 20 - property1.Replace("_", "").Length;
                                                        if (len > property2.Replace("_", "").Length || len <= 0)
                                                        {
                                                            property2 = property2.Substring(0, property2.Replace("_", "").Length);
                                                        }
                                                        else
                                                        {
                                                            property2 = property2.Substring(0, len);
                                                        }
                                                    }
                                                }
                                                if (!string.IsNullOrWhiteSpace(property1) && !string.IsNullOrWhiteSpace(property2) && property1 != "--" && property2 != "--")
                                                {
                                                    name = property1 + "_" + property2;
                                                }
                                                else
                                                {
                                                    name = property1;
                                                }
                                                value_str = value_str + "{\"name\":\"" + name + "\",\"stock\":" + oo[6] + ",\"price\":" + oo[5] + ",\"variation_sku\":\"" + goods_h_no + "\"},";
                                            }
                                        }
                                        else
                                        {

                                            // In this copy it is the second value that is
                                            // shortened once it exceeds 9 characters without '_'.
                                            for (int y = 0; y < skuList.Count; y++)
                                            {
                                                string[] oo = Helper.splitSpecial(skuList[y], Helper.split_str2, true);
                                                string name = "";
                                                string property1 = "";
                                                string property2 = "";
                                                if (oo.Length > 3)
                                                {
                                                    property1 = oo[1];
                                                    property2 = oo[2];
                                                }
                                                if (property1.Replace("_", "").Length > 10 && property1 != "--")
                                                {
                                                    if (property2 == "--")
                                                    {
                                                        if (property1.Replace("_", "").Length > 20)
                                                            property1 = property1.Substring(0, 20);
                                                        else
                                                            property1 = property1.Substring(0, property1.Replace("_", "").Length);
                                                    }
                                                    else
                                                    {
                                                        int len = 20 - property2.Replace("_", "").Length;
                                                        if (len > property1.Replace("_", "").Length || len <= 0)
                                                        {
                                                            property1 = property1.Substring(0, property1.Replace("_", "").Length);
                                                        }
                                                        else
                                                        {
                                                            property1 = property1.Substring(0, len);
                                                        }
                                                    }
                                                }
                                                if (property2.Replace("_", "").Length > 9 && property2 != "--")
                                                {
                                                    if (property1 == "--")
                                                    {
                                                        if (property2.Replace("_", "").Length > 20)
                                                            property2 = property2.Substring(0, 20);
                                                        else
                                                            property2 = property2.Substring(0, property2.Replace("_", "").Length);
                                                    }
                                                    else
                                                    {
                                                        int len = 20 - property1.Replace("_", "").Length;
                                                        if (len > property2.Replace("_", "").Length || len <= 0)
                                                        {
                                                            property2 = property2.Substring(0, property2.Replace("_", "").Length);
                                                        }
                                                        else
                                                        {
                                                            property2 = property2.Substring(0, len);
                                                        }
                                                    }
                                                }
                                                if (!string.IsNullOrWhiteSpace(property1) && !string.IsNullOrWhiteSpace(property2) && property1 != "--" && property2 != "--")
                                                {
                                                    name = property1 + "_" + property2;
                                                }
                                                else
                                                {
                                                    name = property1;
                                                }
                                                value_str = value_str + "{\"name\":\"" + name + "\",\"stock\":" + oo[6] + ",\"price\":" + oo[5] + "},";
                                            }
                                        }


                                    }


                                }
                                value_str = value_str.TrimEnd(',');
                                //快递相关
                                string yunfei_id = dtrow["yunfei_moban_name"].ToString();
                                // yunfei_moban_name is read as "text|id", and the second part
                                // becomes logistic_id. When it is blank, yunId stays "" and
                                // Convert.ToInt32 in the channel loop throws as soon as the
                                // channel list has entries, which the catch reports.
                                string yunId = "";
                                if (!string.IsNullOrEmpty(yunfei_id))
                                {
                                    yunId = yunfei_id.Split('|')[1];
                                }

                                string logistic = "{\"logistic_id\":" + yunId + ",\"enabled\":true}";

                                // The shop's channel list supplies the maximum item weight of the
                                // chosen channel; weightlimit stays 0 when that channel is not
                                // found.
                                string logisticsdetail = getlogistics(shop_id);
                                float weightlimit = 0;
                                var obj4 = JsonConvert.DeserializeObject<LannoVik.Model.Shopee.splogistics.Rootobject>(logisticsdetail);
                                if (obj4.logistics != null)
                                {
                                    for (int o = 0; o < obj4.logistics.Count(); o++)
                                    {
                                        if (obj4.logistics[o].logistic_id == Convert.ToInt32(yunId))
                                        {
                                            weightlimit = obj4.logistics[o].weight_limits.item_max_weight;
                                        }
                                    }
                                }

                                string id_String = dtrow["goods_fenlei_id"].ToString();
                                string product_titile = dtrow["goods_titile"].ToString();
                                // With "cb_HHBiaoti" "1" the goods number is appended to the
                                // title, which is then cut to 120 characters before it is escaped.
                                if (Helper.GetValue("cb_HHBiaoti") == "1")
                                {
                                    product_titile = product_titile + dtrow["goods_h_no"].ToString();
                                }
                                if (product_titile.Length > 120)
                                {
                                    product_titile = product_titile.Substring(0, 120);
                                }
                                string product_detail = dtrow["goods_tellof"].ToString();
                                // With "cb_HHMiaoShu" "1" the goods number is appended to the
                                // description as well.
                                if (Helper.GetValue("cb_HHMiaoShu") == "1")
                                {
                                    product_detail = product_detail + dtrow["goods_h_no"].ToString();
                                }
                                // Both are sent as JSON string values, so quotes and line breaks are escaped.
                                product_titile = HttpUtility.JavaScriptStringEncode(product_titile);
                                product_detail = HttpUtility.JavaScriptStringEncode(product_detail);
                                // A price range keeps its upper end, so "12.5-20" becomes "20".
                                string linshi_price = dtrow["goods_price"].ToString();
                                if (!string.IsNullOrEmpty(linshi_price))
                                {
                                    if (linshi_price.Contains('-'))
                                    {
                                        linshi_price = linshi_price.Split('-')[1];
                                    }
                                }
                                string total_kucun = dtrow["total_kucun"].ToString();
                                // A stock of "0" is sent as 200.
                                if (total_kucun == "0")
                                {
                                    total_kucun = "200";
                                }
                                string attributes = dtrow["goods_property"].ToString();
                                // Weight defaults to 0.2 or the "zhongliang" setting and is then
                                // clamped to the channel limit below; "zhongliang" 0.5 with a
                                // limit of 30 sends 0.5, and when the channel was not found the
                                // limit is 0, so 0 is sent.
                                float weightnum = float.Parse("0.2");
                                if (!string.IsNullOrEmpty(Helper.GetValue("zhongliang")))
                                {
                                    weightnum = Convert.ToSingle(Helper.GetValue("zhongliang"));
                                }
                                string chang = Helper.GetValue("chang");
                                string kuan = Helper.GetValue("kuan");
                                string gao = Helper.GetValue("gao");
                                string xgshuliang = Helper.GetValue("xgshuliang");
                                string packageDimensions = "";
                                if (weightnum > weightlimit)
                                {
                                    weightnum = weightlimit;
                                }
                                // A missing length, width or height setting becomes 1. Each branch
                                // adds a value, so packageDimensions is never empty here and the
                                // bodies with dimensions are the ones built.
                                if (!string.IsNullOrEmpty(chang))
                                {
                                    packageDimensions = packageDimensions + "\"package_length\":" + chang + ",";
                                }
                                else
                                {
                                    packageDimensions = packageDimensions + "\"package_length\":1,";
                                }

                                if (!string.IsNullOrEmpty(kuan))
                                {
                                    packageDimensions = packageDimensions + "\"package_width\":" + kuan + ",";
                                }
                                else
                                {
                                    packageDimensions = packageDimensions + "\"package_width\":1,";
                                }

                                if (!string.IsNullOrEmpty(gao))
                                {
                                    packageDimensions = packageDimensions + "\"package_height\":" + gao + ",";
                                }
                                else
                                {
                                    packageDimensions = packageDimensions + "\"package_height\":1,";
                                }




                                // Attributes are matched by name against the category's attribute
                                // list, fetched through a separate signed call.
                                string shuxin = Getattribute(id_String, attributes);
                                string variations_Url = "[" + value_str + "]";
                                string images_Url = "[" + goods_master_map + "]";
                                string logistics = "[" + logistic + "]";
                                string attribute = "[" + shuxin + "]";
                                string param = "";
                                if (string.IsNullOrEmpty(packageDimensions))
                                {
                                    if (!string.IsNullOrEmpty(goods_h_no))
                                    {
                                        // The body is concatenated as raw JSON: title and
                                        // description were escaped above, while price, stock,
                                        // category id, dimensions and other settings go in as they
                                        // are, so they have to be valid JSON numbers already.
                                        param = "{\"category_id\":" + id_String + ",\"name\":\"" + product_titile + "\",\"description\":\"" + product_detail + "\",\"price\":" + linshi_price + ",\"stock\":" + total_kucun
                                            + ",\"item_sku\":\"" + goods_h_no + "\",\"variations\":" + variations_Url + ",\"images\":" + images_Url + ",\"attributes\":" + attribute + ",\"logistics\":" + logistics
                                            + ",\"weight\":" + weightnum+",\"partner_id\":"+Helper.GetValue("PartnerID") + ",\"shopid\":" + shop_id + ",\"timestamp\":" + Helper.GetTimeStamp()+"}";
                                    }
                                    else
                                    {
                                        param = "{\"category_id\":" + id_String + ",\"name\":\"" + product_titile + "\",\"description\":\"" + product_detail + "\",\"price\":" + linshi_price + ",\"stock\":" + total_kucun
                                            + ",\"variations\":" + variations_Url + ",\"images\":" + images_Url + ",\"attributes\":" + attribute + ",\"logistics\":" + logistics
                                            + ",\"weight\":" + weightnum + ",\"partner_id\":" + Helper.GetValue("PartnerID") + ",\"shopid\":" + shop_id + ",\"timestamp\":" + Helper.GetTimeStamp() + "}";
                                    }

                                }
                                else
                                {
                                    if (!string.IsNullOrEmpty(goods_h_no))
                                    {
                                        param = "{\"category_id\":" + id_String + ",\"name\":\"" + product_titile + "\",\"description\":\"" + product_detail + "\",\"price\":" + linshi_price + ",\"stock\":" + total_kucun
                                            + ",\"item_sku\":\"" + goods_h_no + "\",\"variations\":" + variations_Url + ",\"images\":" + images_Url + ",\"attributes\":" + attribute + ",\"logistics\":" + logistics
                                            + ",\"weight\":" + weightnum + ","+packageDimensions+"\"partner_id\":" + Helper.GetValue("PartnerID") + ",\"shopid\":" + shop_id + ",\"timestamp\":" + Helper.GetTimeStamp() + "}";
                                    }
                                    else
                                    {
                                        param = "{\"category_id\":" + id_String + ",\"name\":\"" + product_titile + "\",\"description\":\"" + product_detail + "\",\"price\":" + linshi_price + ",\"stock\":" + total_kucun
                                            + ",\"variations\":" + variations_Url + ",\"images\":" + images_Url + ",\"attributes\":" + attribute + ",\"logistics\":" + logistics
                                            + ",\"weight\":" + weightnum +","+ packageDimensions + "\"partner_id\":" + Helper.GetValue("PartnerID") + ",\"shopid\":" + shop_id + ",\"timestamp\":" + Helper.GetTimeStamp() + "}";
                                    }
                                }
                                var host = "https://partner.shopeemobile.com/api/v1/item/add";
                                string jsonreplace = host + "|" + param;
                                var key = Helper.GetValue("Key");
                                var sign = sha256_HMAC(jsonreplace, key);
                                // Signed the same way as Guangsu_Fabu1, but sent through
                                // HttpHelper.post_shopee.
                                var post = HttpHelper.post_shopee(host, sign, param);
                                // item_id is read before the success test, so a reply that is not
                                // a JSON object throws here and the catch shows the error.
                                var obj = JsonConvert.DeserializeObject<LannoVik.Model.Shopee.shopeefabugoodsinfo.Rootobject>(post);
                                string zhengjiang = obj.item_id.ToString();
                                // Success is judged by the whole reply containing "success".
                                if (post.Contains("success"))
                                {
                                    // State "1" is reported at once; in the non-discount branch
                                    // below it is overwritten with "2" when images were missing.
                                    UpdateState(dtrow["id"].ToString(), "1", HandelBaseName(db_Name), weizhi, zhengjiang);
                                    //修改成后台显示上下架
                                    var SLShangjia = Helper.GetValue("ShangjiaStatus");
                                    string unlistStr = "";
                                    if (SLShangjia == "1")
                                    {
                                        unlistStr = "false";
                                    }
                                    else
                                    {
                                        unlistStr = "true";
                                    }

                                    // One list/unlist call with no retry; "ShangjiaStatus" "1"
                                    // keeps the item listed.
                                    string jieguo = unlistgoods(shop_id, obj.item_id.ToString(), unlistStr);



                                    // A discount needs a listed item, so an unchecked cb_Shangjia
                                    // is checked, "ShangjiaStatus" saved as "1", and the item
                                    // listed with a second call.
                                    if (cb_zhekou.Checked)
                                    {
                                        if (!cb_Shangjia.Checked)
                                        {
                                            //发布限时折扣无论怎么设置都要上架
                                            cb_Shangjia.Checked = true;
                                            Helper.SaveValue("ShangjiaStatus", "1");
                                            unlistgoods(shop_id, obj.item_id.ToString(), "false");

                                        }
                                        string discount_id = "";
                                        // The purchase limit comes from "xgshuliang" and is capped
                                        // at the stock that was sent: "50" with a stock of 20
                                        // gives 20, and blank gives 0.
                                        int buyxzsl = 0;
                                        if (!string.IsNullOrEmpty(xgshuliang))
                                        {
                                            buyxzsl = Convert.ToInt32(xgshuliang);
                                            if (buyxzsl > Convert.ToInt32(total_kucun))
                                            {
                                                buyxzsl = Convert.ToInt32(total_kucun);
                                            }
                                        }
                                        // The discount id is the second-to-last '|' field of the
                                        // row's zhekou_xinxi, or of Form1.Xianshizhekou_text when
                                        // that column is empty; for "a|b|c" it is "b".
                                        if (!string.IsNullOrEmpty(dtrow["zhekou_xinxi"].ToString()))
                                        {
                                            string[] ss = dtrow["zhekou_xinxi"].ToString().Split('|');
                                            discount_id = ss[ss.Length - 2];
                                            double zhekoujiage = 0.0;
                                            // Every variation gets the same promotion price, item
                                            // price × ratio / 10: a price of 100 with ratio 9.9
                                            // gives 99.
                                            double price_d = Convert.ToSingle(obj.item.price);
                                            double darankouzhi1 = double.Parse(textBox1.Text);
                                            zhekoujiage = price_d * (darankouzhi1 / 10);
                                            string url = "";


                                            string var = "";
                                            var = "[";
                                            for (int t = 0; t < obj.item.variations.Length; t++)
                                            {
                                                var = var + "{\"variation_id\":" + obj.item.variations[t].variation_id + ",\"variation_promotion_price\":" + zhekoujiage + "},";
                                            }

                                            var = var.TrimEnd(',');
                                            var = var + "]";
                                            url = "{\"discount_id\":" + discount_id + ",\"items\":[{\"item_id\":" + zhengjiang + ",\"variations\":" + var + ",\"purchase_limit\":" + buyxzsl + "}],\"partner_id\":" + Helper.GetValue("PartnerID") + ",\"shopid\":" + shop_id + ",\"timestamp\":" + Helper.GetTimeStamp() + "}";
                                            string host1 = "https://partner.shopeemobile.com/api/v1/discount/items/add";
                                            string jsonreplace1 = host1 + "|" + url;
                                            sign = sha256_HMAC(jsonreplace1, key);
                                            // The discount reply replaces post but is not checked;
                                            // the row is reported as listed either way.
                                            post = HttpHelper.post_shopee(host1, sign, url);

                                        }
                                        else
                                        {
                                            string[] aa = Form1.Xianshizhekou_text.Split('|');
                                            discount_id = aa[aa.Length - 2];
                                            double zhekoujiage = 0.0;
                                            double price_d = Convert.ToSingle(obj.item.price);
                                            double darankouzhi1 = double.Parse(textBox1.Text);
                                            zhekoujiage = price_d * (darankouzhi1 / 10);
                                            string url = "";


                                            string var = "";
                                            var = "[";
                                            for (int t = 0; t < obj.item.variations.Length; t++)
                                            {
                                                var = var + "{\"variation_id\":" + obj.item.variations[t].variation_id + ",\"variation_promotion_price\":" + zhekoujiage + "},";
                                            }

                                            var = var.TrimEnd(',');
                                            var = var + "]";
                                            url = "{\"discount_id\":" + discount_id + ",\"items\":[{\"item_id\":" + zhengjiang + ",\"variations\":" + var + ",\"purchase_limit\":" + buyxzsl + "}],\"partner_id\":" + Helper.GetValue("PartnerID") + ",\"shopid\":" + shop_id + ",\"timestamp\":" + Helper.GetTimeStamp() + "}";
                                            string host1 = "https://partner.shopeemobile.com/api/v1/discount/items/add";
                                            string jsonreplace1 = host1 + "|" + url;
                                            sign = sha256_HMAC(jsonreplace1, key);
                                            post = HttpHelper.post_shopee(host1, sign, url);
                                        }


                                        if (string.IsNullOrEmpty(data_null))
                                        {
                                            // This status goes to row i, the index the caller
                                            // passed, while a missing-image failure goes to the
                                            // row found by id.
                                            lv_fabuGoods.Items[i].SubItems[2].Text = "发布成功，已上架，预览ID：" + zhengjiang;
                                            txt_ShowInfo.AppendText("发布成功，已上架，预览ID：" + zhengjiang + "\r\n");
                                        }
                                        else
                                        {
                                            lv_fabuGoods.Items[XuHao_Index].SubItems[2].Text = "发布失败,失败原因" + data_null;
                                        }

                                        txt_ShowInfo.AppendText("已发布结束，发布结果请看列表中的发布状态！\r\n");
                                    }
                                    else
                                    {
                                        if (string.IsNullOrEmpty(data_null))
                                        {
                                            if (!cb_Shangjia.Checked)
                                            {
                                                lv_fabuGoods.Items[i].SubItems[2].Text = "发布成功，已保存在仓库中，预览ID：" + zhengjiang;
                                                txt_ShowInfo.AppendText("发布成功，已保存在仓库中，预览ID：" + zhengjiang + "\r\n");
                                            }
                                            else
                                            {
                                                lv_fabuGoods.Items[i].SubItems[2].Text = "发布成功，已上架，预览ID：" + zhengjiang;

                                                txt_ShowInfo.AppendText("发布成功，已上架，预览ID：" + zhengjiang + "\r\n");

                                            }
                                            txt_ShowInfo.AppendText("已发布结束，发布结果请看列表中的发布状态！\r\n");

                                        }
                                        else
                                        {
                                            // With missing images the state becomes "2", and when
                                            // "cb_Suiji" is "1" the row is picked by id, because
                                            // shuffled order no longer lines up with i.
                                            UpdateState(dtrow["id"].ToString(), "2", HandelBaseName(db_Name), weizhi, zhengjiang);

                                            if (Helper.GetValue("cb_Suiji") == "1")
                                            {
                                                lv_fabuGoods.Items[XuHao_Index].SubItems[2].Text = "发布失败,失败原因" + data_null;
                                            }
                                            else
                                            {
                                                lv_fabuGoods.Items[i].SubItems[2].Text = "发布失败,失败原因" + data_null;

                                            }
                                            txt_ShowInfo.AppendText("发布失败");
                                        }
                                    }


                                    // Each successful add is logged to a remote service built from
                                    // GlobalParams.banben_Array, with the user token, app id,
                                    // machine id, source platform, URL-encoded source URL, the new
                                    // item id sent twice, shop id and name from settings, and
                                    // issue_type 1 or 0 from cb_Shangjia; a state other than "1"
                                    // shows the reply's msg.
                                    string log_url = GlobalParams.banben_Array[2] + GlobalParams.banben_Array[3] + "addgoodslog.php";
                                    string para1 = "";
                                    string mac = GlobalParams.mac;
                                    var appid = GlobalParams.banben_Array[1];
                                    string yuanshi_pingtai = Mogujie.common.PlatFormType.GetOld_url(dtrow["old_goods_url"].ToString());
                                    string yuanshi_url = System.Web.HttpUtility.UrlEncode(dtrow["old_goods_url"].ToString());
                                    string goods_id = zhengjiang;
                                    string commit_goods_id = zhengjiang;
                                    string dp_id = Helper.GetValue("Dp_id");
                                    string dp_name = Helper.GetValue("Dp_Name");
                                    string checkTons = "";
                                    if (cb_Shangjia.Checked)
                                    {
                                        checkTons = "1";
                                    }
                                    else
                                    {
                                        checkTons = "0";
                                    }
                                    para1 = "usertoken=" + GlobalParams.usertoken + "&appid=" + appid + "&computer=" + mac + "&origin=" + yuanshi_pingtai + "&origin_goods_url=" + yuanshi_url + "&goods_id=" + goods_id + "&goods_commit_id=" + commit_goods_id + "&shopid=" + dp_id + "&shopname=" + dp_name + "&issue_type=" + checkTons + "&submit=1";
                                    string Result = HttpHelper.HttpPost(log_url, para1, "utf-8");
                                    rr_model rr = JsonConvert.DeserializeObject<rr_model>(Result);
                                    if (rr.state != "1")
                                    {
                                        MessageBox.Show(rr.msg);
                                    }
                                }
                                else
                                {
                                    // Without "success" in the reply, the reason shown is
                                    // data_null when it mentions images, otherwise a generic
                                    // parameter error.
                                    if (data_null.Contains("图片"))
                                    {
                                        lv_fabuGoods.Items[i].SubItems[2].Text = "发布失败，失败原因：" + data_null;
                                    }
                                    else
                                    {
                                        lv_fabuGoods.Items[i].SubItems[2].Text = "发布失败，失败原因：参数错误";
                                    }
                                }
                            }
                        }

                        // goodsNum=1 reports one more goods to the server after the row is
                        // handled, whether or not the add succeeded; the early returns above skip
                        // it.
                        string url2 = GlobalParams.banben_Array[2] + GlobalParams.banben_Array[3] + "gengxin2.php";
                        string para2 = "gxtype=1&usertoken=" + GlobalParams.usertoken + "&appid=" + GlobalParams.banben_Array[1] + "&goodsNum=1&submit=1&bddata=1";
                        string cc = HttpHelper.HttpPost(url2, para2, "utf-8");
                        Post_numModel dd1 = JsonMapper.ToObject<Post_numModel>(cc);
                    }
                    else
                    {

                        if (dtrow != null)
                        {

                            txt_ShowInfo.Clear();
                            listzhutu.Clear();

                            Fill_imglist(dtrow["goods_master_map"].ToString(), "主图");

                            
                            int XuHao_Index = GetIndex_lv(dtrow["id"].ToString());
                            // A row whose column 62 holds "0" is rejected through UpdateState2
                            // with the three-spec message before anything is uploaded.
                            if (dtrow.ItemArray[62].ToString() == "0")
                            {
                                UpdateState2(dtrow["id"].ToString(), "发布失败，原因：不支持发布三规格以上的商品发布！", HandelBaseName(db_Name), weizhi,"","");
                                txt_ShowInfo.AppendText("发布失败，原因：不支持发布三规格以上的商品发布！");
                                // The failing row is found by id when "cb_Suiji" is "1", otherwise
                                // by the caller's index.
                                if (Helper.GetValue("cb_Suiji") == "1")
                                {
                                    lv_fabuGoods.Items[XuHao_Index].SubItems[2].Text = "发布失败，原因：不支持发布三规格以上的商品发布！";
                                }
                                else
                                {
                                    lv_fabuGoods.Items[i].SubItems[2].Text = "发布失败，原因：不支持发布三规格以上的商品发布！";
                                }
                                return;
                            }
                            // The first main image is read here, so a row with none throws and the
                            // catch shows the error.
                            string show_img = listzhutu[0];
                            // Each image becomes "url|n" with its 1-based position, "a.jpg" giving
                            // "a.jpg|1", and these strings are what gets uploaded below.
                            listzhutu = AddXuHaoInlist(listzhutu);
                            // This fast-mode check uses GlobalParams.yearVip rather than isyear.
                            if (Helper.GetValue("cb_KuaiSuUp") == "1")
                            {
                                int shopcount = Helper.GetFuwuqiNum(0);
                                if (GlobalParams.yearVip != "1")
                                {
                                    if (shopcount >= 300)
                                    {
                                        Helper.TiShiJs_Show(300);
                                        Helper.SaveValue("cb_KuaiSuUp", "");
                                        cb_KuaiSuUp.Checked = false;
                                    }
                                }

                            }
                            List<string> list_url = new List<string>();
                            List<string> list_url1 = new List<string>();
                            string specialty_image_map = "";
                            if (listzhutu != null && listzhutu.Count > 0)
                            {

                                // li counts successful uploads here, so up to 9 images are sent
                                // however many fail; progress shows a total of 9, or the list size
                                // when that is smaller.
                                int li = 1;
                                for (int g = 0; g < listzhutu.Count; g++)
                                {
                                    if (li > 9)
                                    {
                                        break;
                                    }
                                    string dataResult = MoGuJieHelper.uploadimg(listzhutu[g].ToString(), shop_id);
                                    if (dataResult.Contains("http"))
                                    {
                                        specialty_image_map = specialty_image_map + "{\"url\":\"" + dataResult + "\"}"+",";

                                        if (listzhutu.Count > 9)
                                        {
                                            Run(li, 9, "主图", "");
                                        }
                                        else
                                        {
                                            Run(li, listzhutu.Count, "主图", "");
                                        }
                                        li++;
                                    }

                                }
                            }
                            else
                            {
                                data_null = "商品图片不符合要求";
                            }

                            string goods_h_no = dtrow["goods_h_no"].ToString();
                            specialty_image_map = specialty_image_map.TrimEnd(',');
                            List<string> skuList = Handle_sku_MoGuJie(ToSimplified(dtrow["goods_colour"].ToString()), dtrow["goods_size"].ToString(), dtrow["goods_sku"].ToString());
                            string value_str = "";
                            if (skuList != null && skuList.Count > 0)
                            {
                                if (skuList.Count > 20)
                                {

                                    if (!string.IsNullOrEmpty(goods_h_no))
                                    {
                                        for (int y = 0; y < 20; y++)
                                        {
                                            string[] oo = Helper.splitSpecial(skuList[y], Helper.split_str2, true);
                                            string name = "";
                                            string property1 = "";
                                            string property2 = "";
                                            if (oo.Length > 3)
                                            {
                                                property1 = oo[1];
                                                property2 = oo[2];
                                            }
                                            if (property1.Replace("_", "").Length > 10 && property1 != "--")
                                            {
                                                if (property2 == "--")
                                                {
                                                    if (property1.Replace("_", "").Length > 20)
                                                        property1 = property1.Substring(0, 20);
                                                    else
                                                        property1 = property1.Substring(0, property1.Replace("_", "").Length);
                                                }
                                                else
                                                {
                                                    int len = 20 - property2.Replace("_", "").Length;
                                                    if (len > property1.Replace("_", "").Length || len <= 0)
                                                    {
                                                        property1 = property1.Substring(0, property1.Replace("_", "").Length);
                                                    }
                                                    else
                                                    {
                                                        property1 = property1.Substring(0, len);
                                                    }
                                                }
                                            }
                                            if (property2.Replace("_", "").Length > 10 && property2 != "--")
                                            {
                                                if (property1 == "--")
                                                {
                                                    if (property2.Replace("_", "").Length > 20)
                                                        property2 = property2.Substring(0, 20);
                                                    else
                                                        property2 = property2.Substring(0, property2.Replace("_", "").Length);
                                                }
                                                else
                                                {
                                                    int len = 20 - property1.Replace("_", "").Length;
                                                    if (len > property2.Replace("_", "").Length || len <= 0)
                                                    {
                                                        property2 = property2.Substring(0, property2.Replace("_", "").Length);
                                                    }
                                                    else
                                                    {
                                                        property2 = property2.Substring(0, len);
                                                    }
                                                }
                                            }
                                            if (!string.IsNullOrWhiteSpace(property1) && !string.IsNullOrWhiteSpace(property2) && property1 != "--" && property2 != "--")
                                            {
                                                name = property1 + "_" + property2;
                                            }
                                            else
                                            {
                                                name = property1;
                                            }
                                            value_str = value_str + "{\"name\":\"" + name + "\",\"stock\":" + oo[6] + ",\"price\":" + oo[5] + ",\"variation_sku\":\"" + goods_h_no + "\"},";
                                        }

                                    }

                                    else
                                    {
                                        for (int y = 0; y < 20; y++)
                                        {
                                            string[] oo = Helper.splitSpecial(skuList[y], Helper.split_str2, true);
                                            string name = "";
                                            string property1 = "";
                                            string property2 = "";
                                            if (oo.Length > 3)
                                            {
                                                property1 = oo[1];
                                                property2 = oo[2];
                                            }
                                            if (property1.Replace("_", "").Length > 10 && property1 != "--")
                                            {
                                                if (property2 == "--")
                                                {
                                                    if (property1.Replace("_", "").Length > 20)
                                                        property1 = property1.Substring(0, 20);
                                                    else
                                                        property1 = property1.Substring(0, property1.Replace("_", "").Length);
                                                }
                                                else
                                                {
                                                    int len = 20 - property2.Replace("_", "").Length;
                                                    if (len > property1.Replace("_", "").Length || len <= 0)
                                                    {
                                                        property1 = property1.Substring(0, property1.Replace("_", "").Length);
                                                    }
                                                    else
                                                    {
                                                        property1 = property1.Substring(0, len);
                                                    }
                                                }
                                            }
                                            // In this copy the second value is shortened once it
                                            // exceeds 9 characters without '_'.
                                            if (property2.Replace("_", "").Length > 9 && property2 != "--")
                                            {
                                                if (property1 == "--")
                                                {
                                                    if (property2.Replace("_", "").Length > 20)
                                                        property2 = property2.Substring(0, 20);
                                                    else
                                                        property2 = property2.Substring(0, property2.Replace("_", "").Length);
                                                }
                                                else
                                                {
                                                    int len = 20 - property1.Replace("_", "").Length;
                                                    if (len > property2.Replace("_", "").Length || len <= 0)
                                                    {
                                                        property2 = property2.Substring(0, property2.Replace("_", "").Length);
                                                    }
                                                    else
                                                    {
                                                        property2 = property2.Substring(0, len);
                                                    }
                                                }
                                            }
                                            if (!string.IsNullOrWhiteSpace(property1) && !string.IsNullOrWhiteSpace(property2) && property1 != "--" && property2 != "--")
                                            {
                                                name = property1 + "_" + property2;
                                            }
                                            else
                                            {
                                                name = property1;
                                            }
                                            value_str = value_str + "{\"name\":\"" + name + "\",\"stock\":" + oo[6] + ",\"price\":" + oo[5] + "},";
                                        }

                                    }



                                }
                                else
                                {
                                    if (!string.IsNullOrEmpty(goods_h_no))
                                    {

                                        for (int y = 0; y < skuList.Count; y++)
                                        {
                                            string[] oo = Helper.splitSpecial(skuList[y], Helper.split_str2, true);
                                            string name = "";
                                            string property1 = "";
                                            string property2 = "";
                                            if (oo.Length > 3)
                                            {
                                                property1 = oo[1];
                                                property2 = oo[2];
                                            }
                                            if (property1.Replace("_", "").Length > 10 && property1 != "--")
                                            {
                                                if (property2 == "--")
                                                {
                                                    if (property1.Replace("_", "").Length > 20)
                                                        property1 = property1.Substring(0, 20);
                                                    else
                                                        property1 = property1.Substring(0, property1.Replace("_", "").Length);
                                                }
                                                else
                                                {
                                                    int len = 20 - property2.Replace("_", "").Length;
                                                    if (len > property1.Replace("_", "").Length || len <= 0)
                                                    {
                                                        property1 = property1.Substring(0, property1.Replace("_", "").Length);
                                                    }
                                                    else
                                                    {
                                                        property1 = property1.Substring(0, len);
                                                    }
                                                }
                                            }
                                            if (property2.Replace("_", "").Length > 10 && property2 != "--")
                                            {
                                                if (property1 == "--")
                                                {
                                                    if (property2.Replace("_", "").Length > 20)
                                                        property2 = property2.Substring(0, 20);
                                                    else
                                                        property2 = property2.Substring(0, property2.Replace("_", "").Length);
                                                }
                                                else
                                                {
                                                    int len = 20 - property1.Replace("_", "").Length;
                                                    if (len > property2.Replace("_", "").Length || len <= 0)
                                                    {
                                                        property2 = property2.Substring(0, property2.Replace("_", "").Length);
                                                    }
                                                    else
                                                    {
                                                        property2 = property2.Substring(0, len);
                                                    }
                                                }
                                            }
                                            if (!string.IsNullOrWhiteSpace(property1) && !string.IsNullOrWhiteSpace(property2) && property1 != "--" && property2 != "--")
                                            {
                                                name = property1 + "_" + property2;
                                            }
                                            else
                                            {
                                                name = property1;
                                            }
                                            // Only in this branch (20 entries or fewer, with a
                                            // goods number) is the price scaled: by the "tbprice"
                                            // setting when it is set, 10 × "5" giving 50,
                                            // otherwise by 4.61.
                                            string prise = Helper.GetValue("tbprice");
                                            if (!string.IsNullOrEmpty(prise))
                                            {
                                                value_str = value_str + "{\"name\":\"" + name + "\",\"stock\":" + oo[6] + ",\"price\":" + Convert.ToDouble(oo[5]) * Convert.ToDouble(prise) + ",\"variation_sku\":\"" + goods_h_no + "\"},";
                                            }
                                            else
                                            {
                                                value_str = value_str + "{\"name\":\"" + name + "\",\"stock\":" + oo[6] + ",\"price\":" + Convert.ToDouble(oo[5])*4.61 + ",\"variation_sku\":\"" + goods_h_no + "\"},";
                                            }

                                        }
                                    }
                                    else
                                    {

                                        for (int y = 0; y < skuList.Count; y++)
                                        {
                                            string[] oo = Helper.splitSpecial(skuList[y], Helper.split_str2, true);
                                            string name = "";
                                            string property1 = "";
                                            string property2 = "";
                                            if (oo.Length > 3)
                                            {
                                                property1 = oo[1];
                                                property2 = oo[2];
                                            }
                                            if (property1.Replace("_", "").Length > 10 && property1 != "--")
                                            {
                                                if (property2 == "--")
                                                {
                                                    if (property1.Replace("_", "").Length > 20)
                                                        property1 = property1.Substring(0, 20);
                                                    else
                                                        property1 = property1.Substring(0, property1.Replace("_", "").Length);
                                                }
                                                else
                                                {
                                                    int len = 20 - property2.Replace("_", "").Length;
                                                    if (len > property1.Replace("_", "").Length || len <= 0)
                                                    {
                                                        property1 = property1.Substring(0, property1.Replace("_", "").Length);
                                                    }
                                                    else
                                                    {
                                                        property1 = property1.Substring(0, len);
                                                    }
                                                }
                                            }
                                            if (property2.Replace("_", "").Length > 10 && property2 != "--")
                                            {
                                                if (property1 == "--")
                                                {
                                                    if (property2.Replace("_", "").Length > 20)
                                                        property2 = property2.Substring(0, 20);
                                                    else
                                                        property2 = property2.Substring(0, property2.Replace("_", "").Length);
                                                }
                                                else
                                                {
                                                    int len = 20 - property1.Replace("_", "").Length;
                                                    if (len > property2.Replace("_", "").Length || len <= 0)
                                                    {
                                                        property2 = property2.Substring(0, property2.Replace("_", "").Length);
                                                    }
                                                    else
                                                    {
                                                        property2 = property2.Substring(0, len);
                                                    }
                                                }
                                            }
                                            if (!string.IsNullOrWhiteSpace(property1) && !string.IsNullOrWhiteSpace(property2) && property1 != "--" && property2 != "--")
                                            {
                                                name = property1 + "_" + property2;
                                            }
                                            else
                                            {
                                                name = property1;
                                            }
                                            value_str = value_str + "{\"name\":\"" + name + "\",\"stock\":" + oo[6] + ",\"price\":" + oo[5] + "},";
                                        }
                                    }
                                }

                            }
                            value_str = value_str.TrimEnd(',');
                           
                            //快递相关
                            string yunfei_id = dtrow["yunfei_moban_name"].ToString();
                            string yunId = "";
                            if (!string.IsNullOrEmpty(yunfei_id))
                            {
                                yunId = yunfei_id.Split('|')[1];
                            }
                            string logistic = "{\"logistic_id\":" + yunId + ",\"enabled\":true}";

                            // Channel lookup and weight clamp as in the other branch.
                            string logisticsdetail = getlogistics(shop_id);
                            float weightlimit = 0;
                            var obj4 = JsonConvert.DeserializeObject<LannoVik.Model.Shopee.splogistics.Rootobject>(logisticsdetail);
                            if (obj4.logistics != null)
                            {
                                for (int o = 0; o < obj4.logistics.Count(); o++)
                                {
                                    if (obj4.logistics[o].logistic_id == Convert.ToInt32(yunId))
                                    {
                                        weightlimit = obj4.logistics[o].weight_limits.item_max_weight;
                                    }
                                }
                            }

                            string id_String = dtrow["goods_fenlei_id"].ToString();
                            string product_titile = dtrow["goods_titile"].ToString();
                            if (Helper.GetValue("cb_HHBiaoti") == "1")
                            {
                                product_titile = product_titile + dtrow["goods_h_no"].ToString();
                            }
                            if (product_titile.Length > 120)
                            {
                                product_titile = product_titile.Substring(0, 120);
                            }
                            string product_detail = dtrow["goods_tellof"].ToString();
                            if (Helper.GetValue("cb_HHMiaoShu") == "1")
                            {
                                product_detail = product_detail + dtrow["goods_h_no"].ToString();
                            }
                            // Both are sent as JSON string values, so quotes and line breaks are escaped.
                            product_titile = HttpUtility.JavaScriptStringEncode(product_titile);
                            product_detail = HttpUtility.JavaScriptStringEncode(product_detail);
                            string linshi_price = dtrow["goods_price"].ToString();
                            if (!string.IsNullOrEmpty(linshi_price))
                            {
                                if (linshi_price.Contains('-'))
                                {
                                    linshi_price = linshi_price.Split('-')[1];
                                }
                            }
                            string total_kucun = dtrow["total_kucun"].ToString();
                            if (total_kucun == "0")
                            {
                                total_kucun = "200";
                            }
                            string attributes = dtrow["goods_property"].ToString();
                            float weightnum = float.Parse("0.2");
                            if (!string.IsNullOrEmpty(Helper.GetValue("zhongliang")))
                            {
                                weightnum = Convert.ToSingle(Helper.GetValue("zhongliang"));
                            }
                            string chang = Helper.GetValue("chang");
                            string kuan = Helper.GetValue("kuan");
                            string gao = Helper.GetValue("gao");
                            string xgshuliang = Helper.GetValue("xgshuliang");
                            string packageDimensions = "";
                            if(weightnum>weightlimit)
                            {
                                weightnum = weightlimit;
                            }
                            if (!string.IsNullOrEmpty(chang))
                            {
                                packageDimensions = packageDimensions + "\"package_length\":" +chang+",";
                            }
                            else
                            {
                                packageDimensions = packageDimensions + "\"package_length\":1,";
                            }
                            
                            if(!string.IsNullOrEmpty(kuan))
                            {
                                packageDimensions = packageDimensions + "\"package_width\":" + kuan + ",";
                            }
                            else
                            {
                                packageDimensions = packageDimensions + "\"package_width\":1,";
                            }
                            
                            if (!string.IsNullOrEmpty(gao))
                            {
                                packageDimensions = packageDimensions + "\"package_height\":" + gao + ",";
                            }
                            else
                            {
                                packageDimensions = packageDimensions + "\"package_height\":1,";
                            }

                            string shuxin = Getattribute(id_String, attributes);
                            string variations_Url = "[" + value_str + "]";
                            string specialty_image_map_url = "[" + specialty_image_map + "]";
                            string logistics = "[" + logistic + "]";
                            string attribute = "[" + shuxin + "]";
                            string param = "";
                            if (string.IsNullOrEmpty(packageDimensions))
                            {
                                if (!string.IsNullOrEmpty(goods_h_no))
                                {
                                    param = "{\"category_id\":" + id_String + ",\"name\":\"" + product_titile + "\",\"description\":\"" + product_detail + "\",\"price\":" + linshi_price + ",\"stock\":" + total_kucun
                                        + ",\"item_sku\":\"" + goods_h_no + "\",\"variations\":" + variations_Url + ",\"images\":" + specialty_image_map_url + ",\"attributes\":" + attribute + ",\"logistics\":" + logistics
                                        + ",\"weight\":" + weightnum + ",\"partner_id\":" + Helper.GetValue("PartnerID") + ",\"shopid\":" + shop_id + ",\"timestamp\":" + Helper.GetTimeStamp() + "}";
                                }
                                else
                                {
                                    param = "{\"category_id\":" + id_String + ",\"name\":\"" + product_titile + "\",\"description\":\"" + product_detail + "\",\"price\":" + linshi_price + ",\"stock\":" + total_kucun
                                        + ",\"variations\":" + variations_Url + ",\"images\":" + specialty_image_map_url + ",\"attributes\":" + attribute + ",\"logistics\":" + logistics
                                        + ",\"weight\":" + weightnum + ",\"partner_id\":" + Helper.GetValue("PartnerID") + ",\"shopid\":" + shop_id + ",\"timestamp\":" + Helper.GetTimeStamp() + "}";
                                }

                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(goods_h_no))
                                {
                                    param = "{\"category_id\":" + id_String + ",\"name\":\"" + product_titile + "\",\"description\":\"" + product_detail + "\",\"price\":" + linshi_price + ",\"stock\":" + total_kucun
                                        + ",\"item_sku\":\"" + goods_h_no + "\",\"variations\":" + variations_Url + ",\"images\":" + specialty_image_map_url + ",\"attributes\":" + attribute + ",\"logistics\":" + logistics
                                        + ",\"weight\":" + weightnum +","+packageDimensions+ "\"partner_id\":" + Helper.GetValue("PartnerID") + ",\"shopid\":" + shop_id + ",\"timestamp\":" + Helper.GetTimeStamp() + "}";
                                }
                                else
                                {
                                    param = "{\"category_id\":" + id_String + ",\"name\":\"" + product_titile + "\",\"description\":\"" + product_detail + "\",\"price\":" + linshi_price + ",\"stock\":" + total_kucun
                                        + ",\"variations\":" + variations_Url + ",\"images\":" + specialty_image_map_url + ",\"attributes\":" + attribute + ",\"logistics\":" + logistics
                                        + ",\"weight\":" + weightnum +","+packageDimensions+ "\"partner_id\":" + Helper.GetValue("PartnerID") + ",\"shopid\":" + shop_id + ",\"timestamp\":" + Helper.GetTimeStamp() + "}";
                                }
                            }

                            var host = "https://partner.shopeemobile.com/api/v1/item/add";
                            string jsonreplace = host + "|" + param;
                            var key = Helper.GetValue("Key");
                            var sign = sha256_HMAC(jsonreplace, key);
                            var post = HttpHelper.post_shopee(host, sign, param);
                            // This branch checks for a duplicate reply before parsing and stops
                            // there with the row marked as repeated.
                            if (post.Contains("duplicate"))
                            {
                                lv_fabuGoods.Items[i].SubItems[2].Text = "发布失败,失败原因：商品重复发布";
                                txt_ShowInfo.AppendText("发布失败");
                                return;
                            }
                            var obj = JsonConvert.DeserializeObject<LannoVik.Model.Shopee.shopeefabugoodsinfo.Rootobject>(post);
                            string zhengjiang = obj.item_id.ToString();
                            if (post.Contains("success"))
                            {
                                UpdateState(dtrow["id"].ToString(), "1", HandelBaseName(db_Name), weizhi, zhengjiang);
                                //修改成后台显示上下架
                                var SLShangjia = Helper.GetValue("ShangjiaStatus");
                                string unlistStr = "";
                                if (SLShangjia == "1")
                                {
                                    unlistStr = "false";
                                }
                                else
                                {
                                    unlistStr = "true";
                                }

                             // One list/unlist call with no retry, as in the other branch.
                             string jieguo =   unlistgoods(shop_id, obj.item_id.ToString(), unlistStr);

                              

                                // Discount handling matches the other branch: forced listing,
                                // capped purchase limit, and one promotion price for all
                                // variations.
                                if (cb_zhekou.Checked)
                                {
                                    if(!cb_Shangjia.Checked)
                                    {
                                        //发布限时折扣无论怎么设置都要上架
                                        cb_Shangjia.Checked = true;
                                        Helper.SaveValue("ShangjiaStatus", "1");
                                        unlistgoods(shop_id, obj.item_id.ToString(), "false");

                                    }
                                    string discount_id = "";
                                    int buyxzsl = 0;
                                    if (!string.IsNullOrEmpty(xgshuliang))
                                    {
                                        buyxzsl = Convert.ToInt32(xgshuliang);
                                        if (buyxzsl > Convert.ToInt32(total_kucun))
                                        {
                                            buyxzsl = Convert.ToInt32(total_kucun);
                                        }
                                    }
                                    if (!string.IsNullOrEmpty(dtrow["zhekou_xinxi"].ToString()))
                                    {
                                        string[] ss = dtrow["zhekou_xinxi"].ToString().Split('|');
                                        discount_id = ss[ss.Length - 2];
                                        double zhekoujiage = 0.0;
                                        double price_d = Convert.ToSingle(obj.item.price);
                                        double darankouzhi1 = double.Parse(textBox1.Text);
                                        zhekoujiage = price_d * (darankouzhi1 / 10);
                                        string url = "";


                                        string var = "";
                                        var = "[";
                                        for (int t = 0; t < obj.item.variations.Length; t++)
                                        {
                                            var = var + "{\"variation_id\":" + obj.item.variations[t].variation_id + ",\"variation_promotion_price\":" + zhekoujiage + "},";
                                        }

                                        var = var.TrimEnd(',');
                                        var = var + "]";
                                        url = "{\"discount_id\":" + discount_id + ",\"items\":[{\"item_id\":" + zhengjiang + ",\"variations\":" + var + ",\"purchase_limit\":" + buyxzsl + "}],\"partner_id\":" + Helper.GetValue("PartnerID") + ",\"shopid\":" + shop_id + ",\"timestamp\":" + Helper.GetTimeStamp() + "}";
                                        string host1 = "https://partner.shopeemobile.com/api/v1/discount/items/add";
                                        string jsonreplace1 = host1 + "|" + url;
                                        sign = sha256_HMAC(jsonreplace1, key);
                                        post = HttpHelper.post_shopee(host1, sign, url);

                                    }
                                    else
                                    {
                                        string[] aa = Form1.Xianshizhekou_text.Split('|');
                                        discount_id = aa[aa.Length - 2];
                                        double zhekoujiage = 0.0;
                                        double price_d = Convert.ToSingle(obj.item.price);
                                        double darankouzhi1 = double.Parse(textBox1.Text);
                                        zhekoujiage = price_d * (darankouzhi1 / 10);
                                        string url = "";


                                        string var = "";
                                        var = "[";
                                        for (int t = 0; t < obj.item.variations.Length; t++)
                                        {
                                            var = var + "{\"variation_id\":" + obj.item.variations[t].variation_id + ",\"variation_promotion_price\":" + zhekoujiage + "},";
                                        }

                                        var = var.TrimEnd(',');
                                        var = var + "]";
                                        url = "{\"discount_id\":" + discount_id + ",\"items\":[{\"item_id\":" + zhengjiang + ",\"variations\":" + var + ",\"purchase_limit\":" + buyxzsl + "}],\"partner_id\":" + Helper.GetValue("PartnerID") + ",\"shopid\":" + shop_id + ",\"timestamp\":" + Helper.GetTimeStamp() + "}";
                                        string host1 = "https://partner.shopeemobile.com/api/v1/discount/items/add";
                                        string jsonreplace1 = host1 + "|" + url;
                                        sign = sha256_HMAC(jsonreplace1, key);
                                        post = HttpHelper.post_shopee(host1, sign, url);
                                    }


                                    if (string.IsNullOrEmpty(data_null))
                                    {
                                        lv_fabuGoods.Items[i].SubItems[2].Text = "发布成功，已上架，预览ID：" + zhengjiang;
                                        txt_ShowInfo.AppendText("发布成功，已上架，预览ID：" + zhengjiang + "\r\n");
                                    }
                                    else
                                    {
                                        lv_fabuGoods.Items[XuHao_Index].SubItems[2].Text = "发布失败,失败原因" + data_null;
                                    }

                                    txt_ShowInfo.AppendText("已发布结束，发布结果请看列表中的发布状态！\r\n");
                                }
                                else
                                {
                                    if (string.IsNullOrEmpty(data_null))
                                    {
                                        if (!cb_Shangjia.Checked)
                                        {
                                            lv_fabuGoods.Items[i].SubItems[2].Text = "发布成功，已保存在仓库中，预览ID：" + zhengjiang;
                                            txt_ShowInfo.AppendText("发布成功，已保存在仓库中，预览ID：" + zhengjiang + "\r\n");
                                        }
                                        else
                                        {
                                            lv_fabuGoods.Items[i].SubItems[2].Text = "发布成功，已上架，预览ID：" + zhengjiang;

                                            txt_ShowInfo.AppendText("发布成功，已上架，预览ID：" + zhengjiang + "\r\n");

                                        }
                                        txt_ShowInfo.AppendText("已发布结束，发布结果请看列表中的发布状态！\r\n");

                                    }
                                    else
                                    {
                                        UpdateState(dtrow["id"].ToString(), "2", HandelBaseName(db_Name), weizhi, zhengjiang);

                                        if (Helper.GetValue("cb_Suiji") == "1")
                                        {
                                            lv_fabuGoods.Items[XuHao_Index].SubItems[2].Text = "发布失败,失败原因" + data_null;
                                        }
                                        else
                                        {
                                            lv_fabuGoods.Items[i].SubItems[2].Text = "发布失败,失败原因" + data_null;

                                        }
                                        txt_ShowInfo.AppendText("发布失败");
                                    }
                                }


                                // Same log call as in the other branch.
                                string log_url = GlobalParams.banben_Array[2] + GlobalParams.banben_Array[3] + "addgoodslog.php";
                                string para1 = "";
                                string mac = GlobalParams.mac;
                                var appid = GlobalParams.banben_Array[1];
                                string yuanshi_pingtai = Mogujie.common.PlatFormType.GetOld_url(dtrow["old_goods_url"].ToString());
                                string yuanshi_url = System.Web.HttpUtility.UrlEncode(dtrow["old_goods_url"].ToString());
                                string goods_id = zhengjiang;
                                string commit_goods_id = zhengjiang;
                                string dp_id = Helper.GetValue("Dp_id");
                                string dp_name = Helper.GetValue("Dp_Name");
                                string checkTons = "";
                                if (cb_Shangjia.Checked)
                                {
                                    checkTons = "1";
                                }
                                else
                                {
                                    checkTons = "0";
                                }
                                para1 = "usertoken=" + GlobalParams.usertoken + "&appid=" + appid + "&computer=" + mac + "&origin=" + yuanshi_pingtai + "&origin_goods_url=" + yuanshi_url + "&goods_id=" + goods_id + "&goods_commit_id=" + commit_goods_id + "&shopid=" + dp_id + "&shopname=" + dp_name + "&issue_type=" + checkTons + "&submit=1";
                                string Result = HttpHelper.HttpPost(log_url, para1, "utf-8");
                                rr_model rr = JsonConvert.DeserializeObject<rr_model>(Result);
                                if (rr.state != "1")
                                {
                                    MessageBox.Show(rr.msg);
                                }

                            }
                            else
                            {
                                // Same failure texts as in the other branch.
                                if (data_null.Contains("图片"))
                                {
                                    lv_fabuGoods.Items[i].SubItems[2].Text = "发布失败，失败原因：" + data_null;
                                }
                                else
                                {
                                    lv_fabuGoods.Items[i].SubItems[2].Text = "发布失败，失败原因：参数错误";
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {

                MessageBox.Show(e.Message);
            }

        }

        /// <summary>
        /// The Tag's two parts give the goods id and its database path for the preview; errors are
        /// shown in a box.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                if (lv_fabuGoods.SelectedItems.Count > 0)
                {
                    string baojiaid = lv_fabuGoods.SelectedItems[0].Tag.ToString().Split('|')[0];
                    string dbName = lv_fabuGoods.SelectedItems[0].Tag.ToString().Split('|')[1];
                    Helper.Goods_yulan(baojiaid, dbName);
                }

            }
            catch (Exception E)
            {
                MessageBox.Show(E.Message);
            }
        }

        /// <summary>
        /// Copies the selected row's title column to the clipboard.
        /// </summary>
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (lv_fabuGoods.SelectedItems.Count > 0)
            {

                string title = lv_fabuGoods.SelectedItems[0].SubItems[1].Text;

                Clipboard.SetDataObject(title);
            }
        }

        /// <summary>
        /// Opens the selected goods for editing through Helper.HouTai_edit with its id and database
        /// path; a Tag without '|' makes the second index throw.
        /// </summary>
        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            if (lv_fabuGoods.SelectedItems.Count > 0)
            {
                string baojiaid = lv_fabuGoods.SelectedItems[0].Tag.ToString().Split('|')[0];
                string dbName = lv_fabuGoods.SelectedItems[0].Tag.ToString().Split('|')[1];
                Helper.HouTai_edit(baojiaid, dbName);
            }
        }

        /// <summary>
        /// The "malai" setting picks which seller-centre product list opens: "0" the first address,
        /// anything else the second.
        /// </summary>
        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            if(Helper.GetValue("malai") == "0")
            Helper.Open_Moren_url("https://seller.xiapi.shopee.cn/portal/product/list/all");
            else
                Helper.Open_Moren_url("https://seller.shopee.com.my/portal/product/list/all");
        }

        /// <summary>
        /// Runs once: clears the on-top state set in Load and stops the timer.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            TopMost = false;
            timer1.Stop();
        }

        /// <summary>
        /// Saves "ShangjiaStatus", which Load, Guangsu_Fabu1, LieBianFaBu and common_fabu read;
        /// this is the handler wired to cb_Shangjia.
        /// </summary>
        private void cb_Shangjia_CheckedChanged_1(object sender, EventArgs e)
        {
            if (cb_Shangjia.Checked)
            {
                Helper.SaveValue("ShangjiaStatus", "1");
            }
            else
            {
                Helper.SaveValue("ShangjiaStatus", "0");
            }
        }


        /// <summary>
        /// Saves the discount switch for the next load.
        /// </summary>
        private void cb_zhekou_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_zhekou.Checked)
            {
                Helper.SaveValue("cb_zhekou", "1");
            }
            else
            {
                Helper.SaveValue("cb_zhekou", "0");
            }
        }

        /// <summary>
        /// The ratio is saved when focus leaves the box, not on each keystroke.
        /// </summary>
        private void textBox1_Leave(object sender, EventArgs e)
        {
            Helper.SaveValue("zhekoutxt", textBox1.Text);
        }

        //签名加密
        public static string sha256_HMAC(string message, string key)
        {
            // Computes HMAC-SHA256 of the UTF-8 message under the UTF-8 key and returns it as 64
            // lowercase hex characters, two per byte; every call in this form signs "url|body". On
            // an exception the error text is returned in place of a signature.
            try
            {
                UTF8Encoding encoding = new UTF8Encoding();
                byte[] keyByte = encoding.GetBytes(key);
                byte[] messageBytes = encoding.GetBytes(message);
                using (var hmacsha256 = new HMACSHA256(keyByte))
                {
                    byte[] hashmessage = hmacsha256.ComputeHash(messageBytes);
                    StringBuilder Result = new StringBuilder();
                    for (int i = 0; i < hashmessage.Length; i++)
                    {
                        Result.Append(hashmessage[i].ToString("x2"));
                    }
                    return Result.ToString();
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }




        /// <summary>
        /// Fetches the category's attributes with a signed call that uses the "shop_id" setting.
        /// For each "name:value" entry in shuxing, split on Helper.split_str1 with full-width
        /// colons accepted, it adds {"attributes_id":id,"value":"value"} for every attribute whose
        /// name matches exactly, so "颜色：红" matching attribute 5 gives
        /// {"attributes_id":5,"value":"红"}. It returns "" when the reply has no attributes.
        /// </summary>
        public static string Getattribute(string fenleiid, string shuxing)
        {
            string resultStr = "";
            var host = "https://partner.shopeemobile.com/api/v1/item/attributes/get";
            string param = "{\"category_id\":" + fenleiid + ",\"partner_id\":" + Helper.GetValue("PartnerID") + ",\"timestamp\":" + Helper.GetTimeStamp() + ",\"shopid\":" + Helper.GetValue("shop_id") + "}";
            string jsonreplace = host + "|" + param;
            string key = Helper.GetValue("Key");
            string sign = sha256_HMAC(jsonreplace, key);
            string jieguo = HttpHelper.post_shopee(host, sign, param);
            var obj = JsonConvert.DeserializeObject<LannoVik.Model.Shopee.attrtbutes.Rootobject>(jieguo);
            if (obj.attributes != null)
            {
                string shuxingno = "";
                Dictionary<string, string> shuxing2 = new Dictionary<string, string>();

                string[] ss = Helper.splitSpecial(shuxing, Helper.split_str1, true);
                if (ss != null)
                {
                    for (int i = 0; i < ss.Length; i++)
                    {
                        // An entry without a colon makes Split(':')[1] throw; values are inserted
                        // without escaping.
                        string name = ss[i].Replace("：", ":").Split(':')[0];
                        string no = ss[i].Replace("：", ":").Split(':')[1];
                        for (int j = 0; j < (obj.attributes.Count()); j++)
                        {
                            shuxingno = obj.attributes[j].attribute_name;
                            if (name == shuxingno)
                            {
                                resultStr = resultStr + "{\"attributes_id\":" + obj.attributes[j].attribute_id + ",\"value\":" + "\"" + no + "\"" + "}" + ",";
                            }
                        }
                    }
                    // The trailing comma is removed so the caller can wrap the result in [ ].
                    resultStr = resultStr.TrimEnd(',');
                }


                }

            return resultStr;
        }


        /// <summary>
        /// Requests the first page, up to 100 entries, of the discount's details for the "shop_id"
        /// shop and returns the raw reply.
        /// </summary>
        public string getdiscountdetail(string discountid)
        {
            var host = "https://partner.shopeemobile.com/api/v1/discount/detail";
            string param = "{\"discount_id\":" + discountid + ",\"pagination_offset\":0,\"pagination_entries_per_page\":100,\"partner_id\":" + Helper.GetValue("PartnerID") + ",\"shopid\":" + Helper.GetValue("shop_id") + ",\"timestamp\":" + Helper.GetTimeStamp() + "}";
            string jsonreplace = host + "|" + param;
            string key = Helper.GetValue("Key");
            string sign = sha256_HMAC(jsonreplace, key);
            var post = HttpHelper.post_shopee(host, sign, param);
            return post;
        }


        /// <summary>
        /// 下架上架商品
        /// </summary>
        /// <returns></returns>
        public static string unlistgoods(string shop_id, string item_id, string shangxiajia)
        {
            // Lists or unlists one item: shangxiajia goes into the JSON unquoted, so it has to be
            // "true" (unlist) or "false" (list). Returns "success" when the reply contains that
            // word, "" otherwise, and the exception message on an error.
            string rt = "";
            try
            {
                string jieguo = "";
                var host = "https://partner.shopeemobile.com/api/v1/items/unlist";
                var parinter_id = Helper.GetValue("PartnerID");
                var timestamp = Helper.GetTimeStamp();

                string ids = "";
                 ids = "[{\"item_id\":" + item_id + ",\"unlist\":" + shangxiajia + "}]";

                string param = ("{\"partner_id\":" + parinter_id + ",\"shopid\":" + shop_id + ",\"timestamp\":" + timestamp + ",\"items\":" + ids + "}");
                string jsonreplace = host + "|" + param;
                var key = Helper.GetValue("Key");
                jieguo = sha256_HMAC(jsonreplace, key);
                var post = HttpHelper.post_shopee(host, jieguo, param);
                if (post.Contains("success"))
                {
                    rt = "success";
                }
            }
            catch (Exception e)
            {
                return e.Message;
            }
            return rt;
        }

        /// <summary>
        /// 获取物流
        /// </summary>
        /// <param name="shop_id"></param>
        /// <returns></returns>
        public static string getlogistics(string shop_id)
        {
            // Returns the raw reply of the shop's logistics channel list; common_fabu reads each
            // channel's id and weight limit from it.
            var host = "https://partner.shopeemobile.com/api/v1/logistics/channel/get";
            var parinter_id = Helper.GetValue("PartnerID");
            var timestamp = Helper.GetTimeStamp();


            string param = ("{\"partner_id\":" + parinter_id + ",\"shopid\":" + shop_id + ",\"timestamp\":" + timestamp + "}");
            string jsonreplace = host + "|" + param;
            var key = Helper.GetValue("Key");
            string jieguo = "";
            jieguo = sha256_HMAC(jsonreplace, key);
            var post = HttpHelper.post_shopee(host, jieguo, param);
            return post;
        }






        #region 简繁体转换
        public static string ToSimplified(string source)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT) return Helper.FanToJian(source);//非Windows系统没有kernel32，查表转换
            // On Windows, LCMapString is given a blank string of the source's length as its output
            // buffer and that string is returned, so the mapping is one character for one; the
            // count it returns is not checked, and a null source throws.
            string target = new string(' ', source.Length);
            int result = LCMapString(LOCALE_SYSTEM_DEFAULT, LCMAP_SIMPLIFIED_CHINESE, source, source.Length, target, source.Length);
            return target;
        }
        #endregion

        /// <summary>
        /// Appends "|n" with each entry's 1-based position: ["a.jpg","b.jpg"] becomes
        /// ["a.jpg|1","b.jpg|2"].
        /// </summary>
        private List<string> AddXuHaoInlist(List<string> list_old)
        {
            List<string> list_new = new List<string>();
            int t = 0;
            try
            {
                if (list_old.Count > 0)
                {
                    foreach (string c in list_old)
                    {

                        list_new.Add(c + "|" + (t + 1).ToString());
                       t++;
                    }
                }
            }
            catch (Exception)
            {
            }
            return list_new;
        }


        /// <summary>
        /// Reverses AddXuHaoInlist: sorts by the number after '|' and returns the part before it,
        /// so ["b|2","a|1"] gives ["a","b"]. The sort runs outside the try, so an entry without a
        /// numeric second part throws to the caller.
        /// </summary>
        private List<string> ChongPaiXu(List<string> list_img)
        {
            List<string> list_url = new List<string>();
            list_img = list_img.OrderBy(t => Convert.ToInt32(t.Split('|')[1])).ToList();
            try
            {
                if (list_img.Count > 0)
                {
                    for (int i = 0; i < list_img.Count; i++)
                    {
                        if (list_img[i].Contains('|'))
                        {
                            string a1 = list_img[i].Split('|')[0];
                            list_url.Add(a1);
                        }
                    }
                }

            }
            catch (Exception)
            {


            }

            return list_url;

        }
        /// <summary>
        /// Maps the part after '|' to the part before it, keeping the first url for a repeated key;
        /// entries without '|' are skipped.
        /// </summary>
        private Dictionary<string, string> ChongPaiXu1(List<string> list_img)
        {
            Dictionary<string, string> imgDbList = new Dictionary<string, string>();
            try
            {
                if (list_img.Count > 0)
                {
                    for (int i = 0; i < list_img.Count; i++)
                    {
                        if (list_img[i].Contains('|'))
                        {
                            string a1 = list_img[i].Split('|')[1];
                            string a2 = list_img[i].Split('|')[0];
                            if (!imgDbList.ContainsKey(a1))
                            {
                                imgDbList.Add(a1, a2);
                            }
                        }
                    }
                }

            }
            catch (Exception)
            {
            }

            return imgDbList;

        }

        /// <summary>
        /// True when any entry's part after '|' equals yanse; an entry without '|' throws.
        /// </summary>
        private bool JudgeSku_colorCf(string yanse, List<string> list)
        {
            bool xinxin = false;
            if (list.Count > 0)
            {
                foreach (string c in list)
                {
                    string b = c.Split('|')[1];
                    if (b == yanse)
                    {
                        xinxin = true;
                        break;
                    }
                }

            }
            return xinxin;
        }

        /// <summary>
        /// Raises a control's event by calling its non-public instance method, here "OnClick",
        /// through reflection. The argument is the "Empty" property looked up on the parameter
        /// type's base type, which for EventArgs is Object and has none, so the handler receives
        /// null; btn_fabu_Click does not read its arguments.
        /// </summary>
        private void callObjectEvent(object obj, String EventName)
        {
            Type type = Type.GetType(obj.GetType().AssemblyQualifiedName);
            object[] parramer = new object[1];
            System.Reflection.MethodInfo method = type.GetMethod(EventName, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            System.Reflection.ParameterInfo[] param = method.GetParameters();
            parramer[0] = Type.GetType(param[0].ParameterType.BaseType.FullName).GetProperty("Empty");
            method.Invoke(obj, parramer);
        }

        #region 多线程联网检验链接断开或结束

        /// <summary>
        /// Sets the stop flag when Helper.GetFuwuqiNum(0) reaches GlobalParams.allownum;
        /// "unlimited" skips the test, and a non-numeric allownum throws into the catch.
        /// </summary>
        private void th_check()
        {
            try
            {
                int shopcount = Helper.GetFuwuqiNum(0);
                if (GlobalParams.allownum != "unlimited")
                {
                    if (shopcount >= Convert.ToInt32(GlobalParams.allownum))
                    {
                        Th_state = "1";
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Each tick runs the check on a new background thread, so the server call does not block
        /// the UI thread.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            try
            {
                Thread t = new Thread(() => th_check());
                t.IsBackground = true;
                t.Start();
            }
            catch (Exception)
            {
            }
        }
        #endregion

        /// <summary>
        /// Opens a help page whose address is built from GlobalParams.banben_Array[2].
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Helper.Open_Moren_url(GlobalParams.banben_Array[2] + "/singlePage.html?positionkey=156");
        }

        private void cb_KuaiSuUp_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
            }

            catch (Exception)
            { }
        }

        /// <summary>
        /// Opens a second help page built the same way.
        /// </summary>
        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Helper.Open_Moren_url(GlobalParams.banben_Array[2] + "/singlePage.html?positionkey=173");
        }

        /// <summary>
        /// Saves "guolv"; when the box is checked and "custom" is "0", an explanation box is shown
        /// first.
        /// </summary>
        private void cb_guolv_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_guolv.Checked)
            {
                if (Helper.GetValue("custom") == "0")
                {
                    MessageBox.Show("用法：勾选此项后会自动过滤掉以前发布过的商品。从2019.7.8日开始一直使用我们面兜兜上货的可以自动过滤掉之前发布过的商品，防止重复铺货。");
                }
                Helper.SaveValue("guolv", "1");
            }
            else
            {
                Helper.SaveValue("guolv", "0");
            }
        }

        private void toolTip1_Popup(object sender, PopupEventArgs e)
        {

        }

        /// <summary>
        /// A named group (not "全部分组" or "请选择") reads its id from Dp_Group, with quotes in the name
        /// doubled, then its shops from Dp_info into dt_dpinfo2, and lists "全部店铺" plus every Dp_no.
        /// A group without shops shows a box and leaves cb_dpInfo empty, which btn_fabu_Click
        /// refuses.
        /// </summary>
        private void cb_dpinfozu_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cb_dpinfozu.Text != "全部分组" && cb_dpinfozu.Text != "请选择")
                {
                    cb_dpInfo.Items.Clear();


                    string sql = "select id from Dp_Group where FenZu_Name = '" + cb_dpinfozu.Text.ToString().Replace("'", "''") + "'";
                    DataTable dt_info = SQLiteHelper.QueryData(sql, Helper.GetValue("FenZuDb"));
                    // A group name with no row makes Rows[0] throw, and the catch leaves cb_dpInfo
                    // cleared.
                    string id = dt_info.Rows[0][0].ToString();

                    sql = "select * from Dp_info where GroupId = " + dt_info.Rows[0][0].ToString();

                    dt_dpinfo2 = SQLiteHelper.QueryData(sql, Helper.GetValue("Dp_DbName"));
                    if (dt_dpinfo2.Rows.Count == 0)
                    {
                        MessageBox.Show("该店铺组下没有店铺");
                        return;
                    }
                    cb_dpInfo.Items.Add("全部店铺");
                    if (dt_dpinfo2 != null && dt_dpinfo2.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt_dpinfo2.Rows.Count; i++)
                        {
                            cb_dpInfo.Items.Add(dt_dpinfo2.Rows[i]["Dp_no"].ToString());
                        }
                    }
                    // Selecting index 0 picks "全部店铺", so a group choice defaults to every shop in
                    // it.
                    cb_dpInfo.SelectedIndex = 0;
                }
                else if (cb_dpinfozu.Text == "全部分组")
                {
                    // All groups: every Dp_Info row is loaded; the saved "Dp_Name" goes into the
                    // box when it is set, otherwise "全部店铺" is selected.
                    cb_dpInfo.Items.Clear();

                    cb_dpInfo.Items.Add("全部店铺");

                    string sql = "select * from Dp_Info";
                    // "全部分组" reloads dt_dpinfo with every shop, the table publishing reads under
                    // this group choice.
                    dt_dpinfo = SQLiteHelper.QueryData(sql, Helper.GetValue("Dp_DbName"));
                    if (dt_dpinfo != null && dt_dpinfo.Rows.Count > 0)
                    {


                        for (int i = 0; i < dt_dpinfo.Rows.Count; i++)
                        {
                            cb_dpInfo.Items.Add(dt_dpinfo.Rows[i]["Dp_no"].ToString());
                        }
                    }
                    if (!string.IsNullOrEmpty(Helper.GetValue("Dp_Name")))
                    {
                        cb_dpInfo.Text = Helper.GetValue("Dp_Name");
                    }
                    else
                    {
                        cb_dpInfo.SelectedIndex = 0;


                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Disposes the designer's component container, which owns the timer, tooltip and context
        /// menu, along with the form.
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
        /// Designer layout. Several controls start hidden (cb_KuaiSuUp, cb_zhekou, the discount
        /// ratio box with its labels, and linkLabel2), cb_guolv starts checked, timer1.Tick is
        /// wired here as well as in Load, and cb_Shangjia's change goes to
        /// cb_Shangjia_CheckedChanged_1.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(issue_Goods));
            this.lv_fabuGoods = new System.Windows.Forms.ListView();
            this.ch_Xuhao = new System.Windows.Forms.ColumnHeader();
            this.ch_BiaoTi = new System.Windows.Forms.ColumnHeader();
            this.ch_FabuState = new System.Windows.Forms.ColumnHeader();
            this.cb_KuaiSuUp = new System.Windows.Forms.CheckBox();
            this.cb_Suiji = new System.Windows.Forms.CheckBox();
            this.cb_HHBiaoti = new System.Windows.Forms.CheckBox();
            this.cb_HHMiaoShu = new System.Windows.Forms.CheckBox();
            this.cb_HaveTishi = new System.Windows.Forms.CheckBox();
            this.btn_fabu = new System.Windows.Forms.Button();
            this.btn_StopFabu = new System.Windows.Forms.Button();
            this.txt_ShowInfo = new System.Windows.Forms.TextBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.cb_Shangjia = new System.Windows.Forms.CheckBox();
            this.cb_zhekou = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cb_dpInfo = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.cb_guolv = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.cb_dpinfozu = new System.Windows.Forms.ComboBox();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lv_fabuGoods
            // 
            this.lv_fabuGoods.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ch_Xuhao,
            this.ch_BiaoTi,
            this.ch_FabuState});
            this.lv_fabuGoods.FullRowSelect = true;
            this.lv_fabuGoods.GridLines = true;
            this.lv_fabuGoods.Location = new System.Drawing.Point(1, 2);
            this.lv_fabuGoods.Margin = new System.Windows.Forms.Padding(2);
            this.lv_fabuGoods.Name = "lv_fabuGoods";
            this.lv_fabuGoods.Size = new System.Drawing.Size(588, 318);
            this.lv_fabuGoods.TabIndex = 0;
            this.lv_fabuGoods.UseCompatibleStateImageBehavior = false;
            this.lv_fabuGoods.View = System.Windows.Forms.View.Details;
            // 
            // ch_Xuhao
            // 
            this.ch_Xuhao.Text = "序号";
            this.ch_Xuhao.Width = 43;
            // 
            // ch_BiaoTi
            // 
            this.ch_BiaoTi.Text = "标题";
            this.ch_BiaoTi.Width = 200;
            // 
            // ch_FabuState
            // 
            this.ch_FabuState.Text = "发布状态";
            this.ch_FabuState.Width = 530;
            // 
            // cb_KuaiSuUp
            // 
            this.cb_KuaiSuUp.AutoSize = true;
            this.cb_KuaiSuUp.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cb_KuaiSuUp.Location = new System.Drawing.Point(600, 76);
            this.cb_KuaiSuUp.Margin = new System.Windows.Forms.Padding(2);
            this.cb_KuaiSuUp.Name = "cb_KuaiSuUp";
            this.cb_KuaiSuUp.Size = new System.Drawing.Size(72, 16);
            this.cb_KuaiSuUp.TabIndex = 2;
            this.cb_KuaiSuUp.Text = "光速秒传";
            this.cb_KuaiSuUp.UseVisualStyleBackColor = true;
            this.cb_KuaiSuUp.Visible = false;
            this.cb_KuaiSuUp.CheckedChanged += new System.EventHandler(this.cb_KuaiSuUp_CheckedChanged);
            this.cb_KuaiSuUp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.cb_KuaiSuUp_MouseMove);
            // 
            // cb_Suiji
            // 
            this.cb_Suiji.AutoSize = true;
            this.cb_Suiji.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cb_Suiji.Location = new System.Drawing.Point(600, 139);
            this.cb_Suiji.Margin = new System.Windows.Forms.Padding(2);
            this.cb_Suiji.Name = "cb_Suiji";
            this.cb_Suiji.Size = new System.Drawing.Size(120, 16);
            this.cb_Suiji.TabIndex = 3;
            this.cb_Suiji.Text = "发布顺序随机模式";
            this.cb_Suiji.UseVisualStyleBackColor = true;
            this.cb_Suiji.CheckedChanged += new System.EventHandler(this.cb_Suiji_CheckedChanged);
            // 
            // cb_HHBiaoti
            // 
            this.cb_HHBiaoti.AutoSize = true;
            this.cb_HHBiaoti.Location = new System.Drawing.Point(600, 171);
            this.cb_HHBiaoti.Margin = new System.Windows.Forms.Padding(2);
            this.cb_HHBiaoti.Name = "cb_HHBiaoti";
            this.cb_HHBiaoti.Size = new System.Drawing.Size(108, 16);
            this.cb_HHBiaoti.TabIndex = 4;
            this.cb_HHBiaoti.Text = "货号加标题后面";
            this.cb_HHBiaoti.UseVisualStyleBackColor = true;
            this.cb_HHBiaoti.CheckedChanged += new System.EventHandler(this.cb_HHBiaoti_CheckedChanged);
            // 
            // cb_HHMiaoShu
            // 
            this.cb_HHMiaoShu.AutoSize = true;
            this.cb_HHMiaoShu.Location = new System.Drawing.Point(600, 204);
            this.cb_HHMiaoShu.Margin = new System.Windows.Forms.Padding(2);
            this.cb_HHMiaoShu.Name = "cb_HHMiaoShu";
            this.cb_HHMiaoShu.Size = new System.Drawing.Size(108, 16);
            this.cb_HHMiaoShu.TabIndex = 5;
            this.cb_HHMiaoShu.Text = "货号加描述后面";
            this.cb_HHMiaoShu.UseVisualStyleBackColor = true;
            this.cb_HHMiaoShu.CheckedChanged += new System.EventHandler(this.cb_HHMiaoShu_CheckedChanged);
            // 
            // cb_HaveTishi
            // 
            this.cb_HaveTishi.AutoSize = true;
            this.cb_HaveTishi.Location = new System.Drawing.Point(600, 266);
            this.cb_HaveTishi.Margin = new System.Windows.Forms.Padding(2);
            this.cb_HaveTishi.Name = "cb_HaveTishi";
            this.cb_HaveTishi.Size = new System.Drawing.Size(132, 16);
            this.cb_HaveTishi.TabIndex = 7;
            this.cb_HaveTishi.Text = "全发完后有信息提示";
            this.cb_HaveTishi.UseVisualStyleBackColor = true;
            this.cb_HaveTishi.CheckedChanged += new System.EventHandler(this.cb_HaveTishi_CheckedChanged);
            // 
            // btn_fabu
            // 
            this.btn_fabu.Location = new System.Drawing.Point(616, 326);
            this.btn_fabu.Margin = new System.Windows.Forms.Padding(2);
            this.btn_fabu.Name = "btn_fabu";
            this.btn_fabu.Size = new System.Drawing.Size(109, 43);
            this.btn_fabu.TabIndex = 15;
            this.btn_fabu.Text = "开始发布";
            this.btn_fabu.UseVisualStyleBackColor = true;
            this.btn_fabu.Click += new System.EventHandler(this.btn_fabu_Click);
            // 
            // btn_StopFabu
            // 
            this.btn_StopFabu.Location = new System.Drawing.Point(618, 393);
            this.btn_StopFabu.Margin = new System.Windows.Forms.Padding(2);
            this.btn_StopFabu.Name = "btn_StopFabu";
            this.btn_StopFabu.Size = new System.Drawing.Size(109, 43);
            this.btn_StopFabu.TabIndex = 16;
            this.btn_StopFabu.Text = "停止发布";
            this.btn_StopFabu.UseVisualStyleBackColor = true;
            this.btn_StopFabu.Click += new System.EventHandler(this.btn_StopFabu_Click);
            // 
            // txt_ShowInfo
            // 
            this.txt_ShowInfo.Location = new System.Drawing.Point(1, 324);
            this.txt_ShowInfo.Margin = new System.Windows.Forms.Padding(2);
            this.txt_ShowInfo.Multiline = true;
            this.txt_ShowInfo.Name = "txt_ShowInfo";
            this.txt_ShowInfo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txt_ShowInfo.Size = new System.Drawing.Size(588, 146);
            this.txt_ShowInfo.TabIndex = 17;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripMenuItem3,
            this.toolStripMenuItem4});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(161, 92);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItem1.Text = "商品预览";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItem2.Text = "复制标题";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItem3.Text = "在网页后台编辑";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItem4.Text = "打开编辑列表页";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // cb_Shangjia
            // 
            this.cb_Shangjia.AutoSize = true;
            this.cb_Shangjia.Location = new System.Drawing.Point(600, 235);
            this.cb_Shangjia.Margin = new System.Windows.Forms.Padding(2);
            this.cb_Shangjia.Name = "cb_Shangjia";
            this.cb_Shangjia.Size = new System.Drawing.Size(132, 16);
            this.cb_Shangjia.TabIndex = 18;
            this.cb_Shangjia.Text = "发布后自动提交上架";
            this.cb_Shangjia.UseVisualStyleBackColor = true;
            this.cb_Shangjia.CheckedChanged += new System.EventHandler(this.cb_Shangjia_CheckedChanged_1);
            // 
            // cb_zhekou
            // 
            this.cb_zhekou.AutoSize = true;
            this.cb_zhekou.Location = new System.Drawing.Point(602, 373);
            this.cb_zhekou.Margin = new System.Windows.Forms.Padding(2);
            this.cb_zhekou.Name = "cb_zhekou";
            this.cb_zhekou.Size = new System.Drawing.Size(132, 16);
            this.cb_zhekou.TabIndex = 19;
            this.cb_zhekou.Text = "发布后加入限时折扣";
            this.cb_zhekou.UseVisualStyleBackColor = true;
            this.cb_zhekou.Visible = false;
            this.cb_zhekou.CheckedChanged += new System.EventHandler(this.cb_zhekou_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(598, 449);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 20;
            this.label1.Text = "限时折扣数";
            this.label1.Visible = false;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(667, 446);
            this.textBox1.Margin = new System.Windows.Forms.Padding(2);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(26, 21);
            this.textBox1.TabIndex = 21;
            this.textBox1.Visible = false;
            this.textBox1.Leave += new System.EventHandler(this.textBox1_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(703, 449);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 22;
            this.label2.Text = "折";
            this.label2.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(600, 302);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 23;
            this.label3.Text = "商品发布间隔";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(681, 299);
            this.textBox2.Margin = new System.Windows.Forms.Padding(2);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(21, 21);
            this.textBox2.TabIndex = 24;
            this.textBox2.Text = "0";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(708, 303);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 12);
            this.label4.TabIndex = 25;
            this.label4.Text = "秒";
            // 
            // cb_dpInfo
            // 
            this.cb_dpInfo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_dpInfo.FormattingEnabled = true;
            this.cb_dpInfo.Location = new System.Drawing.Point(599, 74);
            this.cb_dpInfo.Name = "cb_dpInfo";
            this.cb_dpInfo.Size = new System.Drawing.Size(121, 20);
            this.cb_dpInfo.TabIndex = 27;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.ForeColor = System.Drawing.Color.Red;
            this.label5.Location = new System.Drawing.Point(600, 17);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(83, 12);
            this.label5.TabIndex = 26;
            this.label5.Text = "发布到店铺：";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(689, 17);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(53, 12);
            this.linkLabel1.TabIndex = 28;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "查看教程";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // linkLabel2
            // 
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.Location = new System.Drawing.Point(681, 77);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(53, 12);
            this.linkLabel2.TabIndex = 29;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Text = "查看教程";
            this.linkLabel2.Visible = false;
            this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
            // 
            // cb_guolv
            // 
            this.cb_guolv.AutoSize = true;
            this.cb_guolv.Checked = true;
            this.cb_guolv.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_guolv.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cb_guolv.Location = new System.Drawing.Point(600, 109);
            this.cb_guolv.Margin = new System.Windows.Forms.Padding(2);
            this.cb_guolv.Name = "cb_guolv";
            this.cb_guolv.Size = new System.Drawing.Size(132, 16);
            this.cb_guolv.TabIndex = 30;
            this.cb_guolv.Text = "过滤已发布过的商品";
            this.cb_guolv.UseVisualStyleBackColor = true;
            this.cb_guolv.CheckedChanged += new System.EventHandler(this.cb_guolv_CheckedChanged);
            // 
            // toolTip1
            // 
            this.toolTip1.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip1_Popup);
            // 
            // cb_dpinfozu
            // 
            this.cb_dpinfozu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_dpinfozu.FormattingEnabled = true;
            this.cb_dpinfozu.Location = new System.Drawing.Point(599, 39);
            this.cb_dpinfozu.Name = "cb_dpinfozu";
            this.cb_dpinfozu.Size = new System.Drawing.Size(121, 20);
            this.cb_dpinfozu.TabIndex = 32;
            this.cb_dpinfozu.SelectedIndexChanged += new System.EventHandler(this.cb_dpinfozu_SelectedIndexChanged);
            // 
            // issue_Goods
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(745, 470);
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Controls.Add(this.cb_dpinfozu);
            this.Controls.Add(this.cb_guolv);
            this.Controls.Add(this.linkLabel2);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.cb_dpInfo);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cb_zhekou);
            this.Controls.Add(this.cb_Shangjia);
            this.Controls.Add(this.txt_ShowInfo);
            this.Controls.Add(this.btn_StopFabu);
            this.Controls.Add(this.btn_fabu);
            this.Controls.Add(this.cb_HaveTishi);
            this.Controls.Add(this.cb_HHMiaoShu);
            this.Controls.Add(this.cb_HHBiaoti);
            this.Controls.Add(this.cb_Suiji);
            this.Controls.Add(this.cb_KuaiSuUp);
            this.Controls.Add(this.lv_fabuGoods);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.Name = "issue_Goods";
            this.Text = "发布商品";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.issue_Goods_FormClosed);
            this.Load += new System.EventHandler(this.issue_Goods_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
