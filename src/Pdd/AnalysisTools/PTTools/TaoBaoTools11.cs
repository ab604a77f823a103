namespace Pdd.AnalysisTools.PTTools
{
    using global::PTTools;
    using global::PTTools.Model;
    using LitJson;
    using LannoVik.common;
    using System;
    using System.Collections.Generic;
    using System.Web;

    public class TaoBaoTools11 : BaseToolsCls, I_PtTools
    {
        public Dictionary<string, string> Get_ItemInfo(string GoodPageStr, int Sku0, int IsGoodId_Code, int IsColor_SkuPic)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            // str separates entries within a field and str2 separates sub-fields inside one entry.
            // Both must stay distinct from any text the service returns.
            string str = "*M*-*FG2*";
            string str2 = "*M*-*FG3*";
            Dictionary<string, string> dictionary2 = new Dictionary<string, string>();
            Dictionary<string, string> dictionary3 = new Dictionary<string, string>();
            try
            {
                // A token and cookie are fetched only when none is stored yet. Later refreshes
                // happen inside the retry loop.
                string value = Helper.GetValue("cookie_xd");
                if (string.IsNullOrEmpty(value))
                {
                    string tokenAndCookie = Helper.GetTokenAndCookie("1");
                    Helper.SaveValue("cookie_xd", tokenAndCookie);
                }
                string url = "http://jdcopy.huoyuan88.cn/se/item/copy_search_result";
                // The page address is URL-encoded and placed inside an already-encoded JSON
                // object, {"itemSearchType":"ITEM_URL_SEARCH","itemUrlContent":"..."}. Only the
                // first result on the first page is used below.
                string str4 = "pageSize=10&autoMatchCate=true&tbCategoryid=&currentPage=1&searchItemParam=%7B%22itemSearchType%22%3A%22ITEM_URL_SEARCH%22%2C%22itemUrlContent%22%3A%22" + HttpUtility.UrlEncode(GoodPageStr) + "%22%7D";
                string cookie = Helper.GetValue("cookie_xd");
                string str6 = "";
                for (int i = 0; i < 6; i++)
                {
                    str6 = HttpHelper.HttpPost22(url, "POST", str4, "", cookie, "");
                    // A response containing this favicon reference is treated as a sign that the
                    // stored cookie no longer works. A fresh cookie is then fetched and saved, and
                    // the request is retried, up to six attempts. After the last failure, str6
                    // still holds the rejected page and the success check below filters it out.
                    if (!str6.Contains("www.jd.com/favicon.ico"))
                    {
                        break;
                    }
                    string str7 = Helper.GetTokenAndCookie("1");
                    Helper.SaveValue("cookie_xd", str7);
                    cookie = str7;
                }
                // An empty items array is retried up to five more times with the same request
                // before it is accepted as a real empty result.
                if (str6.Contains("items\":[]"))
                {
                    for (int j = 0; j < 5; j++)
                    {
                        // The cookie is re-read on each pass because the loop above may have saved
                        // a new one after cookie was first captured.
                        cookie = Helper.GetValue("cookie_xd");
                        str6 = HttpHelper.HttpPost22(url, "POST", str4, "", cookie, "");
                        if (!str6.Contains("items\":[]"))
                        {
                            break;
                        }
                    }
                }
                // Both an empty response and any response without a success flag fall through, and
                // an empty dictionary is returned.
                if ((str6 != "") && str6.Contains("\"success\":true"))
                {
                    JsonData data2 = JsonMapper.ToObject(str6);
                    if ((data2["items"] == null) || (data2["items"].Count == 0))
                    {
                        // This is the only path that returns null. Callers must handle both a null
                        // result and an empty dictionary.
                        return null;
                    }
                    JsonData data3 = data2["items"][0];
                    dictionary.Add("商品标题", data3["title"].ToString());
                    dictionary.Add("商品ID", data3["id"].ToString());
                    if (data3["sourceItemCateid"] != null)
                    {
                        dictionary.Add("TaobaoCateID", data3["sourceItemCateid"].ToString());
                    }
                    string str10 = "";
                    if ((data3["itemImages"] != null) && (data3["itemImages"].Count > 0))
                    {
                        for (int k = 0; k < data3["itemImages"].Count; k++)
                        {
                            // Protocol-relative image addresses such as "//img..." get "http:"
                            // added in place, so the joined string below sees the fixed value.
                            if (!(data3["itemImages"][k].ToString().Contains("http:") || data3["itemImages"][k].ToString().Contains("https:")))
                            {
                                data3["itemImages"][k] = "http:" + data3["itemImages"][k].ToString();
                            }
                            if (str10 != "")
                            {
                                str10 = str10 + str + data3["itemImages"][k].ToString();
                            }
                            else
                            {
                                str10 = data3["itemImages"][k].ToString();
                            }
                        }
                        dictionary.Add("商品主图", str10);
                    }
                    string json = JsonMapper.ToJson(data3["props"]);
                    json = BaseTools.UnicodeReplace(json);
                    // The props object is flattened to plain "key:value" text by stripping quotes
                    // and braces. Any commas, braces or quotes inside the values are lost or
                    // turned into separators too.
                    json = json.Replace("\"", "").Replace("{", "").Replace("}", "");
                    json = json.Replace(",", str);
                    dictionary.Add("商品属性", json);
                    string str12 = "";
                    JsonData data4 = data3["descImageUrls"];
                    if ((data4 != null) && (data4.Count > 0))
                    {
                        for (int m = 0; m < data4.Count; m++)
                        {
                            // One specific image address is always dropped from the detail
                            // pictures. The match includes the escaped slashes as they appear in
                            // the JSON text.
                            if (!data4[m].ToString().Contains("img.alicdn.com\\/imgextra\\/i4\\/14192221\\/TB2mRB8gFXXXXbQXXXXXXXXXXXX-14192221.png"))
                            {
                                if (str12 != "")
                                {
                                    if (!(data4[m].ToString().Contains("http:") || data4[m].ToString().Contains("https:")))
                                    {
                                        str12 = str12 + str + "http:" + data4[m];
                                    }
                                    else
                                    {
                                        str12 = str12 + str + data4[m];
                                    }
                                    continue;
                                }
                                if (!(data4[m].ToString().Contains("http:") || data4[m].ToString().Contains("https:")))
                                {
                                    str12 = "http:" + data4[m];
                                }
                                else
                                {
                                    str12 = data4[m].ToString();
                                }
                            }
                        }
                        dictionary.Add("商品详情图", str12);
                    }
                    // The discountPrice and marketPrice keys are read without a presence check. If
                    // either is missing, the exception is swallowed and the fields added so far
                    // are returned.
                    dictionary.Add("商品价格", data3["discountPrice"].ToString());
                    dictionary.Add("原价", data3["marketPrice"].ToString());
                    List<string> list = new List<string>();
                    JsonData data5 = data3["colorImages"];
                    if ((data5 != null) && (data5.Count > 0))
                    {
                        for (int n = 0; n < data5.Count; n++)
                        {
                            string str13 = "";
                            string str14 = data5[n]["colorName"].ToString();
                            JsonData data6 = data5[n]["images"];
                            string str15 = "";
                            if ((data6 != null) && (data6.Count > 0))
                            {
                                if (!(data6[0].ToString().Contains("http:") || data6[0].ToString().Contains("https:")))
                                {
                                    str15 = "http:" + data6[0].ToString();
                                }
                                else
                                {
                                    str15 = data6[0].ToString();
                                }
                                // A colour entry is "name" + str2 + "first image". It becomes
                                // "name" + str2 + "--" when the colour has no images.
                                str13 = str14 + str2 + str15;
                                list.Add(str13);
                            }
                            else
                            {
                                str13 = str14 + str2 + "--";
                                list.Add(str13);
                            }
                        }
                    }
                    if ((list != null) && (list.Count > 0))
                    {
                        dictionary.Add("颜色", string.Join(str, list.ToArray()));
                    }
                    List<string> list2 = new List<string>();
                    JsonData data7 = data3["skus"];
                    List<string> list3 = new List<string>();
                    if ((data7 != null) && (data7.Count > 0))
                    {
                        for (int num4 = 0; num4 < data7.Count; num4++)
                        {
                            JsonData data9 = data7[num4]["sizeSkus"];
                            string str19 = "";
                            if (data7[num4]["colorImageUrl"] != null)
                            {
                                str19 = data7[num4]["colorImageUrl"].ToString();
                            }
                            else
                            {
                                str19 = "--";
                            }
                            // The "--" placeholder must not gain the "http:" prefix. Otherwise
                            // later checks for "--" would still match but the field would look
                            // like a URL.
                            if (!((str19.Contains("http:") || str19.Contains("https:")) || str19.Contains("--")))
                            {
                                str19 = "http:" + str19;
                            }
                            if ((data9 != null) && (data9.Count > 0))
                            {
                                for (int num5 = 0; num5 < data9.Count; num5++)
                                {
                                    List<string> list4 = new List<string>();
                                    list4.Add("--");
                                    list4.Add(data9[num5]["colorName"].ToString());
                                    // An empty size name is stored as "--" so that every SKU field
                                    // is non-empty. The "--" placeholder is then kept out of the
                                    // size list below.
                                    if (data9[num5]["sizeName"].ToString() == "")
                                    {
                                        data9[num5]["sizeName"] = "--";
                                    }
                                    list4.Add(data9[num5]["sizeName"].ToString());
                                    // Sizes are collected once each, in first-seen order, across
                                    // all colours.
                                    if (!(list2.Contains(data9[num5]["sizeName"].ToString()) || (data9[num5]["sizeName"].ToString() == "--")))
                                    {
                                        list2.Add(data9[num5]["sizeName"].ToString());
                                    }
                                    if (str19 == "")
                                    {
                                        str19 = "--";
                                    }
                                    list4.Add(str19);
                                    list4.Add(data9[num5]["discountPrice"].ToString());
                                    list4.Add(data9[num5]["marketPrice"].ToString());
                                    list4.Add(data9[num5]["stockCount"].ToString());
                                    list4.Add(data9[num5]["id"].ToString());
                                    list4.Add("1");
                                    // Each variant becomes nine fields joined by str2 in a fixed
                                    // order: placeholder, colour, size, colour image, discount
                                    // price, market price, stock, SKU id and the constant "1".
                                    // Readers of "商品SKU图构造" rely on this position order. For
                                    // example, "--*M*-*FG3*Red*M*-*FG3*M*M*-*FG3*http:..."
                                    // continues through the remaining fields.
                                    list3.Add(string.Join(str2, list4.ToArray()));
                                }
                            }
                        }
                    }
                    if ((list3 != null) && (list3.Count > 0))
                    {
                        dictionary.Add("商品SKU图构造", string.Join(str, list3.ToArray()));
                    }
                    if ((list2 != null) && (list2.Count > 0))
                    {
                        dictionary.Add("尺码", string.Join(str, list2.ToArray()));
                    }
                }
            }
            catch (Exception)
            {
            }
            return dictionary;
        }
    }

    internal class Wininet86
    {
    }
}
