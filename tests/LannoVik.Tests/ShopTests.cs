using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LannoVik;
using LannoVik.common;
using LannoVik.method;
using Xunit;

namespace LannoVik.Tests
{
    public class ShopTests
    {
        public ShopTests() { TestEnv.Init(); }

        private static DataTable Shops() => SQLiteHelper.QueryData("select * from Dp_Info", Helper.GetValue("Dp_DbName"));

        private static ListViewItem Row(ListView lv, string dpId) => lv.Items.Cast<ListViewItem>().First(i => i.SubItems[2].Text == dpId);

        private static void Invoke(object form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
        }

        /// <summary>Opens the shop manager from Form1, as the user does.</summary>
        private static (Form1, DianPuGuanLi) OpenManager()
        {
            var main = new Form1();
            main.Show();
            main.btn_DianPu.PerformClick();
            Application.DoEvents();
            return (main, Application.OpenForms.OfType<DianPuGuanLi>().Last());
        }

        /// <summary>Lets ShouQuan work through the stand-in's authorisation page; other dialogs are closed.</summary>
        private static List<string> Authorise(Action click)
        {
            DateTime start = DateTime.Now;
            return TestEnv.CloseDialogs(click, f => f is ShouQuan && (DateTime.Now - start).TotalSeconds < 20);
        }

        private static void AddShop()
        {
            var (main, dp) = OpenManager();
            Authorise(() => TestEnv.Find<Button>(dp, "btn_addDp").PerformClick());
            dp.Dispose(); main.Dispose();
        }

        [Fact]
        public void AddShop_AuthorisesTheStandInShop()
        {
            SQLiteHelper.CUDData("delete from Dp_Info", Helper.GetValue("Dp_DbName"));
            var (main, dp) = OpenManager();
            Authorise(() => TestEnv.Find<Button>(dp, "btn_addDp").PerformClick());
            ListView lv = TestEnv.Find<ListView>(dp, "dgv_DianPu");
            ListViewItem item = Row(lv, "220001");
            Assert.Equal("演示店铺A", item.SubItems[1].Text);
            Assert.Equal("已授权", item.SubItems[4].Text);
            DataRow row = Shops().Rows.Cast<DataRow>().Single(r => r["Dp_id"].ToString() == "220001");
            Assert.Equal("演示店铺A", row["Dp_no"]);
            Assert.Equal("1", row["ShouQuan_state"]);
            Assert.Equal("220001", Helper.GetValue("shop_id"));
            Assert.Equal("220001", Helper.GetValue("Dp_id"));
            Assert.Equal("演示店铺A", Helper.GetValue("Dp_Name"));
            // the cloud record goes to the vendor server, whose stand-in refuses it
            Assert.Contains(TestEnv.Vendor.Requests, r => r.Contains("shouquan_yun.php") && r.Contains("shopid=220001"));
            dp.Dispose(); main.Dispose();
        }

        [Fact]
        public void AddShop_RefusedByTheStandIn_KeepsTheActiveShop()
        {
            SQLiteHelper.CUDData("delete from Dp_Info where Dp_id='220001'", Helper.GetValue("Dp_DbName"));
            Helper.SaveValue("Dp_id", "220002"); Helper.SaveValue("shop_id", "220002"); Helper.SaveValue("Dp_Name", "演示店铺B");
            string key = Helper.GetValue("Key");
            Helper.SaveValue("Key", "not-the-partner-key");   // the stand-in refuses shop/get with error_auth
            try
            {
                // 220001 (the shop the page logs in as) first unknown, then listed but not active
                foreach (bool listed in new[] { false, true })
                {
                    if (listed) SQLiteHelper.CUDData("insert into Dp_Info(Dp_id,Dp_no,ShouQuan_state) values('220001','演示店铺A','1')", Helper.GetValue("Dp_DbName"));
                    var (main, dp) = OpenManager();
                    // the authorisation window stays open after the refusal's message, and is closed then
                    bool refused = false;
                    DateTime start = DateTime.Now;
                    var texts = TestEnv.CloseDialogs(() => TestEnv.Find<Button>(dp, "btn_addDp").PerformClick(), f =>
                    {
                        if (!(f is ShouQuan)) { refused = true; return false; }
                        return !refused && (DateTime.Now - start).TotalSeconds < 20;
                    });
                    // the message is the marketplace's, not "success"
                    Assert.Contains(texts, t => t.Contains("店铺授权失败：Invalid partner_id or signature"));
                    Assert.Equal(new[] { "220002", "220002" }, new[] { Helper.GetValue("shop_id"), Helper.GetValue("Dp_id") });
                    Assert.Equal("当前店铺：演示店铺B", main.lbl_dianpu.Text);
                    Assert.Equal(listed, Shops().Rows.Cast<DataRow>().Any(r => r["Dp_id"].ToString() == "220001"));
                    dp.Dispose(); main.Dispose();
                }
            }
            finally { Helper.SaveValue("Key", key); }
        }

        [Fact]
        public void DoubleClick_MakesAKnownShopActive_AndSendsAnUnknownOneToAuthorisation()
        {
            AddShop();
            Helper.SaveValue("Dp_id", ""); Helper.SaveValue("Dp_Name", "");
            SQLiteHelper.CUDData("delete from Dp_Info where Dp_id='999999'", Helper.GetValue("Dp_DbName"));
            SQLiteHelper.CUDData("insert into Dp_Info(Dp_id,Dp_no,ShouQuan_state) values('999999','旧店铺','1')", Helper.GetValue("Dp_DbName"));
            var (main, dp) = OpenManager();
            ListView lv = TestEnv.Find<ListView>(dp, "dgv_DianPu");
            Row(lv, "220001").Selected = true;
            var texts = TestEnv.CloseDialogs(() => Invoke(dp, "dgv_DianPu_DoubleClick"));
            Assert.Empty(texts);
            Assert.Equal("220001", Helper.GetValue("Dp_id"));
            Assert.Equal("当前店铺：演示店铺A", main.lbl_dianpu.Text);
            Assert.Equal(System.Drawing.Color.Red, Row(lv, "220001").ForeColor);

            lv.SelectedItems.Clear();
            Row(lv, "999999").Selected = true;
            int authorised = TestEnv.Shopee.AuthorisedShops.Count;
            Authorise(() => Invoke(dp, "dgv_DianPu_DoubleClick"));
            // the authorisation page was opened again (and authorised the stand-in's shop)
            Assert.Equal(authorised + 1, TestEnv.Shopee.AuthorisedShops.Count);
            Assert.Equal("220001", Helper.GetValue("Dp_id"));
            dp.Dispose(); main.Dispose();
        }

        [Fact]
        public void RemoveShop_DeletesItsRow()
        {
            AddShop();
            var (main, dp) = OpenManager();
            ListView lv = TestEnv.Find<ListView>(dp, "dgv_DianPu");
            Row(lv, "220001").Selected = true;
            var texts = TestEnv.CloseDialogs(() => TestEnv.Find<Button>(dp, "btn_yichu").PerformClick());
            Assert.Contains(texts, t => t.Contains("店铺已移除"));
            Assert.DoesNotContain(Shops().Rows.Cast<DataRow>(), r => r["Dp_id"].ToString() == "220001");
            Assert.DoesNotContain(lv.Items.Cast<ListViewItem>(), i => i.SubItems[2].Text == "220001");
            Assert.Equal("", Helper.GetValue("shop_id"));
            dp.Dispose(); main.Dispose();
        }

        [Fact]
        public void MainWindowLabel_ShowsTheActiveShop_AfterAddingAndRemovingAShop()
        {
            SQLiteHelper.CUDData("delete from Dp_Info", Helper.GetValue("Dp_DbName"));
            Helper.SaveValue("Dp_id", "999999"); Helper.SaveValue("Dp_Name", "旧店铺");
            var (main, dp) = OpenManager();
            Assert.Equal("当前店铺：旧店铺", main.lbl_dianpu.Text);
            Authorise(() => TestEnv.Find<Button>(dp, "btn_addDp").PerformClick());
            Assert.Equal("当前店铺：演示店铺A", main.lbl_dianpu.Text);
            Row(TestEnv.Find<ListView>(dp, "dgv_DianPu"), "220001").Selected = true;
            TestEnv.CloseDialogs(() => TestEnv.Find<Button>(dp, "btn_yichu").PerformClick());
            Assert.Equal("当前店铺：", main.lbl_dianpu.Text);
            dp.Dispose(); main.Dispose();
        }

        [Fact]
        public void Groups_ForAYearlyUser_AndTheMembersOnlyMessageOtherwise()
        {
            AddShop();
            SQLiteHelper.CUDData("delete from Dp_Group", Helper.GetValue("FenZuDb"));
            GlobalParams.yearVip = "0"; GlobalParams.softtype = "0";
            var (main, dp) = OpenManager();
            var texts = TestEnv.CloseDialogs(() => TestEnv.Find<Button>(dp, "addZu").PerformClick());
            Assert.Contains(texts, t => t.Contains("至尊年费用户专享"));

            GlobalParams.yearVip = "1";
            ListView groups = TestEnv.Find<ListView>(dp, "lv_FenZuName");
            ListView shops = TestEnv.Find<ListView>(dp, "dgv_DianPu");
            TestEnv.Find<Button>(dp, "addZu").PerformClick();
            fm_AddFenZu add = Application.OpenForms.OfType<fm_AddFenZu>().Single();
            add.txt_name.Text = "台湾店";
            add.btn_save.PerformClick();
            string groupId = SQLiteHelper.QueryData("select id from Dp_Group where FenZu_Name='台湾店'", Helper.GetValue("FenZuDb")).Rows[0][0].ToString();
            Assert.Contains(groups.Items.Cast<ListViewItem>(), i => i.SubItems[1].Text == "台湾店");

            groups.Items.Cast<ListViewItem>().Single(i => i.Tag.ToString() == groupId).Selected = true;
            TestEnv.Find<Button>(dp, "XgZu").PerformClick();
            fm_AddFenZu rename = Application.OpenForms.OfType<fm_AddFenZu>().Single();
            Assert.Equal("台湾店", rename.txt_name.Text);
            rename.txt_name.Text = "马来店";
            rename.btn_save.PerformClick();
            Assert.Equal("马来店", SQLiteHelper.QueryData("select FenZu_Name from Dp_Group where id=" + groupId, Helper.GetValue("FenZuDb")).Rows[0][0]);

            groups.Items.Cast<ListViewItem>().Single(i => i.Tag.ToString() == groupId).Selected = true;
            Row(shops, "220001").Selected = true;
            TestEnv.Find<Button>(dp, "jiaruFenzu").PerformClick();
            Func<string> groupOfShop = () => Shops().Rows.Cast<DataRow>().Single(r => r["Dp_id"].ToString() == "220001")["GroupId"].ToString();
            Assert.Equal(groupId, groupOfShop());
            Assert.Equal("马来店", Row(shops, "220001").SubItems[5].Text);

            SQLiteHelper.CUDData("insert into Dp_Info(Dp_id,Dp_no,ShouQuan_state) values('220009','无组店铺','1')", Helper.GetValue("Dp_DbName"));
            groups.Items.Cast<ListViewItem>().Single(i => i.Tag.ToString() == groupId).Selected = true;
            TestEnv.Find<Button>(dp, "AnZuShow").PerformClick();
            Assert.Equal(new[] { "220001" }, shops.Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text));
            TestEnv.Find<Button>(dp, "All").PerformClick();
            Assert.Contains(shops.Items.Cast<ListViewItem>(), i => i.SubItems[2].Text == "220009");

            Row(shops, "220001").Selected = true;
            TestEnv.Find<Button>(dp, "YiChuFenzu").PerformClick();
            Assert.Equal("", groupOfShop());

            Row(shops, "220001").Selected = true;
            groups.Items.Cast<ListViewItem>().Single(i => i.Tag.ToString() == groupId).Selected = true;
            TestEnv.Find<Button>(dp, "jiaruFenzu").PerformClick();
            groups.Items.Cast<ListViewItem>().Single(i => i.Tag.ToString() == groupId).Selected = true;
            texts = TestEnv.CloseDialogs(() => TestEnv.Find<Button>(dp, "delZu").PerformClick(), answer: DialogResult.Yes);
            Assert.Contains(texts, t => t.Contains("已分配的项"));
            Assert.Equal(0, SQLiteHelper.QueryData("select * from Dp_Group", Helper.GetValue("FenZuDb")).Rows.Count);
            Assert.Equal("", groupOfShop());
            SQLiteHelper.CUDData("delete from Dp_Info where Dp_id='220009'", Helper.GetValue("Dp_DbName"));
            GlobalParams.yearVip = "";
            dp.Dispose(); main.Dispose();
        }

        [Fact]
        public void LoadAbout_ReadsCategoriesAttributesAndShopCategoriesFromTheShop()
        {
            Helper.SaveValue("shop_id", "220001");
            LoadAbout.list_All_fenlei.Clear();
            LoadAbout.Get_XiaPi_AllFenLei();
            Assert.Contains(LoadAbout.list_All_fenlei, s => s.StartsWith("女装|上衣|1001|"));
            Assert.Contains(LoadAbout.list_All_fenlei, s => s.StartsWith("居家生活|收纳整理|2002|"));
            var attrs = LoadAbout.LoadGoods_shuxing("1001");
            Assert.Contains(attrs.attributes, a => a.attribute_id == 11001 && a.attribute_name == "品牌" && a.is_mandatory);
            Assert.Equal(new[] { "新品上架|7001", "热销推荐|7002", "清仓特价|7003" }, LoadAbout.Load_Goods_Dp_fenlei());
        }

        [Fact]
        public void WrongSignature_GetsTheStandInsErrorAndTheFormShowsIt()
        {
            string key = Helper.GetValue("Key");
            Helper.SaveValue("Key", "wrong-key");
            try
            {
                List<string> texts = null;
                string result = null;
                texts = TestEnv.CloseDialogs(() => result = DianPuGuanLi.GetShopeeDPInfo("220001"));
                Assert.Equal("error", result);
                Assert.Contains(texts, t => t.Contains("签名错误"));
            }
            finally { Helper.SaveValue("Key", key); }
        }
    }
}
