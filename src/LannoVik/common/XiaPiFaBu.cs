using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;

namespace LannoVik.common
{
    /// <summary>
    /// 虾皮发布：读商品库中的一条商品，上传主图，组装 item/add 参数并提交。
    /// 只用局部变量，可在 Parallel.For 中同时调用
    /// </summary>
    public static class XiaPiFaBu
    {
        /// <summary>
        /// item/add 的参数
        /// </summary>
        public class FaBuModel
        {
            public int category_id { get; set; }
            public string name { get; set; }
            public string description { get; set; }
            public double price { get; set; }
            public int stock { get; set; }
            public string item_sku { get; set; }
            public Variation[] variations { get; set; }
            public Image[] images { get; set; }
            public Attribute[] attributes { get; set; }
            public Logistic[] logistics { get; set; }
            public double weight { get; set; }
            public double package_length { get; set; }
            public double package_width { get; set; }
            public double package_height { get; set; }
            public long partner_id { get; set; }
            public int shopid { get; set; }
            public int timestamp { get; set; }

            public class Variation
            {
                public string name { get; set; }
                public int stock { get; set; }
                public double price { get; set; }
                public string variation_sku { get; set; }
            }

            public class Image
            {
                public string url { get; set; }
            }

            public class Attribute
            {
                public long attributes_id { get; set; }
                public string value { get; set; }
            }

            public class Logistic
            {
                public int logistic_id { get; set; }
                public bool enabled { get; set; }
            }
        }

        /// <summary>
        /// 发布一个商品到店铺
        /// </summary>
        /// <param name="goods_id">商品库中的id</param>
        /// <param name="shop_id">店铺ID</param>
        /// <param name="db_path">商品库路径（可带“—标签”）</param>
        /// <param name="t">1 表示发布成功</param>
        /// <param name="item_id">发布成功时为新商品ID</param>
        /// <param name="paramater">提交的参数“json|商品id”，没有组装参数时为空</param>
        /// <param name="dp_name">店铺名称</param>
        /// <returns>成功时为结果说明，失败时为原因</returns>
        public static string xiapi_FaBu(string goods_id, string shop_id, string db_path, ref int t, ref string item_id, ref string paramater, string dp_name)
        {
            t = 0;
            try
            {
                DataTable dt = SQLiteHelper.QueryData("select * from goods where id=@id", db_path.Split('—')[0], new SQLiteParameter("@id", goods_id));
                if (dt.Rows.Count == 0)
                    return "商品不存在";
                DataRow dr = dt.Rows[0];
                string goods_h_no = dr["goods_h_no"].ToString();

                //主图，最多上传成功9张
                List<FaBuModel.Image> images = new List<FaBuModel.Image>();
                foreach (string img in Helper.splitSpecial(dr["goods_master_map"].ToString(), Helper.split_str1, true))
                {
                    if (images.Count >= 9)
                        break;
                    string url = MoGuJieHelper.uploadimg(img, shop_id);
                    if (url.Contains("http"))
                        images.Add(new FaBuModel.Image { url = url });
                }
                if (images.Count == 0)
                    return "商品图片不符合要求";

                //规格：颜色尺码组合对上商品的SKU行，最多20个
                List<FaBuModel.Variation> variations = new List<FaBuModel.Variation>();
                List<string> skuList = issue_Goods.Handle_sku_MoGuJie(issue_Goods.ToSimplified(dr["goods_colour"].ToString()), dr["goods_size"].ToString(), dr["goods_sku"].ToString());
                foreach (string sku in skuList.Take(20))
                {
                    string[] oo = Helper.splitSpecial(sku, Helper.split_str2, true);
                    variations.Add(new FaBuModel.Variation
                    {
                        name = GuiGeName(oo[1], oo[2]),
                        stock = Convert.ToInt32(oo[6]),
                        price = double.Parse(oo[5], CultureInfo.InvariantCulture),
                        variation_sku = goods_h_no == "" ? null : goods_h_no,
                    });
                }

                //物流：商品的运费模板“名称|id”，没有时用店铺第一个物流渠道；重量不超过渠道上限
                string yunfei = dr["yunfei_moban_name"].ToString();
                int logistic_id = Convert.ToInt32(yunfei.Contains("|") ? yunfei.Split('|')[1] : shopeeApi.GetYunFeiMoBanFirst(shop_id));
                float weightlimit = 0;
                var wuliu = JsonConvert.DeserializeObject<LannoVik.Model.Shopee.splogistics.Rootobject>(issue_Goods.getlogistics(shop_id));
                if (wuliu != null && wuliu.logistics != null)
                    foreach (var l in wuliu.logistics.Where(l => l.logistic_id == logistic_id))
                        weightlimit = l.weight_limits.item_max_weight;
                double weight = Math.Min(ShuZhi("zhongliang", 0.2), weightlimit);

                string title = dr["goods_titile"].ToString();
                if (Helper.GetValue("cb_HHBiaoti") == "1")
                    title = title + goods_h_no;
                string detail = dr["goods_tellof"].ToString();
                if (Helper.GetValue("cb_HHMiaoShu") == "1")
                    detail = detail + goods_h_no;
                //台湾站用繁体，其他站点翻译
                if (Helper.GetValue("malai") == "0")
                {
                    title = ToTraditionalChinese(title);
                    detail = ToTraditionalChinese(detail);
                }
                else
                {
                    title = Helper.Fanyi(title, "0");
                    detail = Helper.Fanyi(detail, "0");
                }
                if (title.Length > 120)
                    title = title.Substring(0, 120);

                string price = dr["goods_price"].ToString();
                if (price.Contains('-') || price.Contains('~'))
                    price = price.Split('-', '~')[1];
                int stock;
                if (!int.TryParse(dr["total_kucun"].ToString(), out stock) || stock == 0)
                    stock = 200;
                string shuxing = issue_Goods.Getattribute(dr["goods_fenlei_id"].ToString(), dr["goods_property"].ToString());

                FaBuModel model = new FaBuModel
                {
                    category_id = Convert.ToInt32(dr["goods_fenlei_id"].ToString()),
                    name = title,
                    description = detail,
                    price = double.Parse(price, CultureInfo.InvariantCulture),
                    stock = stock,
                    item_sku = goods_h_no == "" ? null : goods_h_no,
                    variations = variations.ToArray(),
                    images = images.ToArray(),
                    attributes = JsonConvert.DeserializeObject<FaBuModel.Attribute[]>("[" + shuxing + "]"),
                    logistics = new[] { new FaBuModel.Logistic { logistic_id = logistic_id, enabled = true } },
                    weight = weight,
                    package_length = ShuZhi("chang", 1),
                    package_width = ShuZhi("kuan", 1),
                    package_height = ShuZhi("gao", 1),
                    partner_id = Convert.ToInt64(Helper.GetValue("PartnerID")),
                    shopid = Convert.ToInt32(shop_id),
                    timestamp = Convert.ToInt32(Helper.GetTimeStamp()),
                };
                JsonSerializerSettings settings = new JsonSerializerSettings();
                settings.NullValueHandling = NullValueHandling.Ignore;
                string json = JsonConvert.SerializeObject(model, settings);
                paramater = json + "|" + goods_id;

                var host = "https://partner.shopeemobile.com/api/v1/item/add";
                string sign = issue_Goods.sha256_HMAC(host + "|" + json, Helper.GetValue("Key"));
                string post = post_shopee(host, sign, json);
                if (post.Contains("duplicate"))
                    return "商品重复发布！";
                var obj = JsonConvert.DeserializeObject<LannoVik.Model.Shopee.shopeefabugoodsinfo.Rootobject>(post);
                if (obj == null || obj.msg == null || !obj.msg.Contains("success"))
                    return obj == null || obj.msg == null ? post : obj.msg;

                t = 1;
                item_id = obj.item_id.ToString();
                //ShangjiaStatus 为1时上架，否则下架，最多试3次
                string unlist = Helper.GetValue("ShangjiaStatus") == "1" ? "false" : "true";
                for (int i = 0; i < 3; i++)
                {
                    if (issue_Goods.unlistgoods(shop_id, item_id, unlist) == "success")
                        break;
                }
                return (unlist == "false" ? "发布成功，商品已上架，商品ID:" : "发布成功，商品已下架，商品ID:") + item_id;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// 规格名称：两个规格都有时为“规格1_规格2”，总长在20字左右
        /// </summary>
        private static string GuiGeName(string property1, string property2)
        {
            bool you1 = !string.IsNullOrWhiteSpace(property1) && property1 != "--";
            bool you2 = !string.IsNullOrWhiteSpace(property2) && property2 != "--";
            if (you1 && you2)
            {
                if (property1.Length > 10 && property1.Length > 20 - property2.Length)
                    property1 = property1.Substring(0, Math.Max(20 - property2.Length, 10));
                if (property2.Length > 10 && property2.Length > 20 - property1.Length)
                    property2 = property2.Substring(0, Math.Max(20 - property1.Length, 10));
                return property1 + "_" + property2;
            }
            string name = you2 && !you1 ? property2 : property1;
            return name.Length > 20 ? name.Substring(0, 20) : name;
        }

        /// <summary>
        /// 数字设置，为空时取默认值
        /// </summary>
        private static double ShuZhi(string key, double moren)
        {
            string v = Helper.GetValue(key);
            return string.IsNullOrEmpty(v) ? moren : double.Parse(v, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// shopee 接口POST
        /// </summary>
        public static string post_shopee(string url, string sign, string body)
        {
            return HttpHelper.post_shopee(url, sign, body);
        }

        /// <summary>
        /// 简体转繁体
        /// </summary>
        public static string ToTraditionalChinese(string str)
        {
            return Helper.ToTraditionalChinese(str);
        }
    }
}
