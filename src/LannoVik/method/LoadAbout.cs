/*
 * Loads product category lists from remote HTTP APIs and from local text files, and turns them
 * into pipe-delimited strings for selection controls. Remote calls either send a query string or
 * post a JSON body signed with shopeeApi.sha256_HMAC over "url|body", keyed with the stored Key.
 * The recursive walkers append leaf entries to the static lists listcb and list_All_fenlei,
 * numbering them with the static counters j and count_. Those counters are never reset.
 * Get_XiaPi_AllFenLei must fill the static cm before GetSecondCategory or GetThreeCategory can
 * read it.
 */
using LannoVik.Model;
using LannoVik.Model.Shopee;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using LannoVik.common;
using System.Windows.Forms;
using System.IO;

namespace LannoVik.method
{
    using Model.MoGuJie;
    /// <summary>
    /// 加载
    /// </summary>
    public class LoadAbout
    {
        /// <summary>
        /// Holds the last category response from Get_XiaPi_AllFenLei. GetSecondCategory and
        /// GetThreeCategory scan it instead of making their own requests.
        /// </summary>
        public static LannoVik.Model.GetCategriisModel cm = new LannoVik.Model.GetCategriisModel();
        /// <summary>
        /// DgCategory appends leaf entries here, and LoadCb replaces the whole list.
        /// </summary>
        public static List<string> listcb = new List<string>();
        /// <summary>
        /// Running number for DgCategory leaves. It keeps counting across calls.
        /// </summary>
        static int j = 0;
        public static List<string> DpFenlei_list = new List<string>();
        public static List<string> list_All_fenlei = new List<string>();
        /// <summary>
        /// Shared by GenerateCategory and GetFenlei_child, so numbering continues across both
        /// sources and across repeated loads.
        /// </summary>
        private static int count_ = 0;

        #region 加载类别
        /// <summary>
        /// Returns a BindingSource whose data source is the index-keyed dictionary from getDic, but
        /// only when status_reason is empty. Otherwise it returns null, so callers must check for
        /// null.
        /// </summary>
        public static BindingSource LoadCb()
        {
            #region 三级分类

            string url = "https://api.vdian.com/api";
            // The JSON for the param and public parts is built by string concatenation, with the
            // access token read through Helper.GetValue.
            string param = "param={\"showNoCate\":\"0\"}&public={\"method\":\"MoGuJie.cate.get.list\",\"access_token\":\"" + Helper.GetValue("access_token") + "\",\"version\":\"1.0\"}";
            string result = HttpHelper.HttpGet(url, param);
            LannoVik.Model.MoGuJie.MoGuJiefenLei fenleimodel = JsonConvert.DeserializeObject<Model.MoGuJie.MoGuJiefenLei>(result);
            List<string> list = new List<string>();//全部分类
            if (fenleimodel.status.status_reason.Contains("access_token无效"))
            {
            }
            if (string.IsNullOrEmpty(fenleimodel.status.status_reason))
            {
                listcb = list;
                BindingSource binding = new BindingSource();
                binding.DataSource = getDic(list);
                return binding;
            }
            else
            {
                list.Add("请先添加商品分类|-1");
                return null;
            }
            #endregion
        }

        private static int jishu = 0;
        /// <summary>
        /// Depth-first walk. A node with children triggers one request, and each child recurses
        /// with its name appended to the hyphen path. For a leaf, the last path segment is dropped
        /// and "path|lastname|cat_id|j" is stored. Example: cat_name "A-B-C", lastname "C", cat_id
        /// "7", j going to 3 gives "A-B|C|7|3".
        /// </summary>
        public static void DgCategory(string cat_id, string cat_name, int is_have_child, string lastname)
        {
            if (is_have_child == 1)
            {
                string url = "http://api.open.chuchujie.com/index.php/Api/Category/get";
                string param = "app_id=YOUR_APP_ID&access_token=" + Helper.GetValue("access_token") + "&cat_id=" + cat_id;
                string res = HttpHelper.HttpGet(url, param);
                CategoryReturn category = JsonConvert.DeserializeObject<Model.CategoryReturn>(res);
                for (int i = 0; i < category.data.child.Count; i++)
                {
                    DgCategory(category.data.child[i].cat_id, cat_name + "-" + category.data.child[i].cat_name, category.data.child[i].is_have_child, category.data.child[i].cat_name);
                }
            }
            else
            {
                // j rises even for leaves that are then skipped, so stored numbers can have gaps.
                j++;
                List<string> nlist = cat_name.Split('-').ToList();
                nlist.RemoveAt(nlist.Count - 1);
                // Leaves whose parent path contains 发布已关闭 are left out of listcb.
                if (!(string.Join("-", nlist.ToArray())).Contains("发布已关闭"))
                {
                    listcb.Add(string.Join("-", nlist.ToArray()) + "|" + lastname + "|" + cat_id + "|" + j.ToString());
                }
            }
        }

        /// <summary>
        /// Keys run 0 to n-1 in list order, so they never collide. An empty list gives an empty
        /// dictionary.
        /// </summary>
        public static Dictionary<int, string> getDic(List<string> lists)
        {
            Dictionary<int, string> list = new Dictionary<int, string>();
            for (int i = 0; i < lists.Count; i++)
            {
                list.Add(i, lists[i]);
            }
            return list;
        }

        /// <summary>
        /// Reads the file as UTF-8 and returns one string per line, in file order. A missing path
        /// makes the StreamReader constructor throw.
        /// </summary>
        public static List<string> LoadCbLocal(string path)
        {
            List<string> lists = new List<string>();
            StreamReader r = new StreamReader(path, System.Text.Encoding.GetEncoding("utf-8"));
            int jishu1 = 0;
            string line;
            while ((line = r.ReadLine()) != null)
            {
                lists.Add(line.ToString());
                jishu1++;
            }
            r.Close();
            r.Dispose();
            return lists;
        }

        #endregion 

        #region 加载shopee属性
        /// <summary>
        /// Posts a JSON body with the category, partner id, country TW, shop id and timestamp, then
        /// deserializes the reply into GetAttrModel.
        /// </summary>
        public static GetAttrModel LoadGoods_shuxing(string cat_id)
        {
            string url = "https://partner.shopeemobile.com/api/v1/item/attributes/get";
            // cat_id and the stored ids are inserted without quotes, so they must be numeric text
            // for the JSON to stay valid.
            string in1 = "{\"category_id\":" + cat_id + ",\"partner_id\": " + Helper.GetValue("PartnerID") + ",\"country\":\"TW\",\"shopid\": " + Helper.GetValue("shop_id") + ",\"timestamp\":" + Helper.GetTimeStamp() + "}";
            // The signed text must be exactly the body that is posted, so in1 is reused unchanged
            // for both.
            string in2 = url + "|" + in1;
            string auth = shopeeApi.sha256_HMAC(in2, Helper.GetValue("Key"));
            string result = HttpHelper.HttpPostshopp(url, "post", in1, "", auth, "");
            Model.Shopee.GetAttrModel attr = JsonConvert.DeserializeObject<Model.Shopee.GetAttrModel>(result);
            return attr;
        }
        #endregion

        #region 加载Shopee店铺个人分类

        /// <summary>
        /// Mirrors the reply JSON. Json.NET maps the properties by name, so they must match the
        /// response keys.
        /// </summary>
        public class GetShopCategro
        {        
         public class Shop_Categorys
            {
                public string status { get; set; }
                public int shop_category_id { get; set; }
                public int sort_weight { get; set; }
                public string name { get; set; }


            }
            public Shop_Categorys[] shop_categorys{ get; set; }
            public string request_id { get; set; }
            public bool more { get; set; }
        }

        /// <summary>
        /// Returns "name|shop_category_id" entries from every page. An exception ends the loop, and
        /// the entries gathered up to then are still returned.
        /// </summary>
        public static List<string> Load_Goods_Dp_fenlei()
        {

            List<string> shop_Categorys = new List<string>();
            try
            {
                #region MyRegion

                string Key = Helper.GetValue("Key");
                string url = "https://partner.shopeemobile.com/api/v1/shop_categorys/get";
                // Pages of 20 entries are requested from offset 0 onwards while the more flag is
                // set.
                int offset = 0;
                GetShopCategro shop;
                do
                {
                string in1 = "{ \"partner_id\": " + Helper.GetValue("PartnerID") + ",\"shopid\": " + Helper.GetValue("shop_id") + ",\"pagination_offset\":" + offset + ",\"pagination_entries_per_page\":" + 20 + ",\"timestamp\":" + Helper.GetTimeStamp() + "}";
                string in2 = url + "|" + in1;
                string auth = shopeeApi.sha256_HMAC(in2, Key);
                string result = HttpHelper.HttpPostshopp(url, "post", in1, "", auth, "");
                // If shop_categorys comes back null, the Length check throws and the catch ends
                // paging.
                shop = JsonConvert.DeserializeObject<GetShopCategro>(result);
                if (shop.shop_categorys.Length != 0)
                {
                    for (int i = 0; i < shop.shop_categorys.Length; i++)
                    {
                        shop_Categorys.Add(shop.shop_categorys[i].name + "|" + shop.shop_categorys[i].shop_category_id);
                    }
                }
                // Offsets advance 0, 20, 40 and so on, one step per page of 20.
                offset += 20;
                } while (shop.more);

                #endregion              
            }
            catch (Exception)
            {
            }
            return shop_Categorys;
        }

        #endregion

        #region 递归加载小店分类
        /// <summary>
        /// Scans every entry of cm for children of cat_id and appends each child's name to the pipe
        /// path. Children with has_children go one level deeper. The others become leaves.
        /// </summary>
        public static void GetSecondCategory(int cat_id, string cat_name)
        {
            for (int i = 0; i < cm.categories.Length; i++)
            {
                if (cm.categories[i].parent_id == cat_id)
                {
                    string cat_name_1 = cat_name + "|" + cm.categories[i].category_name;
                    if (cm.categories[i].has_children == true)
                    {
                        GetThreeCategory(cm.categories[i].category_id, cat_name_1);
                    }
                    else
                    {
                        GenerateCategory(cm.categories[i].category_id, cat_name_1);
                    }

                }
            }
        }

        /// <summary>
        /// The third level is the deepest: every matching child is stored as a leaf, whether it has
        /// children or not.
        /// </summary>
        public static void GetThreeCategory(int cat_id, string cat_name)
        {
            for (int i = 0; i < cm.categories.Length; i++)
            {
                if (cm.categories[i].parent_id == cat_id)
                {
                    string cat_name_2 = cat_name + "|" + cm.categories[i].category_name;
                    GenerateCategory(cm.categories[i].category_id, cat_name_2);
                }
            }
        }

        /// <summary>
        /// Example: cat_name "A|B|C", cat_id 15 and count_ going from 3 to 4 give "A|B|C|15|4".
        /// </summary>
        public static void GenerateCategory(int cat_id, string cat_name)
        {
            count_++;
            list_All_fenlei.Add(cat_name + "|" + cat_id + "|" + count_);
        }
        /// <summary>
        /// Needs a stored shop_id. Replaces cm with the full category list, then starts the walk
        /// from each root, meaning parent_id 0. list_All_fenlei is appended to here, not cleared.
        /// </summary>
        public static void Get_XiaPi_AllFenLei()
        {

            if (!string.IsNullOrEmpty(Helper.GetValue("shop_id")))
            {
                string url = "https://partner.shopeemobile.com/api/v1/item/categories/get";
                string in1 = "{ \"partner_id\": " + Helper.GetValue("PartnerID") + ",\"shopid\": " + Helper.GetValue("shop_id") + ",\"timestamp\":" + Helper.GetTimeStamp() + "}";
                string in2 = url + "|" + in1;
                string auth = shopeeApi.sha256_HMAC(in2, Helper.GetValue("Key"));
                string result = HttpHelper.HttpPostshopp(url, "post", in1, "", auth, "");
                cm = JsonConvert.DeserializeObject<GetCategriisModel>(result);
                // A null or empty category array adds nothing.
                if (cm.categories != null && cm.categories.Length != 0)
                {
                    for (int i = 0; i < cm.categories.Length; i++)
                    {
                        if (cm.categories[i].parent_id == 0)//一级节点
                        {

                            GetSecondCategory(cm.categories[i].category_id, cm.categories[i].category_name);
                        }
                    }
                }
            }
            else
            {
                // Without a shop id, no request is made and only this message appears.
                MessageBox.Show("请添加授权店铺");
            }

        }

        /// <summary>
        /// Sends one request per node through CallAPI.GetApi with parentID, recursing until a
        /// category reports no children. That leaf is then stored as "path|cateid|count_".
        /// </summary>
        public static void GetFenlei_child(string cateid,string parent_name)
        {
            #region MyRegion
            CallAPI callapi = new CallAPI();
            string key1 = "parentID";
            string value1 = cateid;
            string method = "xiaodian.item.getAllCategory";
            string result = callapi.GetApi(key1, value1, method);
            MoGuJie_ChildFenLei.Child_Fenlei fenlei = JsonConvert.DeserializeObject<MoGuJie_ChildFenLei.Child_Fenlei>(result);
            if (fenlei.result.data.Count > 0)//有下一级
            {
                for (int i = 0; i < fenlei.result.data.Count; i++)
                {
                    string childcate_name = fenlei.result.data[i].name;
                    string childcate_id = fenlei.result.data[i].categoryId;
                    string nextcatename = parent_name + "|" + childcate_name;
                    GetFenlei_child(childcate_id, nextcatename);
                }
            }
            else if (fenlei.result.data.Count == 0)//没有下一级
            {
                count_++;
                list_All_fenlei.Add(parent_name + "|" + cateid + "|" + count_);
            }
            #endregion
        }


        /// <summary>
        /// Returns true only when the reply's childList has at least one entry.
        /// </summary>
        public static bool JudgeYouChild(string cateid)
        {
            bool b = false;
            string url = "https://vap.gw.MoGuJie.com/categorycenter-web/category/getchild/1.0";
            string param = "request={\"categoryId\":\"" + cateid + "\",\"py\":true,\"type\":\"1\"}";
            string result = HttpHelper.HttpGet(url, param);
            MoGuJie_ChildFenLei.Child_Fenlei fenlei = JsonConvert.DeserializeObject<MoGuJie_ChildFenLei.Child_Fenlei>(result);
            if (fenlei.result.childList.Count > 0)//有下一级
            {
                b = true;
            }
            return b;
        }

        #endregion





    }
}
