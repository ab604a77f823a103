using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LannoVik;
using LannoVik.common;
using LannoVik.method;
using Newtonsoft.Json.Linq;
using WeiDian;
using Xunit;

namespace LannoVik.Tests
{
    /// <summary>
    /// 批量编辑商品（标题、价格、库存、其他）、SKU编辑、图片分组、自动修图：
    /// 每个窗口都按 Form1 打开它的方式打开（静态列表、回调），再点它的按钮。
    /// </summary>
    public class EditTests : IDisposable
    {
        static string Db => Helper.GetValue("dataBaseName");
        const string S1 = "*M*-*FG2*";
        const string S2 = "*M*-*FG3*";
        static HttpListener pics;
        static readonly Dictionary<string, byte[]> served = new Dictionary<string, byte[]>();
        static readonly string PicBase = "http://127.0.0.1:" + (TestEnv.PortBase + 40) + "/edit/";

        public EditTests()
        {
            TestEnv.Init();
            Helper.SaveValue("shop_id", "220001");
        }

        public void Dispose() { TestEnv.CloseAll(); Control.CheckForIllegalCrossThreadCalls = false; }

        // ---- goods rows and the lists Form1 fills from the checked grid rows ----

        static int AddGoods(params string[] colsAndValues)
        {
            var cols = new List<string>();
            var paras = new List<SQLiteParameter>();
            for (int i = 0; i < colsAndValues.Length; i += 2)
            {
                cols.Add(colsAndValues[i]);
                paras.Add(new SQLiteParameter("@" + colsAndValues[i], colsAndValues[i + 1]));
            }
            string sql = "insert into goods(" + string.Join(",", cols) + ") values(" + string.Join(",", cols.Select(c => "@" + c)) + ");select last_insert_rowid();";
            return SQLiteHelper.ExecuteSql(sql, paras, Db);
        }

        static DataRow Row(int id) => SQLiteHelper.QueryData("select * from goods where id=@id", Db, new SQLiteParameter("@id", id)).Rows[0];

        static string Col(int id, string col) => Row(id)[col].ToString();

        /// <summary>"行号|值|库路径—id"，Form1 由勾选的行填写</summary>
        static string Entry(int row, string value, int id) => row + "|" + value + "|" + Db + "—" + id;

        /// <summary>Form1 的 changelv：写入表格单元格（此处记下参数）</summary>
        static List<string> Calls() => new List<string>();

        // ---- pictures ----

        static byte[] Png(int w, int h, Color c, ImageFormat fmt = null)
        {
            using (var bmp = new Bitmap(w, h))
            using (var g = Graphics.FromImage(bmp))
            using (var ms = new MemoryStream())
            {
                g.Clear(c);
                g.FillRectangle(Brushes.Black, 0, 0, w / 4, h / 4);
                bmp.Save(ms, fmt ?? ImageFormat.Png);
                return ms.ToArray();
            }
        }

        static string LocalPic(string name, int w, int h, Color c)
        {
            string dir = Path.Combine(TestEnv.Dir, "edit-pics");
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, name);
            File.WriteAllBytes(path, Png(w, h, c, name.EndsWith(".jpg") ? ImageFormat.Jpeg : ImageFormat.Png));
            return path;
        }

        /// <summary>图片服务（商品图片的网址）</summary>
        static string Serve(string name, Color c)
        {
            lock (served)
            {
                served[name] = Png(40, 40, c);
                if (pics == null)
                {
                    pics = new HttpListener();
                    pics.Prefixes.Add(PicBase);
                    pics.Start();
                    new Thread(() =>
                    {
                        while (pics.IsListening)
                        {
                            HttpListenerContext ctx;
                            try { ctx = pics.GetContext(); } catch { return; }
                            byte[] body;
                            lock (served) served.TryGetValue(ctx.Request.Url.AbsolutePath.Substring("/edit/".Length), out body);
                            if (body == null) ctx.Response.StatusCode = 404;
                            else { ctx.Response.ContentType = "image/png"; ctx.Response.OutputStream.Write(body, 0, body.Length); }
                            ctx.Response.Close();
                        }
                    }) { IsBackground = true }.Start();
                }
            }
            return PicBase + name;
        }

        // ---- dialogs ----

        /// <summary>在 Mono 的打开文件对话框里填入文件并点“打开”</summary>
        static Func<Form, bool> PickFiles(params string[] files)
        {
            return f =>
            {
                FieldInfo ownerField = f.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic);
                if (ownerField == null || !(ownerField.GetValue(f) is FileDialog fd)) return false;
                var box = (ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(fd);
                var open = (Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(fd);
                box.Text = files.Length == 1 ? files[0] : string.Join(" ", files.Select(x => "\"" + x + "\""));
                open.PerformClick();
                return true;
            };
        }

        static void Raise(Control c, string method)
        {
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(EventArgs) }, null).Invoke(c, new object[] { EventArgs.Empty });
        }

        static void Click(Control root, string button)
        {
            TestEnv.Find<Button>(root, button).PerformClick();
        }

        static List<string> ClickClosing(Control root, string button)
        {
            return TestEnv.CloseDialogs(() => Click(root, button));
        }

        static void Check(Control root, string name, bool value = true)
        {
            Control c = TestEnv.Find<Control>(root, name);
            if (c is RadioButton rb) rb.Checked = value; else ((CheckBox)c).Checked = value;
        }

        static void SetText(Control root, string name, string text)
        {
            TestEnv.Find<Control>(root, name).Text = text;
        }

        // =====================================================================================
        // 标题
        // =====================================================================================

        /// <summary>打开标题窗口，Form1 的 changelv 写表格并刷新选中列表里的标题</summary>
        static Edit_biaoti OpenTitles(List<string> calls, params int[] ids)
        {
            Form1.sel_list_biaoti.Clear();
            for (int i = 0; i < ids.Length; i++) Form1.sel_list_biaoti.Add(Entry(i, Col(ids[i], "goods_titile"), ids[i]));
            var fm = new Edit_biaoti();
            fm.changelv = (str, col, row) =>
            {
                calls.Add(col + "|" + row + "|" + str);
                string[] p = Form1.sel_list_biaoti[row].Split('|');
                Form1.sel_list_biaoti[row] = p[0] + "|" + str + "|" + p[2];
            };
            fm.showmian = () => calls.Add("showmian");
            fm.Show();
            Application.DoEvents();
            return fm;
        }

        [Fact]
        public void Titles_PrefixSuffix_Replace_Drop_Keep_ReplaceAll_OnTwoRows()
        {
            int a = AddGoods("goods_titile", "夏季纯棉T恤");
            int b = AddGoods("goods_titile", "红色红色连衣裙");
            var calls = Calls();
            var fm = OpenTitles(calls, a, b);

            Check(fm, "rb_add"); Check(fm, "cb_qianzhui"); Check(fm, "cb_houzhui");
            SetText(fm, "txt_qianzhui", "新款"); SetText(fm, "txt_houzhui", "包邮");
            Click(fm, "btn_piliangBIanji");
            Assert.Equal("新款夏季纯棉T恤包邮", Col(a, "goods_titile"));
            Assert.Equal("新款红色红色连衣裙包邮", Col(b, "goods_titile"));
            Assert.Equal(new[] { "2|0|新款夏季纯棉T恤包邮", "2|1|新款红色红色连衣裙包邮" }, calls);

            Check(fm, "rb_Tihuan"); SetText(fm, "txt_chazhao", "红色"); SetText(fm, "txt_tihuan", "蓝色");
            Click(fm, "btn_piliangBIanji");
            Assert.Equal("新款夏季纯棉T恤包邮", Col(a, "goods_titile"));
            Assert.Equal("新款蓝色红色连衣裙包邮", Col(b, "goods_titile"));

            Check(fm, "rb_shenglve"); Check(fm, "cb_shouShenglve"); SetText(fm, "txt_Shenglv", "2");
            Click(fm, "btn_piliangBIanji");
            Check(fm, "cb_weiShenglv");
            Click(fm, "btn_piliangBIanji");
            Assert.Equal("夏季纯棉T恤", Col(a, "goods_titile"));
            Assert.Equal("蓝色红色连衣裙", Col(b, "goods_titile"));

            Check(fm, "rb_baoliu"); Check(fm, "cb_shoubaoliu"); SetText(fm, "txt_baoliu", "5");
            Click(fm, "btn_piliangBIanji");
            Check(fm, "cb_weibaoliu"); SetText(fm, "txt_baoliu", "3");
            Click(fm, "btn_piliangBIanji");
            Assert.Equal("纯棉T", Col(a, "goods_titile"));
            Assert.Equal("红色连", Col(b, "goods_titile"));

            Check(fm, "rb_AllTihuan"); SetText(fm, "txt_AllTihuan", "统一标题");
            Click(fm, "btn_piliangBIanji");
            Assert.Equal("统一标题", Col(a, "goods_titile"));
            Assert.Equal("统一标题", Col(b, "goods_titile"));
            Assert.Equal("2|1|统一标题", calls.Last());

            Click(fm, "btn_ShowMain");
            Assert.Equal("showmian", calls.Last());
            Assert.True(fm.TopMost);
        }

        [Fact]
        public void Titles_MissingInput_ShowsMessage_AndChangesNothing()
        {
            int a = AddGoods("goods_titile", "短标题");
            var calls = Calls();
            var fm = OpenTitles(calls, a);
            Check(fm, "rb_add");
            Assert.Contains(ClickClosing(fm, "btn_piliangBIanji"), t => t.Contains("请选择增加前缀，后缀"));
            Check(fm, "rb_Tihuan");
            Assert.Contains(ClickClosing(fm, "btn_piliangBIanji"), t => t.Contains("请填写查找内容！"));
            // 保留的字数不少于标题长度：标题不变
            Check(fm, "rb_baoliu"); Check(fm, "cb_shoubaoliu"); SetText(fm, "txt_baoliu", "10");
            Click(fm, "btn_piliangBIanji");
            Assert.Equal("短标题", Col(a, "goods_titile"));
            Assert.Equal(new[] { "2|0|短标题" }, calls);
            // 清空重选
            Click(fm, "btn_clear");
            Assert.False(TestEnv.Find<RadioButton>(fm, "rb_baoliu").Checked);
            Assert.Equal("", TestEnv.Find<TextBox>(fm, "txt_baoliu").Text);
        }

        // =====================================================================================
        // 价格
        // =====================================================================================

        static Edit_jiage OpenPrices(List<string> calls, params int[] ids)
        {
            Form1.sel_list_price.Clear();
            for (int i = 0; i < ids.Length; i++) Form1.sel_list_price.Add(Entry(i, Col(ids[i], "goods_price"), ids[i]));
            var fm = new Edit_jiage();
            fm.changelv = (str, col, row, operand, suan, type, daojiao) => calls.Add(string.Join("|", str, col, row, operand, suan, type, daojiao));
            fm.showmian = () => calls.Add("showmian");
            fm.Show();
            Application.DoEvents();
            return fm;
        }

        static void Formula(Control fm, int op, string operand, string rounding = null)
        {
            Check(fm, "rb_newGongShi");
            TestEnv.Find<ComboBox>(fm, "cb_Gongshi").SelectedIndex = op;
            SetText(fm, "txt_Gongshi", operand);
            Check(fm, "cb_DaoJIao", rounding == "角");
            Check(fm, "cb_DaoYuan", rounding == "元");
        }

        [Fact]
        public void Prices_NewPrice_ThenFormula_OnTwoRows()
        {
            int a = AddGoods("goods_price", "10");
            int b = AddGoods("goods_price", "25.5");
            var calls = Calls();
            var fm = OpenPrices(calls, a, b);
            Check(fm, "rb_newJiage"); SetText(fm, "txt_newJiage", "30");
            Click(fm, "btn_Edit");
            Assert.Equal("30", Col(a, "goods_price"));
            Assert.Equal("30", Col(b, "goods_price"));
            Assert.Equal(new[] { "30|4|0|30|5|1|0", "30|4|1|30|5|1|0" }, calls);
            Assert.Equal(Entry(1, "30", b), Form1.sel_list_price[1]);

            Formula(fm, 2, "1.5");
            Click(fm, "btn_Edit");
            Assert.Equal("45", Col(a, "goods_price"));
            Assert.Equal("45", Col(b, "goods_price"));
            Assert.Equal("45|4|1|1.5|3|1|0", calls.Last());
        }

        [Fact]
        public void Prices_FormulaRounding_ToJiaoAndYuan_AwayFromZero()
        {
            int a = AddGoods("goods_price", "10");
            int b = AddGoods("goods_price", "20");
            var calls = Calls();
            var fm = OpenPrices(calls, a, b);
            // 加 2.25 到角：12.25 → 12.3，22.25 → 22.3（中点远离零）
            Formula(fm, 0, "2.25", "角");
            Click(fm, "btn_Edit");
            Assert.Equal("12.3", Col(a, "goods_price"));
            Assert.Equal("22.3", Col(b, "goods_price"));
            Assert.Equal("22.3|4|1|2.25|1|1|1", calls.Last());
            // 减 0.8 到元：11.5 → 12，21.5 → 22
            Formula(fm, 1, "0.8", "元");
            Click(fm, "btn_Edit");
            Assert.Equal("12", Col(a, "goods_price"));
            Assert.Equal("22", Col(b, "goods_price"));
            Assert.Equal("22|4|1|0.8|2|1|2", calls.Last());
            // 除 7：两位小数，不再取整
            Formula(fm, 3, "7");
            Click(fm, "btn_Edit");
            Assert.Equal("1.71", Col(a, "goods_price"));
            Assert.Equal("3.14", Col(b, "goods_price"));
            // 除 0：提示，价格不变
            Formula(fm, 3, "0");
            Assert.Single(ClickClosing(fm, "btn_Edit"));
            Assert.Equal("1.71", Col(a, "goods_price"));
        }

        [Fact]
        public void Prices_Range_EachEndCalculated_JoinedWithDash()
        {
            int a = AddGoods("goods_price", "10-20");
            int b = AddGoods("goods_price", "10~20");
            var calls = Calls();
            var fm = OpenPrices(calls, a, b);
            Formula(fm, 3, "3");
            Click(fm, "btn_Edit");
            Assert.Equal("3.33-6.67", Col(a, "goods_price"));
            Assert.Equal("3.33-6.67", Col(b, "goods_price"));
            Assert.Equal("3.33-6.67|4|1|3|4|1|0", calls.Last());
            Formula(fm, 2, "3", "元");
            Click(fm, "btn_Edit");
            Assert.Equal("10-20", Col(a, "goods_price"));
            // 新的价格为空：提示，不写
            Check(fm, "rb_newJiage"); SetText(fm, "txt_newJiage", "");
            Assert.Contains(ClickClosing(fm, "btn_Edit"), t => t.Contains("请填写新的价格"));
            Assert.Equal("10-20", Col(a, "goods_price"));
        }

        // =====================================================================================
        // 库存
        // =====================================================================================

        static Edit_Kuncun OpenStock(List<string> calls, params int[] ids)
        {
            Form1.sel_list_kucun.Clear();
            for (int i = 0; i < ids.Length; i++) Form1.sel_list_kucun.Add(Entry(i, Col(ids[i], "total_kucun"), ids[i]));
            var fm = new Edit_Kuncun();
            fm.changelv = (str, col, row, operand, suan, type, daojiao) => calls.Add(string.Join("|", str, col, row, operand, suan, type, daojiao));
            fm.showmian = () => calls.Add("showmian");
            fm.Show();
            Application.DoEvents();
            return fm;
        }

        [Fact]
        public void Stock_NewStock_ThenFormula_OnTwoRows()
        {
            int a = AddGoods("total_kucun", "100");
            int b = AddGoods("total_kucun", "50");
            var calls = Calls();
            var fm = OpenStock(calls, a, b);
            Check(fm, "rb_newKucun"); SetText(fm, "txt_kucun", "300");
            Click(fm, "btn_Edit");
            Assert.Equal("300", Col(a, "total_kucun"));
            Assert.Equal("300", Col(b, "total_kucun"));
            Assert.Equal(new[] { "300|5|0|300|5|2|0", "300|5|1|300|5|2|0" }, calls);

            Check(fm, "rb_newGongshi");
            TestEnv.Find<ComboBox>(fm, "cb_Gongshi").SelectedIndex = 1;
            SetText(fm, "txt_Gongshi", "20");
            Click(fm, "btn_Edit");
            Assert.Equal("280", Col(a, "total_kucun"));
            Assert.Equal("280", Col(b, "total_kucun"));
            Assert.Equal("280|5|1|20|2|2|0", calls.Last());
            Assert.Equal(Entry(1, "280", b), Form1.sel_list_kucun[1]);
        }

        [Fact]
        public void Stock_Formula_MultiplyDivideAdd_AndEmptyNewStockWritesNothing()
        {
            int a = AddGoods("total_kucun", "10");
            var calls = Calls();
            var fm = OpenStock(calls, a);
            var op = TestEnv.Find<ComboBox>(fm, "cb_Gongshi");
            Assert.Equal(0, op.SelectedIndex);
            Check(fm, "rb_newGongshi");
            op.SelectedIndex = 2; SetText(fm, "txt_Gongshi", "1.5");
            Click(fm, "btn_Edit");
            Assert.Equal("15", Col(a, "total_kucun"));
            op.SelectedIndex = 3; SetText(fm, "txt_Gongshi", "6");
            Click(fm, "btn_Edit");
            Assert.Equal("2.5", Col(a, "total_kucun"));
            // 除 0：提示，库存不变
            SetText(fm, "txt_Gongshi", "0");
            Assert.Single(ClickClosing(fm, "btn_Edit"));
            Assert.Equal("2.5", Col(a, "total_kucun"));
            op.SelectedIndex = 0; SetText(fm, "txt_Gongshi", "7.5");
            Click(fm, "btn_Edit");
            Assert.Equal("10", Col(a, "total_kucun"));
            // 新的库存为空：提示，库存不被清空
            Check(fm, "rb_newKucun"); SetText(fm, "txt_kucun", "");
            Assert.Contains(ClickClosing(fm, "btn_Edit"), t => t.Contains("请填写新的库存"));
            Assert.Equal("10", Col(a, "total_kucun"));
            Assert.Equal(Entry(0, "10", a), Form1.sel_list_kucun[0]);
        }
    

        // =====================================================================================
        // 其他：商品分类、运费模板、商品属性、店铺分类（Form1 从虾皮接口替身取得）
        // =====================================================================================

        /// <summary>Form1 的做法：LoadAbout.Get_XiaPi_AllFenLei 的一条 "一级|二级|id|序号"</summary>
        static string Category(string name)
        {
            if (!LoadAbout.list_All_fenlei.Any(x => x.Split('|')[1] == name)) LoadAbout.Get_XiaPi_AllFenLei();
            return LoadAbout.list_All_fenlei.First(x => x.Split('|')[1] == name);
        }

        /// <summary>店铺的物流渠道（logistics/channel/get，发布时读的同一接口）</summary>
        static JArray Logistics()
        {
            string url = "https://partner.shopeemobile.com/api/v1/logistics/channel/get";
            string body = "{\"partner_id\":" + Helper.GetValue("PartnerID") + ",\"shopid\":" + Helper.GetValue("shop_id") + ",\"timestamp\":" + Helper.GetTimeStamp() + "}";
            return (JArray)JObject.Parse(HttpHelper.post_shopee(url, shopeeApi.sha256_HMAC(url + "|" + body, Helper.GetValue("Key")), body))["logistics"];
        }

        static Edit_Other OpenOther(List<string> calls, params int[] ids)
        {
            Form1.sel_list_other.Clear();
            for (int i = 0; i < ids.Length; i++) Form1.sel_list_other.Add(i + "|" + Db + "—" + ids[i]);
            var fm = new Edit_Other();
            fm.changelv = (str, col, row) => calls.Add(col + "|" + row + "|" + str);
            fm.showmian = () => calls.Add("showmian");
            fm.Show();
            Application.DoEvents();
            return fm;
        }

        [Fact]
        public void Other_CategoryFreightAttributesShopCategories_WrittenToTheRows()
        {
            int a = AddGoods("goods_titile", "甲");
            int b = AddGoods("goods_titile", "乙");
            // 商品分类：选中的第三级
            string fenlei = Category("上衣");
            Form1.sel_goodsFenlei = fenlei;
            Edit_Other.cbgoodsType_Text = "上衣";
            string catId = fenlei.Split('|')[2];
            // 商品属性：该分类的属性 "名称:值"，以 split_str1 连接
            var attrs = LoadAbout.LoadGoods_shuxing(catId).attributes;
            Form1.strproperty = attrs[0].attribute_name + ":无品牌" + Helper.split_str1 + attrs[1].attribute_name + ":" + attrs[1].options[0];
            // 运费模板：店铺启用的物流渠道 "名称|id"
            JToken ch = Logistics().First(l => (bool)l["enabled"]);
            Form1.Yunfei_text = ch["logistic_name"] + "|" + ch["logistic_id"];
            Helper.SaveValue("yunFeiList", Form1.Yunfei_text);
            // 店铺分类：勾选的 "名称|id"，以逗号连接
            List<string> dp = LoadAbout.Load_Goods_Dp_fenlei();
            Form1.dpfenleiid = dp[0] + "," + dp[1];

            var calls = Calls();
            var fm = OpenOther(calls, a, b);
            Check(fm, "cb_goodsFenlei"); Check(fm, "cb_yunfeimoban"); Check(fm, "cb_shuxing"); Check(fm, "cb_DianPuFenlei");
            var texts = ClickClosing(fm, "btn_Bianji");
            Assert.Equal(4, texts.Count(t => t.Contains("已修改！")));
            foreach (int id in new[] { a, b })
            {
                DataRow r = Row(id);
                Assert.Equal("1001", r["goods_fenlei_id"].ToString());
                Assert.Equal(fenlei, r["goods_fenlei_name"].ToString());
                Assert.Equal("黑猫宅急便|30001", r["yunfei_moban_name"].ToString());
                Assert.Equal("品牌:无品牌" + Helper.split_str1 + "材质:棉", r["goods_property"].ToString());
                Assert.Equal("7001,7002", r["dianpu_fenlei_id"].ToString());
            }
            Assert.Equal(new[] { "9|1|" + fenlei, "10|1|黑猫宅急便|30001", "14|1|" + Form1.strproperty, "13|1|7001,7002" }, calls.Skip(4));
        }

        [Fact]
        public void Other_Attributes_WrittenOnlyToRowsOfTheChosenCategory()
        {
            string shangyi = Category("上衣");
            string chufang = Category("厨房用品");
            int a = AddGoods("goods_fenlei_name", shangyi, "goods_property", "旧");
            int b = AddGoods("goods_fenlei_name", chufang, "goods_property", "旧");
            Form1.sel_goodsFenlei = chufang;
            Form1.strproperty = "产地:台湾";
            var calls = Calls();
            var fm = OpenOther(calls, a, b);
            Check(fm, "cb_shuxing");
            Assert.Contains("商品属性已修改！", ClickClosing(fm, "btn_Bianji").Single());
            Assert.Equal("旧", Col(a, "goods_property"));
            Assert.Equal("产地:台湾", Col(b, "goods_property"));
            // 表格也只改该分类的商品
            Assert.Equal(new[] { "14|1|产地:台湾" }, calls);
            // 库里没有的商品：提示出错
            fm = OpenOther(calls, 999999);
            Check(fm, "cb_shuxing");
            Assert.DoesNotContain("已修改", ClickClosing(fm, "btn_Bianji").Single());
        }
    

        // =====================================================================================
        // 图片分组（发布时选图）
        // =====================================================================================

        static List<UserControl2> Tiles(Control fm, int count)
        {
            var panel = TestEnv.Find<FlowLayoutPanel>(fm, "flowLayoutPanel1");
            Assert.True(TestEnv.Pump(() => panel.Controls.Count == count));
            return panel.Controls.Cast<UserControl2>().ToList();
        }

        [Fact]
        public void PictureGroups_ChosenPicturesGoIntoTheGroupLists()
        {
            // Form1：当前商品的主图、SKU图（及其 _kelong 备份）
            foreach (var l in new[] { Form1.list_ZhuTu, Form1.list_SKUTu, Form1.list_XiangQingTu, Form1.list_ZhuTu_kelong, Form1.list_SKUTu_kelong })
                l.Clear();
            string zhu = Serve("zhu1.png", Color.Red), sku = Serve("sku1.png", Color.Blue);
            Form1.list_ZhuTu.Add(zhu); Form1.list_SKUTu.Add(sku);
            Form1.list_XiangQingTu.Add("http://127.0.0.1/detail.jpg");
            EditImg.Setuppicture = "";
            Helper.SaveValue("cbAgain", "1");
            // the loader thread may touch the window's controls only through Invoke, as a debugger checks
            Control.CheckForIllegalCrossThreadCalls = true;
            var rows = new List<string>();
            var fm = new EditImg();
            fm.addRows = (type, url) => rows.Add(type + "|" + url);
            fm.clearImg_list = type => rows.Add("clear|" + type);
            fm.clearAllImg_list = () => rows.Add("clearAll");
            fm.Show();
            Application.DoEvents();

            Click(fm, "btnShowHave");
            List<UserControl2> tiles = Tiles(fm, 2);
            Assert.Equal("(2)" + sku, tiles[1].Text);
            // 选 SKU图，勾第二张：首次勾选先清空各组（cbAgain=1）
            Check(fm, "radioButton3");
            tiles[1].isChanged = true;
            Assert.Empty(Form1.list_ZhuTu);
            Assert.Empty(Form1.list_XiangQingTu);
            Assert.Equal(new[] { sku }, Form1.list_SKUTu);

            // 导入本地图片作主图：读不出的一张记下后跳过，其余照样显示；文件名里的括号留在路径里
            string p1 = LocalPic("g(1).png", 30, 20, Color.Green), p2 = LocalPic("g2.jpg", 20, 30, Color.Yellow);
            string bad = Path.Combine(Path.GetDirectoryName(p1), "bad.png");
            File.WriteAllText(bad, "not a picture");
            TestEnv.CloseDialogs(() => Click(fm, "btnImportLocalImg"), PickFiles(bad, p1, p2));
            tiles = Tiles(fm, 2);
            Assert.Contains("图1-加载失败", TestEnv.Find<TextBox>(fm, "txtLoadJd").Text);
            Check(fm, "radioButton1");
            tiles[0].isChanged = true;
            tiles[1].isChanged = true;
            Assert.Equal(new[] { p1, p2 }, Form1.list_ZhuTu);
            Assert.Equal(new[] { sku }, Form1.list_SKUTu);
            Assert.Equal(new[] { "SKU图|" + sku, "主图|" + p1, "主图|" + p2 }, rows);
            Assert.Equal(p1 + S1 + p2, EditImg.Setuppicture);
            Assert.Contains("图2-已加入主图", TestEnv.Find<TextBox>(fm, "txtLoadJd").Text);

            Click(fm, "btnClearSelect");
            Click(fm, "btnClearAll");
            Assert.Equal(new[] { "clear|主图", "clearAll" }, rows.Skip(3));
        }
    

        // =====================================================================================
        // 自动修图
        // =====================================================================================

        static Fm_xiutu OpenXiutu(string outDir, params string[] files)
        {
            var fm = new Fm_xiutu();
            fm.Show();
            Application.DoEvents();
            TestEnv.CloseDialogs(() => Click(fm, "btn_Daoru"), PickFiles(files));
            Tiles(fm, files.Length);
            Assert.True(TestEnv.Pump(() => TestEnv.Find<Button>(fm, "btn_chuli").Enabled));
            Directory.CreateDirectory(outDir);
            SetText(fm, "txt_path", outDir);
            return fm;
        }

        static Size SizeOf(string file)
        {
            using (var img = Image.FromStream(new MemoryStream(File.ReadAllBytes(file)))) return img.Size;
        }

        [Fact]
        public void Xiutu_ResizesTwoLocalPicturesTo1024()
        {
            string p1 = LocalPic("big1.jpg", 1600, 1200, Color.Orange), p2 = LocalPic("big2.png", 900, 1300, Color.Purple);
            string outDir = Path.Combine(TestEnv.Dir, "xiutu-out");
            var fm = OpenXiutu(outDir, p1, p2);
            TestEnv.Field<ToolStripMenuItem>(fm, "全选ToolStripMenuItem").PerformClick();
            Check(fm, "cb_jinzhi");
            Click(fm, "btn_chuli");
            var lbl = TestEnv.Find<Label>(fm, "lblchuli");
            Assert.True(TestEnv.Pump(() => lbl.Text == "处理结束！"));
            string o1 = Path.Combine(outDir, "1(主图).jpg"), o2 = Path.Combine(outDir, "2(主图).jpg");
            Assert.Equal(new Size(1024, 1024), SizeOf(o1));
            Assert.Equal(new Size(1024, 1024), SizeOf(o2));
            Assert.Equal(2, Directory.GetFiles(outDir).Length);
            // 处理后禁止重选
            Assert.All(Tiles(fm, 2), t => Assert.False(t.Enabled || t.isChanged));
        }

        [Fact]
        public void Xiutu_OnlyTickedPictures_SmallOnesKeptAsTheyAre()
        {
            string p1 = LocalPic("small1.png", 300, 200, Color.Teal), p2 = LocalPic("small2.png", 1100, 400, Color.Gray);
            string outDir = Path.Combine(TestEnv.Dir, "xiutu-out2");
            var fm = OpenXiutu(outDir, p1, p2);
            Tiles(fm, 2)[0].isChanged = true;
            TestEnv.Field<ToolStripMenuItem>(fm, "反选ToolStripMenuItem").PerformClick();
            TestEnv.Field<ToolStripMenuItem>(fm, "反选ToolStripMenuItem").PerformClick();
            Click(fm, "btn_chuli");
            var lbl = TestEnv.Find<Label>(fm, "lblchuli");
            Assert.True(TestEnv.Pump(() => lbl.Text == "处理结束！"));
            Assert.Equal(new[] { Path.Combine(outDir, "1(主图).jpg") }, Directory.GetFiles(outDir));
            Assert.Equal(new Size(300, 200), SizeOf(Path.Combine(outDir, "1(主图).jpg")));
            // 没有保存目录：提示
            SetText(fm, "txt_path", "");
            Assert.Contains(ClickClosing(fm, "btn_chuli"), t => t.Contains("请填写保存图片路径！"));
            // 保存目录不存在：处理失败及其原因
            SetText(fm, "txt_path", Path.Combine(outDir, "none"));
            Click(fm, "btn_chuli");
            Assert.True(TestEnv.Pump(() => lbl.Text.StartsWith("处理失败：")));
            // 读不出的图片（也勾了过滤杂图）：记下后跳过，其余照样导入
            string bad = Path.Combine(Path.GetDirectoryName(p1), "bad.png");
            File.WriteAllText(bad, "not a picture");
            Check(fm, "cb_guolv");
            TestEnv.CloseDialogs(() => Click(fm, "btn_Daoru"), PickFiles(bad, p1));
            Tiles(fm, 1);
            Assert.Contains("bad.png加载失败", TestEnv.Find<TextBox>(fm, "txt_info").Text);
            // 过滤杂图滤掉了全部图片：仍可再导入、处理
            Check(fm, "cb_guolv");
            TestEnv.CloseDialogs(() => Click(fm, "btn_Daoru"), PickFiles(LocalPic("line.png", 1, 40, Color.Black)));
            Assert.True(TestEnv.Pump(() => TestEnv.Find<Button>(fm, "btn_Daoru").Enabled && TestEnv.Find<Button>(fm, "btn_chuli").Enabled));
        }
    

        // =====================================================================================
        // SKU编辑
        // =====================================================================================

        static string Sku(string code, string color, string size, string pic, string stock)
            => string.Join(S2, code, color, size, pic, "99", "120", stock, "E" + code, "1");

        /// <summary>Form1：Tag_dr_cugoods = 该商品的 goods 行，new custom_goods(库路径—id)，bind 重新加载表格</summary>
        static custom_goods OpenSku(int id, List<string> calls)
        {
            Form1.Tag_dr_cugoods = Row(id);
            var fm = new custom_goods(Db + "—" + id);
            fm.bind = () => calls.Add("bind");
            fm.Show();
            Application.DoEvents();
            return fm;
        }

        /// <summary>点进规格文本框、改文字、再点到别处（失去焦点时生效）</summary>
        static void Type(Control fm, string box, string text)
        {
            var tb = TestEnv.Find<TextBox>(fm, box);
            Assert.True(tb.Focus());
            Application.DoEvents();
            tb.Text = text;
            Assert.True(TestEnv.Find<Button>(fm, "btn_save").Focus());
            Application.DoEvents();
        }

        static DataGridView SkuGrid(Control fm, int rows)
        {
            var dgv = TestEnv.Find<DataGridView>(fm, "dataGridView2");
            Assert.True(TestEnv.Pump(() => dgv.Rows.Count == rows), "rows: " + dgv.Rows.Count);
            return dgv;
        }

        /// <summary>goods_sku 每行：颜色/尺码/图片/编码/库存</summary>
        static List<string> SavedSkus(int id)
        {
            return Helper.splitSpecial(Col(id, "goods_sku"), S1, true)
                .Select(r => r.Split(new[] { S2 }, StringSplitOptions.None))
                .Select(f => string.Join("/", f[1], f[2], f[3], f[0], f[6])).ToList();
        }

        [Fact]
        public void Sku_AddColourAndSize_Rename_Delete_ChangePicture_Save()
        {
            string main = Serve("main.png", Color.White), red = Serve("red.png", Color.Red), blue = Serve("blue.png", Color.Blue);
            int id = AddGoods("goods_master_map", main,
                "goods_colour", "红色" + S2 + red + S1 + "蓝色" + S2 + blue,
                "goods_size", "S" + S1 + "M",
                "goods_sku", string.Join(S1, Sku("1001", "红色", "S", red, "10"), Sku("1002", "红色", "M", red, "11"), Sku("1003", "蓝色", "S", blue, "12"), Sku("1004", "蓝色", "M", blue, "13")));
            var calls = Calls();
            var fm = OpenSku(id, calls);
            SkuGrid(fm, 4);

            // 添加颜色：每个尺码一行
            Click(fm, "button1");
            Type(fm, "tb_guige2", "黑色");
            SkuGrid(fm, 6);
            // 添加尺码：每个颜色一行
            Click(fm, "button2");
            Type(fm, "tb2_guige2", "L");
            SkuGrid(fm, 9);
            // 改名：S → XS
            Type(fm, "tb2_guige0", "XS");
            // 删除颜色：蓝色及其各行
            Type(fm, "tb_guige1", "蓝色");
            Click(fm, "button4");
            DataGridView dgv = SkuGrid(fm, 6);
            Assert.Equal("黑色", TestEnv.Find<TextBox>(fm, "tb_guige1").Text);
            // 红色换本地图片
            string local = LocalPic("red-local.png", 40, 40, Color.DarkRed);
            TestEnv.CloseDialogs(() => Raise(TestEnv.Find<PictureBox>(fm, "pb_guige0"), "OnClick"), PickFiles(local));
            Assert.Equal(local, dgv.Rows[0].Cells["sku路径"].Value);

            Assert.Contains(ClickClosing(fm, "btn_save"), t => t.Contains("保存成功"));
            Assert.Equal(new[] { "bind" }, calls);
            Assert.Equal("红色" + S2 + local + S1 + "黑色" + S2 + main, Col(id, "goods_colour"));
            Assert.Equal("XS" + S1 + "M" + S1 + "L", Col(id, "goods_size"));
            Assert.Equal(local + S1 + main, Col(id, "goods_sku_map"));
            Assert.Equal(new[]
            {
                "红色/XS/" + local + "/1001/10", "红色/M/" + local + "/1002/11",
                "黑色/XS/" + main + "/0/200", "黑色/M/" + main + "/0/200",
                "红色/L/" + local + "/0/200", "黑色/L/" + main + "/0/200",
            }, SavedSkus(id));
        }
    

        [Fact]
        public void Sku_DuplicateNameRefused_LastSizeDeletedKeepsRowsWithoutSize()
        {
            string main = Serve("main.png", Color.White), red = Serve("red.png", Color.Red);
            int id = AddGoods("goods_master_map", main,
                "goods_colour", "红色" + S2 + red + S1 + "白色" + S2 + red,
                "goods_size", "S",
                "goods_sku", string.Join(S1, Sku("1", "红色", "S", red, "5"), Sku("2", "白色", "S", red, "6")));
            var calls = Calls();
            var fm = OpenSku(id, calls);
            SkuGrid(fm, 2);
            // 改成已有的颜色：拒绝，焦点回到该框
            var tb = TestEnv.Find<TextBox>(fm, "tb_guige1");
            Assert.True(tb.Focus());
            Application.DoEvents();
            tb.Text = "红色";
            Assert.Contains(TestEnv.CloseDialogs(() => { TestEnv.Find<Button>(fm, "btn_save").Focus(); Application.DoEvents(); }), t => t.Contains("规格不能重复！"));
            Assert.True(tb.Focused);
            tb.Text = "白色";
            Assert.True(TestEnv.Find<Button>(fm, "btn_save").Focus());
            Application.DoEvents();
            // 没有选中规格就删除：提示
            Assert.Contains(ClickClosing(fm, "button3"), t => t.Contains("请选择要删除的规格二！"));
            // 删除唯一的尺码：各行保留，尺码为 "--"
            Type(fm, "tb2_guige0", "S");
            Click(fm, "button3");
            SkuGrid(fm, 2);
            // 新加的尺码框留空：照样保存
            Click(fm, "button2");
            Assert.Contains(ClickClosing(fm, "btn_save"), t => t.Contains("保存成功"));
            Assert.Equal("", Col(id, "goods_size"));
            Assert.Equal(new[] { "红色/--/" + red + "/1/5", "白色/--/" + red + "/2/6" }, SavedSkus(id));
            // 一行的图片下载不到：提示，不能保存
            int broken = AddGoods("goods_master_map", main, "goods_colour", "红色", "goods_size", "S",
                "goods_sku", string.Join(S1, Sku("3", "红色", "S", PicBase + "gone.png", "1"), Sku("4", "红色", "M", red, "2")));
            custom_goods partial = null;
            Assert.Single(TestEnv.CloseDialogs(() => partial = OpenSku(broken, calls)));
            Assert.False(TestEnv.Find<Button>(partial, "btn_save").Enabled);
        }
    }
}
