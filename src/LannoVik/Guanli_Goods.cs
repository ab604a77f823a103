/*
 * Loads a shop's products from the Shopee partner API into a panel of checkable tiles, then lists,
 * delists or deletes the checked ones in bulk. The load button starts a background thread. That
 * thread fetches pages numbered up to 4 through GetItems_model2, narrows the products by title
 * keyword and price range, downloads each image and adds one tile per product on the UI thread,
 * reporting progress in txt_info and pb_Jindu. The static stop_state flag and the trd field, which
 * holds the newest load thread, decide when a running load gives up. The bulk button hands
 * Th_PL_Do to the UI thread, which reads each tile's check flag and Tag and calls unlistgoods or
 * Delgoodsinfo for each product. Every Shopee request is signed from the URL, a pipe and the JSON
 * body, using the stored Key.
 */
using LannoVik.common;
using LannoVik.Model;
using LannoVik.Model.GoodsGuanLi;
using LannoVik.Model.MoGuJie;
using LannoVik.Model.Shopee;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;

namespace LannoVik
{
    public partial class Guanli_Goods : Form
    {
        /// <summary>
        /// asc receives the form once on Load, through controllInitializeSize, and again on every
        /// SizeChanged, through controlAutoSize; those two handlers are where it is used.
        /// </summary>
        common.AutoSizeFormClass asc = new common.AutoSizeFormClass();

        /// <summary>
        /// list_items holds results of the model-items API; each load keeps the products it
        /// loads from the marketplace in its own list_items2.
        /// </summary>
        List<Model.GoodsGuanLi.Model_items> list_items = new List<Model_items>();

        List<spgoods> list_items3 = new List<spgoods>();

        public Guanli_Goods()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chooses the window icon from the stored custom setting. The values 0, 1 and 2 each pick
        /// a resource icon, and any other value keeps the icon the designer loaded. The setting is
        /// read again for each comparison. asc is given the form only after the icon is set.
        /// </summary>
        private void Guanli_Goods_Load(object sender, EventArgs e)
        {
            if (common.Helper.GetValue("custom") == "0")
            {
                this.Icon = Properties.Resources.bitbug_favicon;
            }
            else if (common.Helper.GetValue("custom") == "1")
            {
                this.Icon = Properties.Resources.bitbug_favicon_xiaolongxia;
            }
            else if (common.Helper.GetValue("custom") == "2")
            {
                this.Icon = Properties.Resources.bitbug_favicon_tjb;
            }
            asc.controllInitializeSize(this);
        }

        private void Guanli_Goods_AutoSizeChanged(object sender, EventArgs e)
        {
            asc.controlAutoSize(this);
        }

        /// <summary>
        /// The thread of the most recent load. DoThread assigns it before calling Start, so the new
        /// thread matches it at its first check, while any older load thread sees that it has been
        /// replaced.
        /// </summary>
        Thread trd;

       
        private void btn_Jiazai_Click(object sender, EventArgs e)
        {
            // Clears any earlier stop request. stop_state is static, so a flag left at 1 by a
            // previous stop would otherwise end this load at its first check.
            stop_state = 0;
            // When softtype is "1", only TiShiShengTu_Show runs and no load starts, so the load
            // button stays enabled.
            if (GlobalParams.softtype == "1")
            {
                common.Helper.TiShiShengTu_Show();
            }
            else
            {
                // The button stays disabled until the worker re-enables it: at the end of the
                // load, on a validation message, on an exception, or when the stop button is
                // pressed.
                btn_Jiazai.Enabled = false;
                list_items.Clear();
                // Old tiles are removed before the new load, so a bulk action only ever sees
                // products of the current load.
                flowLayoutPanel1.Controls.Clear();
                txt_info.Text = "";

                // The bulk choice follows what is loaded. On-sale products can only be delisted or
                // deleted, and delisted products can only be listed or deleted. rb_PL_Shanchu
                // stays enabled in both cases.
                if (rb_Chushou.Checked == true)//加载出售中的商品
                {
                    rb_PL_Shangjia.Enabled = false;
                    rb_PL_Xiajia.Enabled = true;
                    rb_PL_Xiajia.Checked = true;
                }
                else if (rb_Xiajia.Checked == true)//加载已下架的
                {
                    rb_PL_Xiajia.Enabled = false;
                    rb_PL_Shangjia.Enabled = true;
                    rb_PL_Shangjia.Checked = true;
                }

                DoThread();
            }
        }

        private void DoThread()
        {
            trd = new System.Threading.Thread(() => { TheadLoadGoods(); });
            trd.IsBackground = true;
            trd.Start();
        }

        private void TheadLoadGoods()
        {
            List<GoodsDataItem> list_items2 = new List<GoodsDataItem>();//每次加载用自己的列表
            string shangjia_state = "";
            SetButton ac = new SetButton(setbutton);
            // The radio buttons are read as the thread starts. GetItems_model2 receives
            // shangjia_state, but it reads rb_Chushou itself to choose its status filter.
            if (rb_Chushou.Checked == true)
            {
                shangjia_state = "1";
            }
            else if (rb_Xiajia.Checked == true)
            {
                shangjia_state = "2";
            }
            try
            {
                int yema1 = 0, yema2 = 0;
                // An empty page box counts as 0. Text that int.Parse rejects throws, and the catch
                // below shows its message.
                if (!string.IsNullOrEmpty(tb_yeShu1.Text.Trim(' ')))
                {
                    yema1 = int.Parse(tb_yeShu1.Text.Trim(' '));
                }
                if (!string.IsNullOrEmpty(tb_yeShu2.Text.Trim(' ')))
                {
                    yema2 = int.Parse(tb_yeShu2.Text.Trim(' '));
                }
                // The page range must run upward and end at 4 or lower; with 24 products per page,
                // that caps a load at 96 products before filtering. For example, 1 to 2 gives
                // pages "1" and "2", while 3 to 2 or 1 to 5 shows the page-number message. A start
                // of 0 is accepted, and GetItems_model2 maps both page 0 and page 1 to offset 0.
                if (yema1 <= yema2 && yema2 <= 4)
                {
                    List<string> list_yema = GetYema_list(yema1, yema2);

                    if (list_yema.Count > 0)
                    {
                        for (int i = 0; i < list_yema.Count; i++)
                        {
                            // stop_state is checked before each page request and before each
                            // product control is added. A stop therefore takes effect only between
                            // requests, and products already added stay on screen. A load that a
                            // newer load replaced (trd is no longer this thread) ends the same way.
                            if (stop_state == 1 || trd != Thread.CurrentThread)
                            { return; }

                            // Each page costs one list request plus one detail request for every
                            // product on it, all made before the stop flag is checked again.
                            List<Model.MoGuJie.GoodsDataItem> list_temp = GetItems_model2(shangjia_state, list_yema[i]);
                            list_items2.AddRange(list_temp);
                        }

                        // Filters run only after all pages are fetched: keyword first, then price.
                        // Each filter returns either a new list or the one it was given.
                        if (cb_BiaoTi_key.Checked == true)
                        {
                            if (!string.IsNullOrWhiteSpace(txt_key.Text))
                            {
                                // The key is trimmed of spaces only, and matching is
                                // case-sensitive because string.Contains compares ordinally.
                                list_items2 = GetlistByKeyStr2(list_items2, txt_key.Text.Trim(' '));
                            }
                            else
                            {
                                MessageBox.Show("关键字不能为空,请填写关键字！");
                                btn_Jiazai.Enabled = true;
                                return;
                            }
                        }

                        if (cb_jiagejiazai.Checked == true)
                        {
                            if (!string.IsNullOrWhiteSpace(txt_jiage1.Text) && !string.IsNullOrWhiteSpace(txt_jiage2.Text))
                            {
                                if (Convert.ToDouble(txt_jiage2.Text) < Convert.ToDouble(txt_jiage1.Text))
                                {
                                    MessageBox.Show("价格填写有误，请核对后重新填写！");
                                    btn_Jiazai.Enabled = true;
                                    return;
                                }
                                else
                                {
                                    list_items2 = GetlistBypriceStr2(list_items2, txt_jiage1.Text.Trim(' '), txt_jiage2.Text.Trim(' '));
                                }
                            }
                            else
                            {
                                MessageBox.Show("价格不能为空,请填写价格！");
                                btn_Jiazai.Enabled = true;
                                return;
                            }
                        }

                        // An empty list here shows the keyword message, whether the filters or the
                        // pages themselves left no products.
                        if (list_items2.Count > 0)
                        {
                            for (int i = 0; i < list_items2.Count; i++)
                            {
                                UserControl2 uc = new UserControl2();
                                uc.isGouXuan = true;

                                // Only products whose image holds an http or https address get a
                                // title, an image, a Tag and the change handler. Any other product
                                // still becomes a blank tile with a null Tag. IsChanged and
                                // Th_PL_Do skip such tiles, and the progress count still includes
                                // them.
                                if (list_items2[i].image.Contains("http://") || list_items2[i].image.Contains("https://"))
                                {
                                    // Tiles are numbered from 1 within the filtered list, so the
                                    // third product reads "(3)" followed by its title.
                                    uc.Text = "(" + (i + 1).ToString() + ")" + list_items2[i].title;

                                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(HttpHelper.SiteUrl(list_items2[i].image));
                                    request.Method = "GET";
                                    HttpWebResponse response = null;
                                    response = (HttpWebResponse)request.GetResponse();
                                    StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
                                    // The image body is copied into a MemoryStream and rewound to
                                    // 0 before Image.FromStream, which reads from the current
                                    // position and needs its stream to stay open for the image's
                                    // lifetime. The network response is closed right after the
                                    // copy.
                                    Stream responseStream = new MemoryStream();
                                    response.GetResponseStream().CopyTo(responseStream);
                                    response.Close();
                                    responseStream.Position = 0;

                                    uc.Image = Image.FromStream(responseStream);
                                    // Tag carries the GoodsDataItem from which the bulk action
                                    // later reads itemId.
                                    uc.Tag = list_items2[i];
                                    uc.CheckedChanged += Uc2_CheckedChanged;
                                }

                                if (stop_state == 1 || trd != Thread.CurrentThread)
                                { return; }
                                AddKJDelegate delg = new AddKJDelegate(addControl);
                                // Invoke waits until the UI thread has added the tile, so tiles
                                // appear in list order and each progress update below follows its
                                // own tile.
                                flowLayoutPanel1.Invoke(delg, uc);

                                // Progress is 1-based, so the last product reports total/total and
                                // fills the bar.
                                Run(i + 1, list_items2.Count);
                            }

                            // IsHandleCreated guards the Invoke, which cannot be marshalled once
                            // the window's handle has been destroyed.
                            if (this.IsHandleCreated)
                            {
                                this.Invoke(ac, btn_Jiazai, true);
                            }

                        }
                        else
                        {
                            MessageBox.Show("未能筛选到您填写的关键字的商品，请尝试换个关键字重新筛选！");
                            if (this.IsHandleCreated)
                            {
                                this.Invoke(ac, btn_Jiazai, true);
                            }
                        }
                    }
                }
                else
                {
                    MessageBox.Show("请填写正确的页码！");
                    pb_Jindu.Value = 0;
                    if (this.IsHandleCreated)
                    {
                        this.Invoke(ac, btn_Jiazai, true);
                    }
                    return;
                }
            }
            catch (Exception ex)
            {
                // The failure is shown and the load button comes back, unless the window is closed.
                if (this.IsHandleCreated)
                {
                    MessageBox.Show(ex.Message);
                    this.Invoke(ac, btn_Jiazai, true);
                }
            }
        }

        /// <summary>
        /// Delegate type used with Invoke so the worker thread can set a button's Enabled state on
        /// the UI thread.
        /// </summary>
        private delegate void SetButton(Button btn, bool SyState);
        private void setbutton(Button btn, bool systate)
        {
            btn.Enabled = systate;
        }

        private void Uc2_CheckedChanged(object sender, EventArgs e)
        {
            UserControl2 uc = (UserControl2)sender;
            if (uc.isChanged == true)
            {
                string tag = uc.Tag.ToString();
            }
        }

        /// <summary>
        /// Delegate type used with Invoke so each tile is added on the panel's own thread.
        /// </summary>
        private delegate void AddKJDelegate(UserControl2 u2);
        private void addControl(UserControl2 uc2)
        {
            flowLayoutPanel1.Controls.Add(uc2);
        }

        private delegate void MyDelegate(int s, int total);

        /// <summary>
        /// Both updates are posted with BeginInvoke, so the worker queues them and carries on
        /// without waiting. Each update is skipped while its control has no handle.
        /// </summary>
        private void Run(int s, int total)
        {
            MyDelegate tDelegate = new MyDelegate(txtshow);
            if (txt_info.IsHandleCreated)
                txt_info.BeginInvoke(tDelegate, s, total);

            MyDelegate tDelegate2 = new MyDelegate(pbshow);
            if (pb_Jindu.IsHandleCreated)
                pb_Jindu.BeginInvoke(tDelegate2, s, total);
        }

        #region API接口加载商品函数

        /// <summary>
        /// 这是API接口，把小店ID传过来，得到的存放商品的链表
        /// </summary>
        /// <param name="shop_id"></param>
        /// <returns></returns>
        public List<spgoods> GetShopeegoodsinfo(string shop_id)
        {
            string html = "";
            List<spgoods> list = new List<spgoods>();
            string encoded = "";
            // Asks the list endpoint for one page of 100 products starting at offset 0. The
            // timestamp is taken once and reused for every detail call below.
            string url = "https://partner.shopeemobile.com/api/v1/items/get";
            string partner_id = common.Helper.GetValue("PartnerID");
            string timestamp = common.Helper.GetTimeStamp();
            string body = "{\"pagination_offset\":0,\"pagination_entries_per_page\":100,\"partner_id\":" + partner_id + ",\"shopid\":" + shop_id + ",\"timestamp\":" + timestamp + "}";
            // The signed string is the URL, a pipe and the body text passed to post_shopee.
            // Example: url|{"pagination_offset":0,...}.
            string baseString = url + "|" + body;
            string apiKey = common.Helper.GetValue("Key");
            encoded = sha256_HMAC(baseString, apiKey);
            html = common.HttpHelper.post_shopee(url, encoded, body);
            shopeegoodslist.Rootobject root = JsonConvert.DeserializeObject<shopeegoodslist.Rootobject>(html);
            if (root.request_id != null)//比如连接api失败就直接返回空list
            {
                string itemid = "";
                for (int i = 0; i < root.items.Count(); i++)
                {
                    spgoods goods = new spgoods();
                    itemid = root.items[i].item_id.ToString();

                    url = "https://partner.shopeemobile.com/api/v1/item/get";
                    body = "{\"item_id\":" + itemid + ",\"partner_id\":" + partner_id + ",\"shopid\":" + shop_id + ",\"timestamp\":" + timestamp + "}";
                    baseString = url + "|" + body;
                    encoded = sha256_HMAC(baseString, apiKey);
                    html = common.HttpHelper.post_shopee(url, encoded, body);
                    shopeegoodsdetail.Rootobject root2 = JsonConvert.DeserializeObject<shopeegoodsdetail.Rootobject>(html);

                    // A product whose detail reply has no item is left out. goodsurl stays unset
                    // when the item has no images.
                    if (root2.item != null)
                    {
                        goods.goodstitle = root2.item.name;
                        goods.goodsprice = root2.item.price.ToString();
                        goods.goodsid = itemid;
                        if (root2.item.images.Count() > 0)
                        {
                            goods.goodsurl = root2.item.images[0];
                        }
                        list.Add(goods);
                    }
                }
            }
            return list;
        }

        private void txtshow(int s, int total)
        {
            txt_info.AppendText("正在加载第" + s + "/" + total + "个商品\r\n");
        }

        private void pbshow(int s, int total)
        {
            // Maximum is set before Value because ProgressBar throws when Value exceeds Maximum.
            // For example, after a 10-product load, a 50-product load reporting 20 would throw if
            // Value were set first.
            pb_Jindu.Maximum = total;
            pb_Jindu.Value = s;
        }

        /// <summary>
        /// Returns the lowercase hex form of an HMAC-SHA256 of the message under the key, with both
        /// taken as UTF-8. The 32-byte hash becomes 64 characters, two per byte through "x2"; byte
        /// 10, for example, gives "0a".
        /// </summary>
        public static string sha256_HMAC(string message, string key)
        {
            try
            {
                UTF8Encoding encoding = new UTF8Encoding();
                Byte[] keyByte = encoding.GetBytes(key);
                Byte[] messageBytes = encoding.GetBytes(message);
                using (HMACSHA256 hmacsha256 = new HMACSHA256(keyByte))
                {
                    Byte[] hashMessage = hmacsha256.ComputeHash(messageBytes);
                    StringBuilder sbinary = new StringBuilder();
                    for (int i = 0; i < hashMessage.Length; i++)
                    {
                        sbinary.Append(hashMessage[i].ToString("x2"));
                    }
                    return sbinary.ToString();
                }
            }
            catch (Exception ex)
            {
                // On any exception, the message text is returned in place of the hex string, and
                // callers pass it on as the signature.
                return ex.Message;
            }
        }
        #endregion
        private void tb_yeShu1_KeyPress(object sender, KeyPressEventArgs e)
        {
            common.Helper.txtInputNum(e, tb_yeShu1);
        }

        private void tb_yeShu2_KeyPress(object sender, KeyPressEventArgs e)
        {
            common.Helper.txtInputNum(e, tb_yeShu2);
        }

        /// <summary>
        /// Queries through CallAPI.GetApis with the method name and three parameters. isShelf is 0
        /// when rb_Chushou is checked and 1 otherwise, and pageSize and page are fixed at 10 and 1.
        /// </summary>
        public List<Model.GoodsGuanLi.Model_items> GetItems_model(string shangjia_state, string yema)
        {
            List<Model.GoodsGuanLi.Model_items> list = new List<Model.GoodsGuanLi.Model_items>();
            string is_shelf = "";
            if (rb_Chushou.Checked == true)
            {
                is_shelf = "0";
            }
            else
            {
                is_shelf = "1";
            }
            Model.CallAPI callapi = new Model.CallAPI();
            string method = "xiaodian.item.onsale.get";
            List<Model.MoGuJie.BaseModel> listNew = new List<Model.MoGuJie.BaseModel>();
            Model.MoGuJie.BaseModel model = new Model.MoGuJie.BaseModel();
            model.name = "isShelf";
            model.value = is_shelf;
            listNew.Add(model);

            Model.MoGuJie.BaseModel m2 = new Model.MoGuJie.BaseModel();
            m2.name = "pageSize";
            m2.value = "10";
            listNew.Add(m2);

            Model.MoGuJie.BaseModel model2 = new Model.MoGuJie.BaseModel();
            model2.name = "page";
            model2.value = "1";
            listNew.Add(model2);

            string sign = callapi.GetApis(listNew, method);
            Model.GoodsGuanLi.Back_Guanli back_model = JsonConvert.DeserializeObject<Model.GoodsGuanLi.Back_Guanli>(sign);
            // Only status_code "0" with an empty status_reason counts as success; any other reply
            // gives an empty list.
            if (back_model.status.status_code == "0" && string.IsNullOrEmpty(back_model.status.status_reason))
            {
                list = back_model.result.items;
            }

            return list;
        }

        public List<GoodsDataItem> GetItems_model2(string shangjia_state, string yema)
        {
            List<GoodsDataItem> list = new List<GoodsDataItem>();
            string is_shelf = "";
            if (rb_Chushou.Checked == true)
            {
                is_shelf = "0";//查询商家出售中的商品
            }
            else
            {
                is_shelf = "1";//查询商家已下架的商品
            }

            // Pages are 1-based with 24 products each. Page 3 gives offset 48 and page 1 gives
            // offset 0; page 0 or below also gives 0, because only pages above 1 shift the offset.
            int pageSize1 = 24;
            int pageOffset1 = 0;
            if (Convert.ToInt32(yema) > 1)
            {
                pageOffset1 = 24 * (Convert.ToInt32(yema) - 1);
            }
            #region shopee API
            string url = "https://partner.shopeemobile.com/api/v1/items/get";
            // A fresh timestamp is taken here and again for each detail call. PartnerID and
            // shop_id go into the JSON as raw, unquoted text.
            string body = "{\"pagination_offset\":" + pageOffset1 + " ,\"pagination_entries_per_page\":" + pageSize1 + ",\"partner_id\": " + common.Helper.GetValue("PartnerID") + ",\"shopid\": " + common.Helper.GetValue("shop_id") + ",\"timestamp\":" + common.Helper.GetTimeStamp() + "}";

            string baseString = url + "|" + body;
            string encoded = common.shopeeApi.sha256_HMAC(baseString, common.Helper.GetValue("Key"));
            string html = common.HttpHelper.HttpPostshopp(url, "post", body, "", encoded, "");
            shopeegoodslist.Rootobject root = JsonConvert.DeserializeObject<shopeegoodslist.Rootobject>(html);
            // A reply whose items is null yields an empty list and makes no detail calls.
            if (root.items != null)
            {
                // Each listed product costs one detail call, so a full page of 24 products means
                // 25 requests.
                for (int j = 0; j < root.items.Length; j++)
                {
                    string url2 = "https://partner.shopeemobile.com/api/v1/item/get";
                    string body2 = "{\"item_id\":" + root.items[j].item_id + " ,\"partner_id\": " + common.Helper.GetValue("PartnerID") + ",\"shopid\": " + common.Helper.GetValue("shop_id") + ",\"timestamp\":" + common.Helper.GetTimeStamp() + "}";

                    string baseString2 = url2 + "|" + body2;
                    string encoded2 = common.shopeeApi.sha256_HMAC(baseString2, common.Helper.GetValue("Key"));
                    string html2 = HttpHelper.HttpPostshopp(url2, "post", body2, "", encoded2, "");
                    shopeegoodsdetail.Rootobject root2 = JsonConvert.DeserializeObject<shopeegoodsdetail.Rootobject>(html2);

                    GoodsDataItem item_new = new GoodsDataItem();
                    // The list call returns every product state, so the on-sale or delisted view
                    // is chosen here by the item's status. "NORMAL" products are kept when loading
                    // on-sale goods and "UNLIST" products when loading delisted ones. Any other
                    // status, or a reply without the item, is dropped.
                    if (is_shelf == "0")
                    {
                        if (root2.item?.status == "NORMAL")
                        {
                            item_new.itemId = root2.item.item_id.ToString();
                            item_new.title = root2.item.name;
                            // Takes the first image, or an empty string when there is none; an
                            // empty image later produces a blank tile.
                            item_new.image = root2.item.images?.FirstOrDefault() ?? "";
                            item_new.price = root2.item.price.ToString();
                            list.Add(item_new);
                        }
                    }
                    else
                    {
                        if (root2.item?.status == "UNLIST")
                        {
                            item_new.itemId = root2.item.item_id.ToString();
                            item_new.title = root2.item.name;
                            item_new.image = root2.item.images?.FirstOrDefault() ?? "";
                            item_new.price = root2.item.price.ToString();
                            list.Add(item_new);
                        }
                    }
                }
            }
            #endregion
            return list;
        }

        public List<spgoods> GetItems_model3()
        {
            // Reads shop_id from the stored settings and returns whatever GetShopeegoodsinfo
            // builds for it.
            string shop_id = common.Helper.GetValue("shop_id");
            //调用对应API函数
            List<spgoods> list = GetShopeegoodsinfo(shop_id);
            return list;
        }

        /// <summary>
        /// Builds the page numbers as strings with both ends included: 2 and 4 give "2", "3" and
        /// "4". A start above the end gives an empty list.
        /// </summary>
        public List<string> GetYema_list(int yema1, int yema2)
        {
            List<string> list = new List<string>();
            for (int i = yema1; i <= yema2; i++)
            {
                list.Add(i.ToString());
            }
            return list;
        }

        /// <summary>
        /// Static, so every Guanli_Goods window shares one flag. A stop pressed in one window also
        /// ends a load in another, and starting a load in any window clears the flag.
        /// </summary>
        public static int stop_state = 0;//0:表示正在加载；1：表示停止加载

        /// <summary>
        /// 停止加载按钮的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_stopJiazai_Click(object sender, EventArgs e)
        {
            // The load button comes back at once, before the worker has seen the flag. The worker
            // exits at its next check; if a new load starts in the meantime, trd is replaced and
            // the old thread exits too.
            btn_Jiazai.Enabled = true;
            try
            {
                stop_state = 1;
            }
            catch (Exception ex)
            {
            }
        }

        #region 批量操作筛选

        /// <summary>
        /// Keeps the products whose item_name contains key_str, matching case-sensitively and
        /// keeping the original order. An empty key returns list_old itself, not a copy.
        /// </summary>
        private List<Model.GoodsGuanLi.Model_items> GetlistByKeyStr(List<Model_items> list_old, string key_str)
        {
            List<Model_items> list_new = new List<Model_items>();
            if (string.IsNullOrEmpty(key_str))
            {
                return list_old;
            }

            if (list_old.Count > 0)
            {
                for (int i = 0; i < list_old.Count; i++)
                {
                    if (list_old[i].item_name.Contains(key_str) == true)
                    {
                        list_new.Add(list_old[i]);
                    }
                }
            }
            return list_new;
        }

        /// <summary>
        /// Same rule as GetlistByKeyStr, applied to title.
        /// </summary>
        private List<GoodsDataItem> GetlistByKeyStr2(List<GoodsDataItem> list_old, string key_str)
        {
            List<GoodsDataItem> list_new = new List<GoodsDataItem>();
            if (string.IsNullOrEmpty(key_str))
            {
                return list_old;
            }

            if (list_old.Count > 0)
            {
                for (int i = 0; i < list_old.Count; i++)
                {
                    if (list_old[i].title.Contains(key_str) == true)
                    {
                        list_new.Add(list_old[i]);
                    }
                }
            }
            return list_new;
        }

        private List<LannoVik.Model.MoGuJie.GoodsDataItem> GetlistBypriceStr2(List<GoodsDataItem> list_old, string price_str1, string price_str2)
        {
            // A bound without a decimal point gets ".0" appended, so "10" becomes "10.0". The
            // bounds and the product prices are then read with Convert.ToDecimal, and unreadable
            // text throws to the caller.
            if (price_str1.Contains("."))
            {

            }
            else
            {
                price_str1 += ".0";
            }
            if (price_str2.Contains("."))
            {

            }
            else
            {
                price_str2 += ".0";
            }

            List<GoodsDataItem> list_new = new List<GoodsDataItem>();
            if (string.IsNullOrEmpty(price_str1) && string.IsNullOrEmpty(price_str2))
            {
                return list_old;
            }

            if (list_old.Count > 0)
            {
                for (int i = 0; i < list_old.Count; i++)
                {
                    // Both bounds are inclusive: with 10.0 and 20.0, prices 10 and 20 are kept and
                    // 20.01 is dropped.
                    if ((Convert.ToDecimal(list_old[i].price) >= Convert.ToDecimal(price_str1)) && (Convert.ToDecimal(list_old[i].price) <= Convert.ToDecimal(price_str2)))
                    {
                        list_new.Add(list_old[i]);
                    }
                }
            }
            return list_new;
        }
        #endregion

        private void btn_Chuli_Click(object sender, EventArgs e)
        {
            // Same softtype gate as loading: "1" only calls TiShiShengTu_Show.
            if (GlobalParams.softtype == "1")
            {
                common.Helper.TiShiShengTu_Show();
            }
            else
            {
                // The bulk action reads and changes the product tiles, which belong to the UI
                // thread, so the background thread hands it to that thread.
                System.Threading.Thread trd2 = new System.Threading.Thread(() => { this.Invoke(new Action(Th_PL_Do)); });
                // Invoke blocks this helper thread until Th_PL_Do returns, and the API calls
                // inside it run on the UI thread, so the window waits on each request.
                trd2.IsBackground = true;
                trd2.Start();
            }
        }

        /// <summary>
        /// Returns true as soon as one tile with a Tag is checked; blank tiles, whose Tag is null,
        /// never count. The cast to UserControl2 holds because tiles reach the panel only through
        /// addControl.
        /// </summary>
        private bool IsChanged()
        {
            int haveItemIsChanged = 0;
            foreach (UserControl2 item in flowLayoutPanel1.Controls)
            {
                if (item.Tag != null)
                {
                    if (item.isChanged == true)
                    {
                        haveItemIsChanged = 1;
                        break;
                    }
                }
            }
            if (haveItemIsChanged == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private void Th_PL_Do()
        {
            // An empty shop_id stops the bulk action before any request and shows the
            // authorization message.
            string shop_id = common.Helper.GetValue("shop_id");
            if (!string.IsNullOrEmpty(shop_id))
            {
                if (IsChanged() == true)
                {
                    // Each branch asks for a Yes/No confirmation first, and No returns without
                    // touching any tile.
                    if (rb_PL_Shangjia.Checked == true)
                    {
                        DialogResult dr = MessageBox.Show("亲，确定要立即批量上架这些商品吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dr == DialogResult.Yes)
                        {
                            foreach (UserControl2 item in flowLayoutPanel1.Controls)
                            {
                                if (item.Tag != null)
                                {
                                    if (item.isChanged == true)
                                    {
                                        string shangxiajia_state = "false";//false表示上架，true表示下架
                                        string item_id = "";
                                        // The cast holds because only tiles with a Tag get this
                                        // far, and every Tag set during loading is a
                                        // GoodsDataItem.
                                        GoodsDataItem model = (GoodsDataItem)item.Tag;
                                        item_id = model.itemId;
                                        string back = unlistgoods(shop_id, item_id, shangxiajia_state);
                                        // A reply without a success list, or naming an error, leaves
                                        // the product checked for another try.
                                        if (!back.Contains("\"success\"") || back.Contains("error_description"))
                                        {
                                            txt_info.AppendText("商品：" + model.itemId + "上架失败：" + back + "\r\n");
                                            continue;
                                        }

                                        // A listed product's tile is disabled and unchecked, so a
                                        // later run does not send it again unless the menu checks
                                        // it.
                                        item.Enabled = false;
                                        item.isChanged = false;

                                        txt_info.AppendText("商品：" + model.itemId + "已上架\r\n");
                                    }
                                }
                            }
                        }
                        else
                        {
                            return;//已取消操作
                        }
                    }
                    else if (rb_PL_Xiajia.Checked == true)
                    {
                        DialogResult dr = MessageBox.Show("亲，确定要立即批量下架这些商品吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dr == DialogResult.Yes)
                        {
                            foreach (UserControl2 item in flowLayoutPanel1.Controls)
                            {
                                if (item.Tag != null)
                                {
                                    if (item.isChanged == true)
                                    {
                                        string shangxiajia_state = "true";//false表示上架，true表示下架
                                        string item_id = "";
                                        GoodsDataItem model = (GoodsDataItem)item.Tag;
                                        item_id = model.itemId;
                                        string back = unlistgoods(shop_id, item_id, shangxiajia_state);
                                        // Unlike listing, the tile is disabled and unchecked
                                        // before the reply is read, so a failed product also drops
                                        // out of later runs unless it is checked again from the
                                        // menu.
                                        item.Enabled = false;
                                        item.isChanged = false;
                                        // Any reply containing error_description is reported as
                                        // the product being in an activity. A reply without
                                        // "success" is shown raw, and anything else counts as
                                        // delisted.
                                        if (back.Contains("error_description"))
                                        {
                                            txt_info.AppendText("商品：" + model.itemId + "处于活动中，不能下架\r\n");
                                        }
                                        else if (!back.Contains("\"success\""))
                                        {
                                            txt_info.AppendText("商品：" + model.itemId + "下架失败：" + back + "\r\n");
                                        }
                                        else
                                        {
                                            txt_info.AppendText("商品：" + model.itemId + "已下架\r\n");
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            return;//已取消操作
                        }
                    }
                    else if (rb_PL_Shanchu.Checked == true)
                    {
                        DialogResult dr = MessageBox.Show("亲，确定要立即批量删除这些商品吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dr == DialogResult.Yes)
                        {
                            foreach (UserControl2 item in flowLayoutPanel1.Controls)
                            {
                                if (item.Tag != null)
                                {
                                    if (item.isChanged == true)
                                    {
                                        string item_id = "";
                                        GoodsDataItem model = (GoodsDataItem)item.Tag;
                                        item_id = model.itemId;

                                        // Delgoodsinfo returns only true or false, so every
                                        // failure, including a network error, is reported with the
                                        // activity message.
                                        bool sign = Delgoodsinfo(shop_id, item_id);

                                        item.Enabled = false;
                                        item.isChanged = false;

                                        if (!sign)
                                        {
                                            txt_info.AppendText("商品：" + model.itemId + "处于活动中，不能删除\r\n");
                                        }
                                        else
                                        {
                                            txt_info.AppendText("商品：" + model.itemId + "已删除\r\n");
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            return;//已取消操作
                        }
                    }
                }
                else
                {
                    MessageBox.Show("您尚未选择任何商品，无法进行批量设置,请您重新选择商品！");
                }
            }
            else
            {
                MessageBox.Show("店铺授权已失效，请把失效的店铺重新授权");
            }
        }

        /// <summary>
        /// Checks every tile, including blank ones and ones disabled by an earlier bulk action.
        /// Blank tiles are still skipped by the bulk action because their Tag is null.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            foreach (UserControl2 item in flowLayoutPanel1.Controls)
            {
                item.isChanged = true;
            }
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            foreach (UserControl2 item in flowLayoutPanel1.Controls)
            {
                item.isChanged = false;
            }
        }

        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            foreach (UserControl2 item in flowLayoutPanel1.Controls)
            {
                if (item.isChanged == true)
                {
                    item.isChanged = false;
                }
                else
                {
                    item.isChanged = true;
                }
            }
        }

        private void AllNoEnable()
        {
            foreach (UserControl2 item in flowLayoutPanel1.Controls)
            {
                item.Enabled = false;
            }
        }

        /// <summary>
        /// 删除商品
        /// </summary>
        /// <param name="shop_id"></param>
        /// <param name="item_id"></param>
        /// <returns></returns>
        public static bool Delgoodsinfo(string shop_id, string item_id)
        {
            // Success is read from the reply text: only a reply containing "Delete item success"
            // gives true, and any other reply or any exception gives false.
            bool sign = false;
            try
            {
                string encoded = "";
                string url = "https://partner.shopeemobile.com/api/v1/item/delete";
                string partner_id = common.Helper.GetValue("PartnerID");
                string timestamp = common.Helper.GetTimeStamp();
                string body = "{\"item_id\":" + item_id + ",\"partner_id\":" + partner_id + ",\"shopid\":" + shop_id + ",\"timestamp\":" + timestamp + "}";
                // Same signing as the other calls: the URL, a pipe and this body, hashed under the
                // stored Key.
                string baseString = url + "|" + body;
                string apiKey = common.Helper.GetValue("Key");
                encoded = sha256_HMAC(baseString, apiKey);
                string html = common.HttpHelper.post_shopee(url, encoded, body);
                if (html.Contains("Delete item success"))
                {
                    sign = true;
                }
            }
            catch (Exception ex)
            {
                sign = false;
            }
            return sign;
        }

        /// <summary>
        /// Sends one product in the items array, with unlist set to the raw text of shangxiajia, so
        /// that text must be "true" or "false" to form a JSON boolean. An empty item_id sends
        /// nothing and returns an empty string, which both callers report as a failure.
        /// </summary>
        public static string unlistgoods(string shop_id, string item_id, string shangxiajia)
        {
            string html = "";
            try
            {
                string encoded = "";
                if (!string.IsNullOrEmpty(item_id))
                {
                    string url = "https://partner.shopeemobile.com/api/v1/items/unlist";
                    string partner_id = common.Helper.GetValue("PartnerID");
                    string timestamp = common.Helper.GetTimeStamp();

                    string unlist_item = "[";
                    unlist_item = unlist_item + "{\"item_id\":" + item_id + ",\"unlist\":" + shangxiajia + "}";
                    unlist_item += "]";

                    string body = "{\"partner_id\":" + partner_id + ",\"shopid\":" + shop_id + ",\"timestamp\":" + timestamp + ",\"items\":" + unlist_item + "}";
                    string baseString = url + "|" + body;
                    string apiKey = common.Helper.GetValue("Key");
                    encoded = sha256_HMAC(baseString, apiKey);
                    html = common.HttpHelper.post_shopee(url, encoded, body);
                }
            }
            catch (Exception ex)
            {
                // An exception returns its message in place of the reply, and callers then test it
                // with the same text checks they apply to a reply.
                return ex.Message;
            }
            return html;
        }
    }
}
