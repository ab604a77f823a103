using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LannoVik;
using LannoVik.common;
using Xunit;

namespace LannoVik.Tests
{
    /// <summary>
    /// The edit forms as Form1 opens them: the checked grid rows fill the lists each form reads, and the forms'
    /// callbacks write back into the grid.
    /// </summary>
    public class Form1EditTests : IDisposable, IClassFixture<PublishImageServer>
    {
        static string Db => Helper.GetValue("dataBaseName");
        readonly PublishImageServer images;

        public Form1EditTests(PublishImageServer images) { TestEnv.Init(); Helper.SaveValue("shop_id", "220001"); this.images = images; }

        public void Dispose() { TestEnv.CloseAll(); }

        static int AddGoods(string title, string price, string stock)
        {
            var paras = new List<SQLiteParameter> { new SQLiteParameter("@t", title), new SQLiteParameter("@p", price), new SQLiteParameter("@k", stock) };
            return SQLiteHelper.ExecuteSql("insert into goods(goods_titile,goods_price,total_kucun,goods_master_map) values(@t,@p,@k,'http://127.0.0.1/none.jpg');select last_insert_rowid();", paras, Db);
        }

        static string Col(int id, string col) => SQLiteHelper.QueryData("select " + col + " from goods where id=@id", Db, new SQLiteParameter("@id", id)).Rows[0][0].ToString();

        static DataGridViewRow GridRow(Form1 fm, int id) => fm.dgv_goods.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[1].Value.ToString() == id.ToString());

        static Form1 MainWithChecked(params int[] ids)
        {
            var fm = new Form1();
            fm.Show();
            foreach (int id in ids) GridRow(fm, id).Cells[0].Value = true;
            return fm;
        }

        static void Check(Control f, string name) => TestEnv.Find<Control>(f, name).GetType().GetProperty("Checked").SetValue(TestEnv.Find<Control>(f, name), true);

        [Fact]
        public void EditButtons_WithNothingChecked_ShowTheMessageAndOpenNothing()
        {
            var fm = new Form1();
            fm.Show();
            int forms = Application.OpenForms.Count;
            foreach (Button b in new[] { fm.btn_biaoti, fm.btn_jiage, fm.btn_kucun, fm.btn_other, fm.btn_sku, fm.btn_tupian })
            {
                Assert.Contains(TestEnv.CloseDialogs(() => b.PerformClick()), t => t.Contains("请先勾选商品"));
                Assert.Equal(forms, Application.OpenForms.Count);
            }
        }

        [Fact]
        public void TitlesPricesStock_GetTheCheckedRows_AndTheGridFollowsTheirEdits()
        {
            int a = AddGoods("夏季T恤", "10", "100"), b = AddGoods("连衣裙", "20-30", "50"), c = AddGoods("不勾选", "5", "5");
            Form1 main = MainWithChecked(a, b);
            int ra = GridRow(main, a).Index, rb = GridRow(main, b).Index;

            main.btn_biaoti.PerformClick();
            var title = Application.OpenForms.OfType<WeiDian.Edit_biaoti>().Single();
            Assert.Equal(new[] { ra + "|夏季T恤|" + Db + "—" + a, rb + "|连衣裙|" + Db + "—" + b }, Form1.sel_list_biaoti);
            Check(title, "rb_add"); Check(title, "cb_qianzhui");
            TestEnv.Find<TextBox>(title, "txt_qianzhui").Text = "新款";
            TestEnv.Find<Button>(title, "btn_piliangBIanji").PerformClick();
            // a second edit in the same window starts from the new titles
            TestEnv.Find<Button>(title, "btn_piliangBIanji").PerformClick();
            Assert.Equal("新款新款夏季T恤", Col(a, "goods_titile"));
            Assert.Equal("新款新款夏季T恤", GridRow(main, a).Cells[2].Value);
            Assert.Equal("新款新款连衣裙", GridRow(main, b).Cells[2].Value);
            Assert.Equal("不勾选", Col(c, "goods_titile"));
            title.Dispose();

            main.btn_jiage.PerformClick();
            var price = Application.OpenForms.OfType<WeiDian.Edit_jiage>().Single();
            Assert.Equal(new[] { ra + "|10|" + Db + "—" + a, rb + "|20-30|" + Db + "—" + b }, Form1.sel_list_price);
            Check(price, "rb_newGongShi");
            TestEnv.Find<ComboBox>(price, "cb_Gongshi").SelectedIndex = 2;
            TestEnv.Find<TextBox>(price, "txt_Gongshi").Text = "2";
            TestEnv.Find<Button>(price, "btn_Edit").PerformClick();
            Assert.Equal("20", GridRow(main, a).Cells[4].Value);
            Assert.Equal("40-60", GridRow(main, b).Cells[4].Value);
            Assert.Equal("40-60", Col(b, "goods_price"));
            price.Dispose();

            main.btn_kucun.PerformClick();
            var stock = Application.OpenForms.OfType<WeiDian.Edit_Kuncun>().Single();
            Assert.Equal(new[] { ra + "|100|" + Db + "—" + a, rb + "|50|" + Db + "—" + b }, Form1.sel_list_kucun);
            Check(stock, "rb_newKucun");
            TestEnv.Find<TextBox>(stock, "txt_kucun").Text = "300";
            TestEnv.Find<Button>(stock, "btn_Edit").PerformClick();
            Assert.Equal("300", GridRow(main, b).Cells[5].Value);
            Assert.Equal("300", Col(b, "total_kucun"));
            Assert.Equal("5", Col(c, "total_kucun"));
        }

        [Fact]
        public void PriceAndStockEdits_ReachTheSkuRows_AndThePublishedVariations()
        {
            new PublishTests(images);   // the paid account, the shops and the publishing settings
            const string FG2 = "*M*-*FG2*", FG3 = "*M*-*FG3*";
            Func<string, string, string, string, string> sku = (colour, p4, p5, stock) => string.Join(FG3, "--", colour, "M", "--", p4, p5, stock, "--", "1");
            int a = AddGoods("改价规格测试上衣", "39.00-69.90", "10"), b = AddGoods("改价无价规格", "5", "1");
            SQLiteHelper.ExecuteSql("update goods set goods_tellof=goods_titile, goods_colour=@c, goods_size='M', goods_sku=@s, goods_fenlei_id='2002', goods_master_map=@m where id=@id", new List<SQLiteParameter> {
                new SQLiteParameter("@c", "红色" + FG2 + "蓝色"), new SQLiteParameter("@s", sku("红色", "69.9", "69.9", "4") + FG2 + sku("蓝色", "39.00", "39.00", "6")),
                new SQLiteParameter("@m", images.Base + "p1.jpg"), new SQLiteParameter("@id", a) }, Db);
            // fields that are not numbers stay
            SQLiteHelper.ExecuteSql("update goods set goods_sku=@s where id=@id", new List<SQLiteParameter> { new SQLiteParameter("@s", sku("白色", "--", "--", "--")), new SQLiteParameter("@id", b) }, Db);
            Form1 main = MainWithChecked(a, b);

            main.btn_jiage.PerformClick();
            var price = Application.OpenForms.OfType<WeiDian.Edit_jiage>().Single();
            Check(price, "rb_newGongShi"); Check(price, "cb_DaoJIao");
            TestEnv.Find<ComboBox>(price, "cb_Gongshi").SelectedIndex = 2;
            TestEnv.Find<TextBox>(price, "txt_Gongshi").Text = "1.15";
            TestEnv.Find<Button>(price, "btn_Edit").PerformClick();
            // 39 × 1.15 is 44.85 as shown, 到角 44.9, at a range's end and in the SKU rows alike; 5 × 1.15 is 5.75, 5.8
            Assert.Equal("44.9-80.4", Col(a, "goods_price"));
            Assert.Equal("44.9-80.4", GridRow(main, a).Cells[4].Value);
            Assert.Equal(sku("红色", "80.4", "80.4", "4") + FG2 + sku("蓝色", "44.9", "44.9", "6"), Col(a, "goods_sku"));
            Assert.Equal("5.8", Col(b, "goods_price"));
            // a new price in the same window (the formula box still on 乘)
            Check(price, "rb_newJiage");
            TestEnv.Find<TextBox>(price, "txt_newJiage").Text = "36.8";
            TestEnv.Find<Button>(price, "btn_Edit").PerformClick();
            Assert.Equal("36.8", Col(a, "goods_price"));
            Assert.Equal("36.8", GridRow(main, a).Cells[4].Value);

            main.btn_kucun.PerformClick();
            var stock = Application.OpenForms.OfType<WeiDian.Edit_Kuncun>().Single();
            Check(stock, "rb_newGongshi");
            TestEnv.Find<TextBox>(stock, "txt_Gongshi").Text = "30";
            TestEnv.Find<Button>(stock, "btn_Edit").PerformClick();
            Assert.Equal("40", Col(a, "total_kucun"));
            Assert.Equal("40", GridRow(main, a).Cells[5].Value);
            Assert.Equal(sku("红色", "36.8", "36.8", "34") + FG2 + sku("蓝色", "36.8", "36.8", "36"), Col(a, "goods_sku"));
            Assert.Equal(sku("白色", "--", "--", "--"), Col(b, "goods_sku"));
            GridRow(main, b).Cells[0].Value = false;

            main.btn_fabu.PerformClick();
            var fabu = Application.OpenForms.OfType<issue_Goods>().Single();
            TestEnv.Find<ComboBox>(fabu, "cb_dpInfo").SelectedItem = "演示店铺A";
            var go = TestEnv.Find<Button>(fabu, "btn_fabu");
            TestEnv.CloseDialogs(() => { go.PerformClick(); Assert.True(TestEnv.Pump(() => !TestEnv.Field<Thread>(fabu, "trd").IsAlive && go.Enabled, 30000)); });
            var item = TestEnv.Shopee.Items.Single(i => i.ItemId.ToString() == Col(a, "issue_result"));
            Assert.Equal(new[] { "红色_M:36.8:34", "蓝色_M:36.8:36" }, item.Variations.Select(v => v.Name + ":" + v.Price + ":" + v.Stock));
        }

        [Fact]
        public void Other_TakesCategoryAttributesFreightAndShopCategoriesChosenOnForm1FromTheShop()
        {
            int a = AddGoods("上衣一", "10", "1"), b = AddGoods("上衣二", "10", "1");
            Form1 main = MainWithChecked(a, b);
            main.btn_load_other.PerformClick();
            main.cb_fenlei.SelectedItem = main.cb_fenlei.Items.Cast<string>().Single(s => s.StartsWith("女装|上衣|1001|"));
            Assert.Contains(main.dgv_shuxing.Rows.Cast<DataGridViewRow>(), r => r.Cells[0].Value.ToString() == "品牌");
            var brand = main.dgv_shuxing.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].Value.ToString() == "品牌");
            brand.Cells[1].Value = "无品牌";
            main.GetType().GetMethod("dgv_shuxing_CellEndEdit", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(main, new object[] { main.dgv_shuxing, new DataGridViewCellEventArgs(1, brand.Index) });
            main.cb_yunfei.SelectedItem = "黑猫宅急便|30001";
            Assert.DoesNotContain("全家便利商店|30007", main.cb_yunfei.Items.Cast<string>());
            main.clb_dpfenlei.SetItemChecked(main.clb_dpfenlei.Items.IndexOf("热销推荐|7002"), true);

            main.btn_other.PerformClick();
            var other = Application.OpenForms.OfType<WeiDian.Edit_Other>().Single();
            Check(other, "cb_goodsFenlei"); Check(other, "cb_yunfeimoban"); Check(other, "cb_shuxing"); Check(other, "cb_DianPuFenlei");
            TestEnv.CloseDialogs(() => TestEnv.Find<Button>(other, "btn_Bianji").PerformClick());
            foreach (int id in new[] { a, b })
            {
                Assert.Equal("1001", Col(id, "goods_fenlei_id"));
                Assert.Equal("黑猫宅急便|30001", Col(id, "yunfei_moban_name"));
                Assert.Equal("品牌:无品牌", Col(id, "goods_property"));
                Assert.Equal("7002", Col(id, "dianpu_fenlei_id"));
            }
            DataGridViewRow row = GridRow(main, a);
            Assert.StartsWith("女装|上衣|1001|", row.Cells[9].Value.ToString());
            Assert.Equal("黑猫宅急便|30001", row.Cells[10].Value);
            Assert.Equal("品牌:无品牌", row.Cells[14].Value);
        }

        [Fact]
        public void SkuPicturesAndResize_OpenWithTheCheckedGoods()
        {
            int a = AddGoods("带图商品", "10", "1");
            SQLiteHelper.ExecuteSql("update goods set goods_master_map=@m, goods_sku_map=@s where id=@id", new List<SQLiteParameter> {
                new SQLiteParameter("@m", "http://127.0.0.1/m1.jpg*M*-*FG2*http://127.0.0.1/m2.jpg"), new SQLiteParameter("@s", "http://127.0.0.1/s1.jpg"), new SQLiteParameter("@id", a) }, Db);
            Form1 main = MainWithChecked(a);

            // its pictures cannot be had: the SKU editor says so
            Assert.Single(TestEnv.CloseDialogs(() => main.btn_sku.PerformClick()));
            var sku = Application.OpenForms.OfType<custom_goods>().Single();
            Assert.Equal(a.ToString(), Form1.Tag_dr_cugoods.ItemArray[0].ToString());
            // 视频演示链接：一个记下网址的 xdg-open 替身在 PATH 最前
            string bin = Path.Combine(TestEnv.Dir, "fakebin-sku"), log = Path.Combine(TestEnv.Dir, "xdg-open-sku.log"), path = Environment.GetEnvironmentVariable("PATH");
            Directory.CreateDirectory(bin);
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" > '" + log + "'\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            var link = TestEnv.Find<LinkLabel>(sku, "linkLabel6");
            try
            {
                typeof(LinkLabel).GetMethod("OnLinkClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
                Assert.True(TestEnv.Pump(() => File.Exists(log) && File.ReadAllText(log).Trim() != ""));
                Assert.Equal("http://www.video.example/singlePage.html?positionkey=274", File.ReadAllText(log).Trim());
            }
            finally { Environment.SetEnvironmentVariable("PATH", path); }

            main.btn_tupian.PerformClick();
            var img = Application.OpenForms.OfType<EditImg>().Single();
            Assert.Equal(new[] { "http://127.0.0.1/m1.jpg", "http://127.0.0.1/m2.jpg" }, Form1.list_ZhuTu_kelong);
            Assert.Equal(new[] { "http://127.0.0.1/s1.jpg" }, Form1.list_SKUTu_kelong);
            img.addRows("主图", "/tmp/a.jpg");
            img.addRows("SKU图", "/tmp/b.jpg");
            Form1.list_ZhuTu.Add("/tmp/a.jpg");
            img.clearImg_list("主图");
            Assert.Equal(new[] { "SKU图" }, main.lv_img.Items.Cast<ListViewItem>().Select(i => i.Text));
            Assert.Empty(Form1.list_ZhuTu);
            img.clearAllImg_list();
            Assert.Empty(main.lv_img.Items);

            main.btn_xiutu.PerformClick();
            Assert.Single(Application.OpenForms.OfType<Fm_xiutu>());
        }
    }
}
