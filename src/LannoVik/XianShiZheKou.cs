/*
 * Manages the products of a Shopee time-limited discount through the partner API v1. It lists
 * discounts that have not ended into the combo box, loads either the products in the chosen
 * discount or shop products that are in no discount, and adds the checked ones to the discount or
 * removes them from it. Each request builds a JSON body carrying partner id, shop id and
 * timestamp, signs the string url|body with the stored Key, and posts it. Product loading runs on
 * a background thread that adds one UserControl2 per product to the flow panel, and the stop
 * button pauses that thread through a ManualResetEvent. Loading and batch setting both read the
 * discount id from the combo text, where it is the second-to-last '|' field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using ICSharpCode.SharpZipLib.Zip;
using Ionic.Zip;
using LannoVik.common;
using LannoVik.Model.MoGuJie;
using HttpHelper = LannoVik.common.HttpHelper;
using GoodsDataItem = LannoVik.Model.MoGuJie.GoodsDataItem;
using Model = LannoVik.Model;
using LannoVik.Model.Attr;
using LannoVik.Model.Shopee.discount;

namespace LannoVik
{
    public partial class XianShiZheKou : Form
    {
        /// <summary>
        /// Products found by the latest load. It is cleared on the UI thread before a load starts
        /// and filled on the load thread.
        /// </summary>
        List<GoodsDataItem> list_items2 = new List<GoodsDataItem>();
        /// <summary>
        /// The current load thread. Each DoThread call replaces it, and the loop compares itself to
        /// it so that an older thread can tell it has been superseded.
        /// </summary>
        private Thread trd;
        private ManualResetEvent trd_go = new ManualResetEvent(true);//停止加载时暂停加载线程（代替 Thread.Suspend/Resume，Mono 下挂起的线程使程序无法退出）

        public XianShiZheKou()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 加载折扣列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_jiazai_Click(object sender, EventArgs e)
        {
            // Refreshes the discount list, then picks the batch operation that matches the display
            // mode: products not yet discounted can only be added, and products in the discount
            // can only be removed.
            GetDiscount();
            if (rb_weidazhe.Checked)
            {
                rbpiliangdazhe.Checked = true;
            }
            if (rb_dazhezhong.Checked)
            {
                rbpiliangyichu.Checked = true;
            }
        }

        /// <summary>
        /// Fills zhekoubox with discounts whose end_time has not yet passed. Each entry's display
        /// text is name|discount_id|counter, and the counter is also its value.
        /// </summary>
        private void GetDiscount()
        {
            int jishu = 0;
            string url3 = "https://partner.shopeemobile.com/api/v1/discounts/get";
            // Asks for every status, but only for the first page: offset 0 with 100 entries.
            string data2 = "{\"discount_status\":\"ALL\",\"pagination_offset\":0,\"pagination_entries_per_page\":100,\"partner_id\":" + Helper.GetValue("PartnerID") + ",\"shopid\":" + Helper.GetValue("shop_id") + ",\"timestamp\":" + Helper.GetTimeStamp() + "}";
            string basestring2 = url3 + "|" + data2;
            string key2 = Helper.GetValue("Key");
            string sign2 = MoGuJieHelper.sha256_HMAC(basestring2, key2);
            string res2 = HttpHelper.post_shopee(url3, sign2, data2);
            Model.Shopee.discount.Rootobject rooobj = JsonConvert.DeserializeObject<Model.Shopee.discount.Rootobject>(res2);
            List<AttrModel2> list_attr = new List<AttrModel2>();
            // When the response has no discount array, list_attr stays empty and the combo box
            // keeps whatever it showed before.
            if (rooobj.discount != null)
            {
                for (int i = 0; i < rooobj.discount.Length; i++)
                {
                    // The counter advances for every discount, ended ones included, so value ids
                    // can skip numbers. With three discounts where the second has ended, the
                    // entries get ids "1" and "3".
                    jishu++;
                    AttrModel2 attr = new AttrModel2();
                    int endtime = rooobj.discount[i].end_time;
                    int current_time = Convert.ToInt32(Helper.GetTimeStamp());
                    // Compares the two values as Unix seconds. A discount ending in this very
                    // second is still listed.
                    if (endtime >= current_time)
                    {
                        attr.value_id = jishu.ToString();
                        attr.value_name = rooobj.discount[i].discount_name + "|" + rooobj.discount[i].discount_id + "|" + jishu.ToString();
                        list_attr.Add(attr);
                    }
                }
            }
            // The DataSource is assigned only when at least one active discount exists.
            if (list_attr.Count > 0)
            {
                zhekoubox.DataSource = list_attr;
                zhekoubox.ValueMember = "value_id";
                zhekoubox.DisplayMember = "value_name";
            }
        }

        private void XianShiZheKou_Load(object sender, EventArgs e)
        {
            // Chooses the window icon from the "custom" setting, 0, 1 or 2. Any other value keeps
            // the icon from the form resources. The discount list is then loaded so the combo box
            // is ready before the first product load.
            if (Helper.GetValue("custom") == "0")
            {
                this.Icon = Properties.Resources.bitbug_favicon;
            }
            else if (Helper.GetValue("custom") == "1")
            {
                this.Icon = Properties.Resources.bitbug_favicon_xiaolongxia;
            }
            else if (Helper.GetValue("custom") == "2")
            {
                this.Icon = Properties.Resources.bitbug_favicon_tjb;
            }
            GetDiscount();
        }


        /// <summary>
        /// 加载商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Jiazaishangpin_Click(object sender, EventArgs e)
        {
            // When softtype is "1", a notice is shown and nothing is loaded.
            if (GlobalParams.softtype == "1")
            {
                Helper.TiShiShengTu_Show();
                return;
            }
            // The load button stays disabled for the whole load. button2_Click uses that disabled
            // state to tell that a load is running, and the load thread enables the button again
            // when it ends.
            btn_Jiazaishangpin.Enabled = false;
            list_items2.Clear();
            flowLayoutPanel1.Controls.Clear();
            DoThread();
        }
         /// <summary>
        /// 开启线程
        /// </summary>
        private void DoThread()
        {
            // trd is assigned before Set is called. Any older thread released by Set therefore
            // already sees the new trd at its identity check and returns instead of adding more
            // controls.
            trd = new Thread(new ThreadStart(() => TheadLoadGoods()));
            trd_go.Set();
            trd.IsBackground = true;
            trd.Start();
        }
        /// <summary>
        /// 线程方法
        /// </summary>
        private void TheadLoadGoods()
        {
            // Picks the API filter from the display radios. If neither is checked, state stays
            // empty, and GetItems_model2 treats that like "2" (products in the discount).
            list_items2.Clear();
            string state = "";
            if (rb_weidazhe.Checked)
            {
                state = "1";
            }
            else if (rb_dazhezhong.Checked)
            {
                state = "2";
            }
            try
            {
                // The network calls run here, off the UI thread. Any exception from fetching,
                // parsing or an image download ends the whole load, shows its message and
                // re-enables the load button.
                List<GoodsDataItem> list2 = GetItems_model2(state);
                list_items2.AddRange(list2);
                if (list_items2.Count > 0)
                {
                    for (int j = 0; j < list_items2.Count; j++)
                    {
                        // Blocks while the stop button has reset trd_go. The product being
                        // processed when stop was pressed still finishes.
                        trd_go.WaitOne();
                        if (Thread.CurrentThread != trd) return;//已停止，又开始了新的加载
                        UserControl2 uc2 = new UserControl2();
                        uc2.isGouXuan = true;
                        // Only products with an http or https image get a title, picture, Tag and
                        // check handler. Other products are added as empty controls with no Tag,
                        // and IsChanged and button3_Click skip any control whose Tag is null.
                        if (list_items2[j].image.Contains("http://") || list_items2[j].image.Contains("https://"))
                        {
                            uc2.Text = "(" + (j + 1).ToString() + ")" + list_items2[j].title;

                            WebRequest wr = WebRequest.Create(HttpHelper.SiteUrl(list_items2[j].image));
                            wr.Method = "GET";
                            HttpWebResponse myhwr = null;
                            myhwr = (HttpWebResponse)wr.GetResponse();
                            StreamReader myreader = new StreamReader(myhwr.GetResponseStream(), Encoding.UTF8);
                            Stream phtoto = new MemoryStream();
                            // The picture is copied into a MemoryStream and rewound before
                            // Image.FromStream. The Image then reads from the memory copy, not
                            // from the response stream closed on the line above.
                            myhwr.GetResponseStream().CopyTo(phtoto);
                            myhwr.Close();
                            phtoto.Position = 0;
                            uc2.Image = System.Drawing.Image.FromStream(phtoto);



                            uc2.Tag = list_items2[j];
                            uc2.CheckedChanged += new EventHandler(Uc2_CheckedChanged);
                        }
                        AddKJDelegate A = new AddKJDelegate(addControl);
                        // Invoke waits until the UI thread has added the control. Controls
                        // therefore appear in list order, each before its progress update.
                        flowLayoutPanel1.Invoke(A, new object[] { uc2 });
                        // Reports progress 1-based. The last product gives Run(total, total),
                        // which fills the bar.
                        Run(j + 1, list_items2.Count);
                    }
                    // The button belongs to the UI thread; a closed window has no handle to post to.
                    if (this.IsHandleCreated) this.BeginInvoke(new Action(() => btn_Jiazaishangpin.Enabled = true));
                }
                else
                {
                    // This message is also shown when no discount is selected, because
                    // GetItems_model2 then returns an empty list.
                    MessageBox.Show("未能筛选到您填写的关键字的商品，请尝试换个关键字重新筛选！");
                    if (this.IsHandleCreated) this.BeginInvoke(new Action(() => btn_Jiazaishangpin.Enabled = true));
                }
            }
            catch (Exception oe)
            {
                MessageBox.Show(oe.Message);
                if (this.IsHandleCreated) this.BeginInvoke(new Action(() => btn_Jiazaishangpin.Enabled = true));
            }
        }
        /// <summary>
        /// Runs on the UI thread through Run. For example, (3, 10) appends "正在加载第3/10个商品".
        /// </summary>
        void txtshow(int s, int total)
        {
            txtLoadJd.AppendText("正在加载第" + s + "/" + total + "个商品" + "\r\n");
        }
        void pbshow(int s, int total)
        {
            // Maximum is set before Value, so Value never goes past it: with s=3 and total=10 the
            // bar reads 3 of 10.
            pb_Jindu.Maximum = total;
            pb_Jindu.Value = s;
        }
        delegate void AddKJDelegate(UserControl2 u2);
        void addControl(UserControl2 uc2)
        {
            this.flowLayoutPanel1.Controls.Add(uc2);
        }
        delegate void MyDelegate(int s, int total);
        /// <summary>
        /// Posts both updates with BeginInvoke, so the load thread does not wait for the UI. An
        /// update is dropped when its control has no handle yet.
        /// </summary>
        void Run(int s, int total)
        {
            MyDelegate md = new MyDelegate(txtshow);
            if (this.txtLoadJd.IsHandleCreated)
                this.txtLoadJd.BeginInvoke(md, new object[] { s, total });
            MyDelegate md1 = new MyDelegate(pbshow);
            if (this.pb_Jindu.IsHandleCreated)
                this.pb_Jindu.BeginInvoke(md1, new object[] { s, total });
        }
        /// <summary>
        /// 每个商品的勾选事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Uc2_CheckedChanged(object sender, EventArgs e)
        {
            // Runs for every check change on a loaded product. It reads the Tag only while
            // isChanged is set.
            UserControl2 uc2 = (UserControl2)sender;
            if (uc2.isChanged)
            {
                string s = uc2.Tag.ToString();
            }
        }
        /// <summary>
        /// 根据状态加载未添加到活动上的商品
        /// </summary>
        /// <param name="dazhe_state">1是未添加  2是添加的</param>
        /// <returns></returns>
        public List<GoodsDataItem> GetItems_model2(string dazhe_state)
        {
            List<GoodsDataItem> items = new List<GoodsDataItem>();
            List<string> list_item1 = new List<string>();
            List<string> list_item2 = new List<string>();
            List<string> list_productid = new List<string>();
            List<string> list_item3 = new List<string>();
            List<string> list_item4 = new List<string>();
            if (!string.IsNullOrEmpty(zhekoubox.Text))
            {
                list_item1.Clear();
                list_item2.Clear();
                list_productid.Clear();
                list_item3.Clear();
                list_item4.Clear();
                string[] discountid_array = zhekoubox.Text.Split('|');
                // Counts from the end, so a discount name containing '|' still yields the id.
                // "Sale|1001|3" splits into three parts, and index 1 gives "1001".
                string discountid = discountid_array[discountid_array.Length - 2];
                string url3 = "https://partner.shopeemobile.com/api/v1/discount/detail";
                string data2 = "{\"discount_id\":" + discountid + ",\"pagination_offset\":0,\"pagination_entries_per_page\":100,\"partner_id\":" + Helper.GetValue("PartnerID") + ",\"shopid\":" + Helper.GetValue("shop_id") + ",\"timestamp\":" + Helper.GetTimeStamp() + "}";
                string basestring2 = url3 + "|" + data2;
                string key2 = Helper.GetValue("Key");
                string sign2 = shopeeApi.sha256_HMAC(basestring2, key2);
                string res2 = HttpHelper.HttpPostshopp(url3, "post", data2, "", sign2, "");
                Model.Shopee.discountdetail.Rootobject rooobj = JsonConvert.DeserializeObject<Model.Shopee.discountdetail.Rootobject>(res2);
                // In mode "1" the shop-wide scan runs only when the discount detail came back with
                // an items array. Otherwise list_item2 stays empty and nothing is returned.
                if (dazhe_state == "1")
                {
                    if (rooobj.items != null)
                    {
                        for (int x = 0; x < rooobj.items.Count(); x++)
                        {
                            list_item1.Add(rooobj.items[x].item_id.ToString());
                        }
                        //item 列表接口全部
                        string url4 = "https://partner.shopeemobile.com/api/v1/items/get";
                        // Lists only the first 100 shop items. Each one then costs its own
                        // item/get request to read its discount_id.
                        string data3 = "{\"pagination_offset\":0,\"pagination_entries_per_page\":100,\"partner_id\":" + Helper.GetValue("PartnerID") + ",\"shopid\":" + Helper.GetValue("shop_id") + ",\"timestamp\":" + Helper.GetTimeStamp() + "}";
                        string basestring4 = url4 + "|" + data3;
                        string key4 = Helper.GetValue("Key");
                        string sign4 = shopeeApi.sha256_HMAC(basestring4, key4);
                        string res4 = HttpHelper.HttpPostshopp(url4, "post", data3, "", sign4, "");
                        Model.MoGuJie.shopeegoodslist.Rootobject rooobj1 = JsonConvert.DeserializeObject<Model.MoGuJie.shopeegoodslist.Rootobject>(res4);
                        if (rooobj1.items != null)
                        {
                            for (int x = 0; x < rooobj1.items.Count(); x++)
                            {
                                string url5 = "https://partner.shopeemobile.com/api/v1/item/get";
                                string data4 = "{\"item_id\":" + rooobj1.items[x].item_id + ",\"partner_id\":" + Helper.GetValue("PartnerID") + ",\"shopid\":" + Helper.GetValue("shop_id") + ",\"timestamp\":" + Helper.GetTimeStamp() + "}";
                                string basestring5 = url5 + "|" + data4;
                                string key5 = Helper.GetValue("Key");
                                string sign5 = shopeeApi.sha256_HMAC(basestring5, key5);
                                string res5 = HttpHelper.HttpPostshopp(url5, "post", data4, "", sign5, "");
                                Model.MoGuJie.shopeegoodsdetail.Rootobject rooobj5 = JsonConvert.DeserializeObject<Model.MoGuJie.shopeegoodsdetail.Rootobject>(res5);
                                // A discount_id of "0" means the item is in no discount, so it is
                                // a candidate for adding.
                                if (rooobj5.item.discount_id.ToString() == "0")
                                {
                                    list_item2.Add(rooobj5.item.item_id.ToString());
                                }
                            }
                        }
                    }
                    list_productid = list_item2;
                }
                else
                {
                    if (rooobj.items != null)
                    {
                        for (int x = 0; x < rooobj.items.Count(); x++)
                        {
                            list_item2.Add(rooobj.items[x].item_id.ToString());
                        }
                    }
                    list_productid = list_item2;
                }
                // Each chosen id is fetched again with item/get to build the display record. Mode
                // "1" therefore makes two item/get calls per undiscounted product.
                if (list_productid.Count > 0)
                {
                    for (int x = 0; x < list_productid.Count; x++)
                    {
                        string url5 = "https://partner.shopeemobile.com/api/v1/item/get";
                        string data4 = "{\"item_id\":" + list_productid[x] + ",\"partner_id\":" + Helper.GetValue("PartnerID") + ",\"shopid\":" + Helper.GetValue("shop_id") + ",\"timestamp\":" + Helper.GetTimeStamp() + "}";
                        string basestring5 = url5 + "|" + data4;
                        string key5 = Helper.GetValue("Key");
                        string sign5 = shopeeApi.sha256_HMAC(basestring5, key5);
                        string res5 = HttpHelper.HttpPostshopp(url5, "post", data4, "", sign5, "");
                        Model.MoGuJie.shopeegoodsdetail.Rootobject goodsdetailobj = JsonConvert.DeserializeObject<Model.MoGuJie.shopeegoodsdetail.Rootobject>(res5);
                        if (goodsdetailobj.item != null)
                        {
                            GoodsDataItem gitem = new GoodsDataItem();
                            gitem.itemId = list_productid[x];
                            // Keeps only the first image, or an empty string when there are none.
                            // An empty string skips the picture branch in TheadLoadGoods.
                            gitem.image = goodsdetailobj.item.images?.FirstOrDefault() ?? "";
                            gitem.title = goodsdetailobj.item.name;
                            gitem.price = goodsdetailobj.item.price.ToString();
                            gitem.stock = goodsdetailobj.item.stock.ToString();
                            // Stores the variation ids so that a later add request can give every
                            // variation the discounted price.
                            gitem.variations = goodsdetailobj.item.variations.Select(v => v.variation_id.ToString()).ToList();
                            items.Add(gitem);
                        }
                    }
                }

            }
            return items;
        }

        /// <summary>
        /// 筛选结果
        /// </summary>
        /// <param name="list_old"></param>
        /// <param name="key_str"></param>
        /// <returns></returns>
        List<Model.MoGuJie.xianshizhekoumodel3> GetlistByKeyStr2(List<Model.MoGuJie.xianshizhekoumodel3> list_old, string key_str)
        {
            List<Model.MoGuJie.xianshizhekoumodel3> list_new = new List<Model.MoGuJie.xianshizhekoumodel3>();
            if (string.IsNullOrEmpty(key_str))
            {
                return list_old;
            }
            else
            {
                if (key_str == "1")
                {
                    if (list_old.Count > 0)
                    {
                        for (int n = 0; n < list_old.Count; n++)
                        {
                            if (list_old[n].discountType == null)
                            {
                                list_new.Add(list_old[n]);
                            }
                        }
                    }
                }
                else
                {
                    if (list_old.Count > 0)
                    {
                        for (int n = 0; n < list_old.Count; n++)
                        {
                            if (list_old[n].discountType != null)
                            {
                                list_new.Add(list_old[n]);
                            }
                        }
                    }
                }
                return list_new;
            }
        }


        private void button2_Click(object sender, EventArgs e)
        {
            // Acts only during a load. The load button is disabled only by the click that starts a
            // thread, so trd is set here.
            if (!btn_Jiazaishangpin.Enabled)
            {
                if (this.trd.IsAlive)
                {
                    // Pauses the load thread at its next WaitOne while the question is on screen,
                    // so it doesn't keep adding products in the meantime.
                    this.trd_go.Reset();
                    DialogResult dialogResult = MessageBox.Show("正在加载图片，现在停止有些图片将显示不出来，是否停止加载？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (dialogResult == DialogResult.Yes)
                    {
                        // On Yes, trd_go stays reset and the thread waits for good. The next
                        // DoThread call sets the event again, and that thread then exits at its
                        // identity check.
                        this.btn_Jiazaishangpin.Enabled = true;
                    }
                    else
                    {
                        // On No, the paused thread carries on from the product where it stopped.
                        this.trd_go.Set();
                    }
                }
            }
        }
        /// <summary>
        /// 是否有选择商品
        /// </summary>
        /// <returns></returns>
        bool IsChanged()
        {
            int siwtchss = 0;
            foreach (UserControl2 item in this.flowLayoutPanel1.Controls)
            {
                if (item.Tag != null)
                {
                    if (item.isChanged)
                    {
                        siwtchss = 1;
                        break;
                    }
                }
            }
            if (siwtchss == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        private void button3_Click(object sender, EventArgs e)
        {
            // A batch needs at least one checked product and a non-blank discount value. Each
            // checked product is sent in its own request, so one failure does not stop the rest.
            if (IsChanged())
            {
                if (!string.IsNullOrWhiteSpace(txt_zhekoujiage.Text))
                {

                    string[] discountid_array = zhekoubox.Text.Split('|');
                    string discountid = discountid_array[discountid_array.Length - 2];
                    // The add branch runs only when batch add is selected. Otherwise, including
                    // when neither operation is checked, the products are removed from the
                    // discount.
                    if (rbpiliangdazhe.Checked)
                    {
                        string voulestr = this.txt_zhekoujiage.Text;
                        DialogResult dialogResult = MessageBox.Show("亲，确定要立即批量添加这些商品吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dialogResult == DialogResult.Yes)
                        {
                            foreach (UserControl2 item in this.flowLayoutPanel1.Controls)
                            {
                                if (item.Tag != null)
                                {
                                    if (item.isChanged)
                                    {
                                        string shopid = "";
                                        GoodsDataItem itemdata = (GoodsDataItem)item.Tag;
                                        shopid = itemdata.itemId;
                                        string stock = itemdata.stock;
                                        //选择折扣添加商品  需要传的参数
                                        int purchase_limit = 0;
                                        string xgslstr = Helper.GetValue("xgshuliang");
                                        if (!string.IsNullOrEmpty(xgslstr))
                                        {
                                            purchase_limit = Convert.ToInt32(xgslstr);
                                            if (purchase_limit > Convert.ToInt32(stock))
                                            {
                                                purchase_limit = Convert.ToInt32(stock);
                                            }
                                        }
                                        else
                                        {
                                            purchase_limit = 1;
                                        }
                                        //折扣数值
                                        double zhekou_price = 0d;
                                        //单个物品的售价
                                        double spsj = Convert.ToSingle(itemdata.price);
                                        double dzqzhekoujia = double.Parse(this.txt_zhekoujiage.Text);
                                        // The text field holds a discount in tenths, such as 9.5.
                                        // With a price of 200, the promotion price is 200 × 0.95 =
                                        // 190.
                                        zhekou_price = spsj * (dzqzhekoujia / 10);
                                     

                                        string data1 = "";
                                        string data = "";
                                        string variationstr = "";
                                        variationstr = "[";

                                        // 每个规格一条；无规格的商品规格ID为0
                                        foreach (string variation_id in itemdata.variations.DefaultIfEmpty("0"))
                                            variationstr += "{\"variation_id\":" + variation_id + ",\"variation_promotion_price\":" + zhekou_price + "},";
                                        // Removes the comma left by the last entry. Two variations
                                        // 11 and 12 give
                                        // [{"variation_id":11,...},{"variation_id":12,...}].
                                        variationstr = variationstr.TrimEnd(',');
                                        variationstr += "]";
                                        data = "{\"discount_id\":" + discountid + ",\"items\":[{\"item_id\":" + shopid + ",\"variations\":" + variationstr + ",\"purchase_limit\":" + purchase_limit + "}],\"partner_id\":" + Helper.GetValue("PartnerID") + ",\"shopid\":" + Helper.GetValue("shop_id") + ",\"timestamp\":" + Helper.GetTimeStamp() + "}";
                                        string url4 = "https://partner.shopeemobile.com/api/v1/discount/items/add";
                                        string basestring4 = url4 + "|" + data;
                                        string key4 = Helper.GetValue("Key");
                                        string sign4 = shopeeApi.sha256_HMAC(basestring4, key4);
                                        string res4 = HttpHelper.post_shopee(url4, sign4, data);
                                        // A refused add leaves the product checked for another try.
                                        if (res4.Contains("\"error\""))
                                        {
                                            txtLoadJd.AppendText("商品：" + itemdata.itemId + "添加失败：" + res4 + "\r\n");
                                            continue;
                                        }
                                        // A product that succeeded is disabled and unchecked, so
                                        // running the batch again does not send it a second time.
                                        item.Enabled = false;
                                        item.isChanged = false;
                                        txtLoadJd.AppendText("商品：" + itemdata.itemId + "已添加" + "\r\n");
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        DialogResult dialogResult = MessageBox.Show("亲，确定要立即批量移出这些商品吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dialogResult == DialogResult.Yes)
                        {
                            foreach (UserControl2 item in this.flowLayoutPanel1.Controls)
                            {
                                if (item.Tag != null)
                                {
                                    if (item.isChanged)
                                    {
                                        string shopid = "";
                                        GoodsDataItem itemdata = (GoodsDataItem)item.Tag;
                                        shopid = itemdata.itemId;
                                        string url5 = "https://partner.shopeemobile.com/api/v1/discount/item/delete";
                                        // Removal deletes the whole product from the discount by
                                        // item_id alone. No variation list is sent.
                                        string data3 = "{\"discount_id\":" + discountid + ",\"item_id\":" + shopid + ",\"partner_id\":" + Helper.GetValue("PartnerID") + ",\"shopid\":" + Helper.GetValue("shop_id") + ",\"timestamp\":" + Helper.GetTimeStamp() + "}";
                                        string basestring3 = url5 + "|" + data3;
                                        string key5 = Helper.GetValue("Key");
                                        string sign5 = shopeeApi.sha256_HMAC(basestring3, key5);
                                        string res5 = HttpHelper.post_shopee(url5, sign5, data3);
                                        // A refused removal leaves the product checked and
                                        // enabled, so it is included again in the next batch.
                                        if (res5.Contains("\"error\""))
                                        {
                                            txtLoadJd.AppendText("商品：" + itemdata.itemId + "移出失败：" + res5 + "\r\n");
                                            continue;
                                        }
                                        item.Enabled = false;
                                        item.isChanged = false;
                                        txtLoadJd.AppendText("商品：" + itemdata.itemId + "已移出" + "\r\n");
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    MessageBox.Show("折扣价格不能为空,请填写折扣价格！");
                }
            }
            else
            {
                MessageBox.Show("您尚未选择任何商品，无法进行批量设置,请您重新选择商品！");
            }
        }

        private void btn_chuangjianhuodong_Click(object sender, EventArgs e)
        {
            // Opens the seller portal page for creating a discount. A new discount appears in the
            // combo box only after 加载活动 reloads the list.
            string url = "https://seller.shopee.tw/portal/marketing/discount/create";
            Helper.Open_Moren_url(url);
        }
    }
}
