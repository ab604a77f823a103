/*
 * Turns a product page's HTML into a dictionary of fields keyed by Chinese labels: title, item
 * number, main images, option lists, properties, detail images, prices and one row per SKU. A
 * second class builds the same rows from ready-made lists. JDTools.Get_ItemInfo reads the page
 * string first. It then calls a description service, posts to a remote batch endpoint for a skuMap
 * holding per-option prices, and reads a price feed, in that order, because the SKU rows need all
 * three. Values inside one field are joined with "*M*-*FG2*", and the parts of one entry (an
 * option and its image, or the nine fields of a SKU row) with "*M*-*FG3*". K3CommonTools reads
 * title and price from a different page layout and adds Unicode escape converters, list
 * de-duplication and three GetSkuMapStr variants. The token and cookie for the batch endpoint are
 * cached through Helper.GetValue/SaveValue and refreshed once when a post does not report success.
 */
using LannoVik.common;
using Newtonsoft.Json.Linq;
using PTTools.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace PTTools
{
    /// <summary>
    /// Of the I_PtTools members, only Get_ItemInfo has a body. Get_Brands, both Get_Category
    /// overloads, Get_ItemInfoByGoodID and Login throw NotSupportedException, so callers of this
    /// class can only use Get_ItemInfo.
    /// </summary>
    class JDTools : BaseToolsCls, I_PtTools
    {
        public Dictionary<string, string> Get_Brands(string CategoryID)
        {
            throw new NotSupportedException();
        }
        public Category_List Get_Category()
        {
            throw new NotSupportedException();
        }
        public Category_List Get_Category(string cateID)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// GoodPageStr is the full page HTML. Sku0, IsGoodId_Code and IsColor_SkuPic are not read
        /// in the body. The result always carries "商品存在"; when it is "0", the method returned early
        /// and no other key is present. Every other key is added at most once, because
        /// Dictionary.Add would throw on a repeated key.
        /// </summary>
        public Dictionary<string, string> Get_ItemInfo(string GoodPageStr, int Sku0, int IsGoodId_Code, int IsColor_SkuPic)
        {
            string goodID = "";

            // TabStr1 separates the entries of a multi-value field, and TabStr2 separates the
            // parts of one entry. They differ only in their last digit, so splitting on one never
            // cuts the other.
            string TabStr1 = "*M*-*FG2*";
            string TabStr2 = "*M*-*FG3*";

            // Holds the current price read from the price feed; it stays empty until that step.
            string tmpXj = "";

            // Filled first with one dictionary per colorSize object. It is then rebuilt as
            // option-to-skuId pairs, and finally read when the SKU rows are built.
            List<Dictionary<string, string>> jgListData = new List<Dictionary<string, string>>();
            Dictionary<string, string> ReturnData = new Dictionary<string, string>();

            List<string> tempStrList = null;
            List<string> tempStrList2 = null;

            // Any occurrence of the delisted marker after the first character ends parsing with
            // "商品存在" = "0".
            if (GoodPageStr.IndexOf("已下架") > 0)
            {
                ReturnData.Add("商品存在", "0");
                return ReturnData;
            }
            // The title comes from the first sku-name div, with tags, CR, LF and every space
            // removed, so "A B" becomes "AB". A page with no such div is reported as not existing.
            string start = "<div class=\"sku-name\">";
            string end = "</div>";
            tempStrList = BaseTools.str_FindStr(GoodPageStr, start, end, 1);
            if (tempStrList.Count() > 0)
            {
                string goodTitle = BaseTools.RemoveHTMLTag(tempStrList[0]).Replace("\r", "").Replace("\n", "").Replace(" ", "");
                ReturnData.Add("商品存在", "1");
                ReturnData.Add("商品标题", goodTitle);
            }
            else
            {
                ReturnData.Add("商品存在", "0");
                return ReturnData;
            }
            // The item number is taken from the first product link's id. If there is none, the
            // text after the "商品编码：" label up to </li> is used. If both are missing, goodID stays
            // empty and is still placed into the later request URLs.
            start = "jd.com/product/";
            end = ".html";
            tempStrList2 = BaseTools.str_FindStr(GoodPageStr, start, end, 1);
            if (tempStrList2.Count() > 0 && tempStrList2 != null)
            {
                ReturnData.Add("商品货号", tempStrList2[0]);
                goodID = tempStrList2[0];
            }
            else 
            {
                //2020年8月13日修改
                //https://item.jd.com/100014573853.html
                start = "商品编码：";
                end = "</li>";
                tempStrList2 = BaseTools.str_FindStr(GoodPageStr, start, end, 1);
                if (tempStrList2.Count() > 0 && tempStrList2 != null)
                {
                    ReturnData.Add("商品货号", tempStrList2[0]);
                    goodID = tempStrList2[0];
                }
            }
            // Main images are the data-url values inside the spec-list div, each passed through
            // HandleXiaoTu. Each entry is written with TabStr1 in front of it, so two images give
            // TabStr1+first+TabStr1+second, with a leading separator that the other fields do not
            // have.
            start = "<div id=\"spec-list\"";
            end = "</div>";
            string tempstr = LannoVik.common.Helper.GetZhongjianStr(GoodPageStr, start, end, "", "", 1);
            if (!string.IsNullOrEmpty(tempstr))
            {
                start = "data-url='";
                end = "'";
                tempStrList = BaseTools.str_FindStr(tempstr, start, end, 0, true);
                if (tempStrList.Count > 0)
                {
                    string mainImgstr = "";
                    foreach (string item in tempStrList)
                    {
                        // Prefix rules: a value starting with "//" gets "https:"; a value with no
                        // http:/https: anywhere is treated as a path on the fixed image host; a
                        // full URL is kept as is.
                        string tmplunbo = AnalysisTools.Common.Helper.HandleXiaoTu(item);
                        if (tmplunbo.IndexOf("//") == 0)
                        {
                            mainImgstr += TabStr1 + "https:" + tmplunbo;
                        }
                        else if (!tmplunbo.Contains("http:") && !tmplunbo.Contains("https:"))
                        {
                            mainImgstr += TabStr1 + "https://img14.360buyimg.com/popWaterMark/" + tmplunbo;
                        }
                        else 
                        {
                            mainImgstr += TabStr1 + tmplunbo;
                        }
                    }
                    ReturnData.Add("商品主图", mainImgstr);
                }
            }
            // Option data comes from the first colorSize array in the page script. Each {...}
            // object inside it becomes one SKU's key/value set.
            start = "colorSize: [";
            end = "]";
            List<string> tmpList = BaseTools.str_FindStr(GoodPageStr, start, end, 0, true);
            if (tmpList != null && tmpList.Count > 0)
            {
                start = "{";
                end = "}";
                tmpList = BaseTools.str_FindStr(tmpList[0], start, end, 0);
                if (tmpList != null && tmpList.Count > 0)
                {
                    // For each key, keyvalue keeps the distinct values in first-seen order across
                    // all objects. Three SKUs with colours 红, 红, 蓝 give [红, 蓝].
                    Dictionary<string, List<string>> keyvalue = new Dictionary<string, List<string>>();
                    foreach (string item in tmpList)
                    {
                        Dictionary<string, string> dataDic = new Dictionary<string, string>();
                        // Quotes are removed and the object is cut at commas. Each piece is then
                        // split at its first colon, so {"skuId":5,"颜色":"红"} gives skuId=5 and
                        // 颜色=红. A key repeated within one object makes dataDic.Add throw.
                        string itemdata = item.Replace("\"","");
                        string[] tmpItem = itemdata.Split(",".ToCharArray(),StringSplitOptions.RemoveEmptyEntries);
                        foreach (string tItem in tmpItem)
                        {
                            string key = tItem.Substring(0, tItem.IndexOf(":")).Trim();
                            string value = tItem.Substring(tItem.IndexOf(":") + 1).Trim();
                            dataDic.Add(key, value);
                            if (keyvalue.ContainsKey(key)) 
                            {
                                if (!keyvalue[key].Contains(value)) 
                                {
                                    keyvalue[key].Add(value);
                                }
                            }
                            else 
                            {
                                List<string> tList = new List<string>();
                                tList.Add(value);
                                keyvalue.Add(key, tList);
                            }
                        }
                        jgListData.Add(dataDic);
                    }
                    // Every key except skuId is treated as one option dimension. Its values are
                    // joined with TabStr1, and each value is followed by TabStr2 and a swatch
                    // image when the page has a matching data-value element with a src.
                    foreach (string keys in keyvalue.Keys)
                    {
                        if (keys != "skuId")
                        {
                            string imgstr = "";
                            foreach (string item in keyvalue[keys])
                            {
                                if (imgstr == "")
                                {
                                    imgstr += item;
                                }
                                else
                                {
                                    imgstr += TabStr1 + item;
                                }
                                // The swatch is looked up by the literal data-value attribute, so
                                // a value that does not appear verbatim in the page gets no image.
                                start = "data-value=\"" + item + "\"";
                                end = "</div>";
                                tempStrList2 = BaseTools.str_FindStr(GoodPageStr, start, end, 0);
                                if (tempStrList2 != null && tempStrList2.Count > 0)
                                {
                                    start = "src=\"";
                                    end = "\"";
                                    tempStrList2 = BaseTools.str_FindStr(tempStrList2[0], start, end, 0);
                                    if (tempStrList2 != null && tempStrList2.Count > 0)
                                    {
                                        // A protocol-relative swatch URL gets "http:" here, while
                                        // main images get "https:".
                                        imgstr += TabStr2 + (tempStrList2[0].IndexOf("//") == 0 ? "http:" + tempStrList2[0] : tempStrList2[0]);
                                    }
                                }
                            }
                            //扩展类型
                            if (imgstr.Contains("http://") || imgstr.Contains("https://")) 
                            {
                                // A dimension that has at least one image URL is stored as 颜色, and
                                // one without is stored as 尺码. Only the first dimension of each
                                // kind is kept; later ones are still turned into strings but never
                                // stored.
                                if (!ReturnData.ContainsKey("颜色")) 
                                {
                                    ReturnData.Add("颜色", imgstr);
                                }
                            }
                            else 
                            {
                                if (!ReturnData.ContainsKey("尺码"))
                                {
                                    ReturnData.Add("尺码", imgstr);
                                }
                            }
                            // jgListData is rebuilt on every pass from the stored 颜色/尺码 fields.
                            // The n-th option is paired with the n-th distinct skuId. Every
                            // colorSize object must carry skuId, or the lookup throws, and there
                            // must be at least as many distinct skuIds as options, or indexing
                            // throws.
                            jgListData.Clear();
                            List<string> skuidlist = keyvalue["skuId"];
                            int ys = 0;
                            int cm = 0;
                            if (ReturnData.ContainsKey("颜色"))
                            {
                                // Splitting on TabStr1 leaves each colour's "name TabStr2 image"
                                // pair intact; it is separated later when the rows are built.
                                List<string> ysList = ReturnData["颜色"].Split(new string[] { TabStr1 }, StringSplitOptions.RemoveEmptyEntries).ToList();
                                foreach (string item in ysList)
                                {
                                    Dictionary<string, string> tempDic = new Dictionary<string, string>();
                                    tempDic.Add("颜色", item);
                                    tempDic.Add("skuId", skuidlist[ys]);
                                    jgListData.Add(tempDic);
                                    ys++;
                                }
                            }
                            if (ReturnData.ContainsKey("尺码"))
                            {
                                List<string> ysList = ReturnData["尺码"].Split(new string[] { TabStr1 }, StringSplitOptions.RemoveEmptyEntries).ToList();
                                foreach (string item in ysList)
                                {
                                    Dictionary<string, string> tempDic = new Dictionary<string, string>();
                                    tempDic.Add("尺码", item);
                                    tempDic.Add("skuId", skuidlist[cm]);
                                    jgListData.Add(tempDic);
                                    cm++;
                                }
                            }
                        }
                    }
                }
            }
            // Properties come from the first parameter list, matched by its class attribute or, if
            // absent, by its id. Each li's text has tags and whitespace removed and its full-width
            // colon replaced, so "品牌：X" becomes "品牌:X". The entries are joined with TabStr1 and
            // passed through UnicodeReplace.
            start = "<ul class=\"parameter2 p-parameter-list\">";
            end = "</ul>";
            tempStrList = BaseTools.str_FindStr(GoodPageStr, start, end, 1);
            if (tempStrList.Count == 0)
            {
                start = "<ul id=\"parameter2\" class=\"p-parameter-list\">";
                end = "</ul>";
                tempStrList = BaseTools.str_FindStr(GoodPageStr, start, end, 1);
            }
            if (tempStrList != null && tempStrList.Count > 0)
            {
                start = ">";
                end = "</li>";
                tempStrList2 = BaseTools.str_FindStr(tempStrList[0], start, end, 0);
                string propertyStr = "";
                foreach (string item in tempStrList2)
                {
                    string saveStr = LannoVik.common.Helper.RemoveHTMLTag(item).Replace("\r", "").Replace("\n", "").Replace(" ", "");
                    if (propertyStr != "")
                    {
                        propertyStr += TabStr1 + saveStr.Replace("：", ":");
                    }
                    else
                    {
                        propertyStr = saveStr.Replace("：", ":");
                    }
                }
                propertyStr = BaseTools.UnicodeReplace(propertyStr);
                ReturnData.Add("商品属性", propertyStr);
            }
            // mainSkuid is read from a "mainSkuId=" query parameter. If there is none, it is read
            // from a "mainSkuId:'" script value, and if both are missing it may be left empty.
            start = "mainSkuId=";
            end = "&";
            tempStrList = BaseTools.str_FindStr(GoodPageStr, start, end, 1);
            string mainSkuid = "";
            if (tempStrList.Count == 0)
            {
                start = "mainSkuId:'";
                end = "'";
                mainSkuid = LannoVik.common.Helper.GetZhongjianStr(GoodPageStr, start, end, "", "", 1);
            }
            else if (tempStrList.Count > 0)
            {
                if (tempStrList != null && tempStrList.Count > 0)
                {
                    mainSkuid = tempStrList[0];
                }
                else 
                {
                    mainSkuid = goodID;
                }
            }

            // The description channel is queried with the item number and main sku id, and its
            // body is decoded as GBK.
            string RequestUrl = "https://cd.jd.com/description/channel?skuId=" + goodID + "&mainSkuId=" + mainSkuid;
            string tempStr = OpenUrl(RequestUrl, "Get", "", false, null, Encoding.GetEncoding("gbk"));
            // The description markup arrives with backslash-escaped quotes. Unescaping them lets
            // the attribute patterns below match.
            tempStr = tempStr.Replace(@"\""", "\"");
            // Up to five patterns are tried in order, and the first one whose first match is
            // non-empty wins. The background-image pattern searches the product page, while all
            // the others search the description response.
            start = @"data-lazyload=""";
            end = @"""";
            tempStrList = BaseTools.str_FindStr(tempStr, start, end, 0, true);
            if (tempStrList.Count == 0 || tempStrList[0] == "") 
            {
                //兼容新页面改版
                start = @"<img data-lazyload=""";
                end = @"""";
                tempStrList = BaseTools.str_FindStr(tempStr, start, end, 0, true);
            }
            if (tempStrList.Count == 0 || tempStrList[0] == "") 
            {
                start = @"background-image:url(";
                end = @")";
                tempStrList = BaseTools.str_FindStr(GoodPageStr, start, end, 0, true);
            }
            if (tempStrList.Count == 0 || tempStrList[0] == "")
            {
                //https://item.jd.com/100020062967.html
                start = @"<img data-lazyload='";
                end = @"'";
                tempStrList = BaseTools.str_FindStr(tempStr, start, end, 0, true);
            }
            if (tempStrList.Count == 0 || tempStrList[0] == "")
            {
                //https://item.jd.com/100020062967.html
                start = @"image:url(";
                end = @")";
                tempStrList = BaseTools.str_FindStr(tempStr, start, end, 0, true);
            }
            // Detail images without a scheme get "http:" prepended. They are joined with TabStr1
            // and, unlike the main images, have no leading separator.
            if (tempStrList != null && tempStrList.Count > 0)
            {
                string imgresult = "";
                foreach (string item in tempStrList)
                {
                    string saveStr = item;
                    if (!saveStr.Contains("http:") && !saveStr.Contains("https:"))
                    {
                        saveStr = "http:" + saveStr;
                    }
                    if (imgresult != "")
                    {
                        imgresult += TabStr1 + saveStr;
                    }
                    else
                    {
                        imgresult = saveStr;
                    }
                }
                ReturnData.Add("商品详情图", imgresult);
            }
            // The batch endpoint is sent the item's product page URL as form data, so an empty
            // goodID still sends a request, just with an empty id.
            string thostr = "http://plds.szchengji-inc.com/move/batch/fetch_detail_url_info";
            string pdata = "detailUrls=https://item.jd.com/" + goodID + ".html&fetchBankCode=&fetchBankRemarkInfo=";
            string csfs_token = LannoVik.common.Helper.GetValue("csfs_token");
            string cookie_ms = LannoVik.common.Helper.GetValue("cookie_ms");
            // Credentials are cached under two saved values. If either is missing,
            // GetTokenAndCookie is expected to return "token----cookie". The first part becomes
            // the CSRF token, the second the cookie, and both are saved. A reply without "----"
            // leaves them empty.
            if (string.IsNullOrEmpty(csfs_token) || string.IsNullOrEmpty(cookie_ms)) 
            {
                string tempzhi = LannoVik.common.Helper.GetTokenAndCookie();
                if (!string.IsNullOrEmpty(tempzhi))
                {
                    if (tempzhi.Contains("----"))
                    {
                        csfs_token = LannoVik.common.Helper.splitSpecial(tempzhi, "----", true)[0];
                        cookie_ms = LannoVik.common.Helper.splitSpecial(tempzhi, "----", true)[1];
                        LannoVik.common.Helper.SaveValue("csfs_token", csfs_token);
                        LannoVik.common.Helper.SaveValue("cookie_ms", cookie_ms);
                    }
                }
            }
            // The post sends the token as X-CSRF-Token, marks the request as XMLHttpRequest, and
            // passes the cookie and a referer-style URL through HttpHelper.HttpPost with GBK
            // encoding.
            string thatUrl = "http://plds.szchengji-inc.com/move/batch/target";
            Dictionary<string, string> headerDic = new Dictionary<string, string>();
            headerDic.Add("X-CSRF-Token", csfs_token);
            headerDic.Add("X-Requested-With", "XMLHttpRequest");
            string jsondata = LannoVik.common.HttpHelper.HttpPost(thostr, pdata, "gbk", cookie_ms, thatUrl, "plds.szchengji-inc.com", headerDic);
            // Success is judged by the literal "result":"success" substring. Otherwise new
            // credentials are fetched, the header is updated and the post is sent exactly once
            // more; these refreshed values are not passed to SaveValue.
            if (!jsondata.Contains("\"result\":\"success\""))
            {
                //令牌失效时重新获取后再请求一次
                string newzhi = LannoVik.common.Helper.GetTokenAndCookie();
                if (!string.IsNullOrEmpty(newzhi))
                {
                    if (newzhi.Contains("----"))
                    {
                        csfs_token = LannoVik.common.Helper.splitSpecial(newzhi, "----", true)[0];
                        cookie_ms = LannoVik.common.Helper.splitSpecial(newzhi, "----", true)[1];
                    }
                }
                thatUrl = "http://plds.szchengji-inc.com/move/batch/target";
                if (headerDic.ContainsKey("X-CSRF-Token"))
                {
                    headerDic["X-CSRF-Token"] = csfs_token;
                }
                else
                {
                    headerDic.Add("X-CSRF-Token", csfs_token);
                }
                if (!headerDic.ContainsKey("X-Requested-With"))
                {
                    headerDic.Add("X-Requested-With", "XMLHttpRequest");
                }
                jsondata = LannoVik.common.HttpHelper.HttpPost(thostr, pdata, "gbk", cookie_ms, thatUrl, "plds.szchengji-inc.com", headerDic);
            }

            string tmpskuStr = LannoVik.common.Helper.GetZhongjianStr(jsondata, "\"skuMap\":{", "},\"fetchBankDetailId\"", "", "", 1);
            tmpskuStr = Regex.Unescape(tmpskuStr);
            // The price feed is queried with the item number under the fixed area parameter. "p"
            // is read as the current price and "op" as the original price, each from its first
            // match.
            RequestUrl = "https://p.3.cn/prices/mgets?area=1_72_4137_0&skuIds=J_" + goodID;
            tempStr = OpenUrl(RequestUrl, "Get", "", true, null, Encoding.GetEncoding("gbk"));
            //商品价格
            start = "\"p\":\"";
            end = "\"";
            if (BaseTools.str_FindStr(tempStr, start, end, 0).Count > 0)
            {
                tmpXj = BaseTools.str_FindStr(tempStr, start, end, 0)[0];
            }
            //原价
            string tempYuanjia = "";
            start = "\"op\":\"";
            end = "\"";
            if (BaseTools.str_FindStr(tempStr, start, end, 0).Count > 0)
            {
                tempYuanjia = BaseTools.str_FindStr(tempStr, start, end, 0)[0];
            }
            // A captcha marker in the price response only adds a flag key. Parsing continues and
            // the prices fall back as below.
            if (tempStr.Contains("pdos_captcha"))
            {
                ReturnData.Add("京东IP被封", "京东IP被封");
            }
            // Fallbacks: a missing current price takes the original price; if both are missing,
            // both become "--"; a missing original price copies the current price. For example,
            // p="99.00" and op="" give 99.00 for both.
            if (string.IsNullOrEmpty(tmpXj) && !string.IsNullOrEmpty(tempYuanjia))
            {
                //2020年9月11日修改
                //https://item.jd.com/1136826.html
                //https://p.3.cn/prices/mgets?area=1_72_4137_0&skuIds=J_100020115262
                tmpXj = tempYuanjia;
            }
            else if (string.IsNullOrEmpty(tmpXj) && string.IsNullOrEmpty(tempYuanjia))
            {
                //2020年1月15日(PDD 版本 1.1.0) 因为PDD存在无价格模式
                tmpXj = "--";
                tempYuanjia = "--";
            }
            else if (!string.IsNullOrEmpty(tmpXj) && string.IsNullOrEmpty(tempYuanjia))
            {
                //2020年7月11日下午 修改来的原价为空时候为现价
                tempYuanjia = tmpXj;
            }
            // Both price keys are always present from here on. That is why the per-SKU lookups
            // below fall back to 商品价格 instead of "--".
            ReturnData.Add("商品价格", tmpXj);
            ReturnData.Add("原价", tempYuanjia);

            //处理差异价格
            if (jgListData.Count > 0)
            {
                // Each jgListData entry holds one colour or one size, so the two lists split the
                // options by kind. A colour entry may still carry "TabStr2 image".
                List<string> yssjList = new List<string>();
                List<string> chima = new List<string>();
                foreach (Dictionary<string, string> item in jgListData)
                {
                    if (item.ContainsKey("颜色"))
                    {
                        yssjList.Add(item["颜色"]);
                    }
                    else if (item.ContainsKey("尺码"))
                    {
                        chima.Add(item["尺码"]);
                    }
                }
                List<string> skuMapList = new List<string>();
                // With both kinds present, rows are built colour-major, as colours × sizes. Each
                // pair's price is looked up under the skuMap key ";colour;size;" and falls back to
                // 商品价格.
                if (yssjList.Count > 0 && chima.Count > 0)
                {
                    foreach (string ys in yssjList)
                    {
                        foreach (string cm in chima)
                        {
                            //处理组合格式 颜色 + 尺码
                            string fstr = "";
                            if (ys.Contains(TabStr2))
                            {
                                // The colour name before TabStr2 is used for the skuMap lookup;
                                // the part after it fills the image field of the row.
                                string newYsStr = ys.Split(new string[] { TabStr2 }, StringSplitOptions.RemoveEmptyEntries)[0];
                                string ysTuStr = ys.Split(new string[] { TabStr2 }, StringSplitOptions.RemoveEmptyEntries)[1];
                                string keys = "\";" + newYsStr + ";" + cm + ";\":{";
                                string jieshus = "}";
                                string tmpstr = LannoVik.common.Helper.GetZhongjianStr(tmpskuStr, keys, jieshus, "", "", 1);
                                string yj_price = LannoVik.common.Helper.GetZhongjianStr(tmpstr, "\"price\":\"", "\"", "", "", 1);
                                if (string.IsNullOrEmpty(yj_price)) 
                                {
                                    if (ReturnData.ContainsKey("商品价格"))
                                    {
                                        yj_price = ReturnData["商品价格"];
                                    }
                                    else 
                                    {
                                        yj_price = "--";
                                    }
                                }
                                // Each row has nine TabStr2-separated fields: "--", colour, size,
                                // image, price, original price, "200", goodID, "1". For example, 红
                                // with no image, XL and skuMap price 59 gives
                                // "--|红|XL|--|59|op|200|id|1", where "|" stands for TabStr2.
                                fstr = "--" + TabStr2 + newYsStr + TabStr2 + cm + TabStr2 + ysTuStr + TabStr2 + yj_price + TabStr2 + tempYuanjia + TabStr2 + "200" + TabStr2 + goodID + TabStr2 + "1";
                            }
                            else
                            {
                                string keys = "\";" + ys + ";" + cm + ";\":{";
                                string jieshus = "}";
                                string tmpstr = LannoVik.common.Helper.GetZhongjianStr(tmpskuStr, keys, jieshus, "", "", 1);
                                string yj_price = LannoVik.common.Helper.GetZhongjianStr(tmpstr, "\"price\":\"", "\"", "", "", 1);
                                if (string.IsNullOrEmpty(yj_price))
                                {
                                    if (ReturnData.ContainsKey("商品价格"))
                                    {
                                        yj_price = ReturnData["商品价格"];
                                    }
                                    else
                                    {
                                        yj_price = "--";
                                    }
                                }
                                fstr = "--" + TabStr2 + ys + TabStr2 + cm + TabStr2 + "--" + TabStr2 + yj_price + TabStr2 + tempYuanjia + TabStr2 + "200" + TabStr2 + goodID + TabStr2 + "1";
                            }
                            skuMapList.Add(fstr);
                        }
                    }
                }
                else if (yssjList.Count > 0 && chima.Count == 0)
                {
                    // Colour-only products leave the size slot empty in the lookup key
                    // (";colour;;") and put "--" in the size field of the row.
                    foreach (string ys in yssjList)
                    {
                        string fstr = "";
                        if (ys.Contains(TabStr2))
                        {
                            string newYsStr = ys.Split(new string[] { TabStr2 }, StringSplitOptions.RemoveEmptyEntries)[0];
                            string ysTuStr = ys.Split(new string[] { TabStr2 }, StringSplitOptions.RemoveEmptyEntries)[1];
                            // The key keeps the quote and ":{" around it so that only a whole
                            // skuMap key matches, not a colour name that merely appears inside
                            // another key.
                            string keys = "\";" + newYsStr + ";;\":{";
                            string jieshus = "}";
                            string tmpstr = LannoVik.common.Helper.GetZhongjianStr(tmpskuStr, keys, jieshus, "", "", 1);
                            string yj_price = LannoVik.common.Helper.GetZhongjianStr(tmpstr, "\"price\":\"", "\"", "", "", 1);
                            if (string.IsNullOrEmpty(yj_price))
                            {
                                if (ReturnData.ContainsKey("商品价格"))
                                {
                                    yj_price = ReturnData["商品价格"];
                                }
                                else
                                {
                                    yj_price = "--";
                                }
                            }
                            fstr = "--" + TabStr2 + newYsStr + TabStr2 + "--" + TabStr2 + ysTuStr + TabStr2 + yj_price + TabStr2 + tempYuanjia + TabStr2 + "200" + TabStr2 + goodID + TabStr2 + "1";
                        }
                        else
                        {
                            string keys = "\";" + ys + ";;\":{";
                            string jieshus = "}";
                            string tmpstr = LannoVik.common.Helper.GetZhongjianStr(tmpskuStr, keys, jieshus, "", "", 1);
                            string yj_price = LannoVik.common.Helper.GetZhongjianStr(tmpstr, "\"price\":\"", "\"", "", "", 1);
                            if (string.IsNullOrEmpty(yj_price))
                            {
                                if (ReturnData.ContainsKey("商品价格"))
                                {
                                    yj_price = ReturnData["商品价格"];
                                }
                                else
                                {
                                    yj_price = "--";
                                }
                            }
                            fstr = "--" + TabStr2 + ys + TabStr2 + "--" + TabStr2 + "--" + TabStr2 + yj_price + TabStr2 + tempYuanjia + TabStr2 + "200" + TabStr2 + goodID + TabStr2 + "1";
                        }
                        skuMapList.Add(fstr);
                    }
                }
                else if (yssjList.Count == 0 && chima.Count > 0)
                {
                    // Size-only rows skip the skuMap lookup entirely. Every row takes the single
                    // current price tmpXj and has "--" for colour and image.
                    foreach (string cm in chima)
                    {
                        string fstr = "";
                        fstr = "--" + TabStr2 + "--" + TabStr2 + cm + TabStr2 + "--" + TabStr2 + tmpXj + TabStr2 + tempYuanjia + TabStr2 + "200" + TabStr2 + goodID + TabStr2 + "1";
                        skuMapList.Add(fstr);
                    }
                }
                // The rows are joined with TabStr1 into one field. A product whose jgListData is
                // empty gets no such key.
                if (skuMapList.Count > 0) 
                {
                    ReturnData.Add("商品SKU图构造", string.Join(TabStr1, skuMapList.ToArray()));
                }
            }
            return ReturnData;
        }

        public Dictionary<string, string> Get_ItemInfoByGoodID(string GoodID)
        {
            throw new NotSupportedException();
        }

        public string Login(string uName, string passwd)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// K3CommonTools works on a second page layout. CommonFind returns title, item number and
    /// price, and the remaining static and instance helpers build or clean lists for callers.
    /// </summary>
    public class K3CommonTools : BaseToolsCls
    {
        public Dictionary<string,string> CommonFind(string GoodPageStr) 
        {
            Dictionary<string, string> ReturnDic = new Dictionary<string, string>();
            //商品名称
            //<p class="name">韩美诗 含羞草钻感卸保系列 彩妆&nbsp;<em>丝柔浓睫毛膏</em></p>
            //<span class="promise">正品保证</span>
            string start = @"class=""promise"">";
            string end = @"</div>";
            // The title is the raw inner text of the name paragraph. Line breaks, "amp;", the
            // "货号：" label and spaces are removed, but HTML tags are not.
            start = @"<p class=""name"">";
            end = "</p>";
            List<string> tempStrList = BaseTools.str_FindStr(GoodPageStr, start, end, 1);
            if (tempStrList.Count > 0)
            {
                // Stripping "amp;" turns "&amp;" into "&", so '&' is then used to cut out the item
                // number.
                string tiopStr = tempStrList[0].Replace("\r", "").Replace("\n", "").Replace("\r", "").Replace("amp;", "").Replace("货号：", "").Replace(" ","");
                ReturnDic.Add("商品标题", tiopStr);
                // The item number is the segment between the first and second '&', so "A&123"
                // gives "123". A found title never sets 商品存在 to "1"; only a missing one sets it to
                // "0".
                if (tiopStr.Contains("&")) 
                {
                    ReturnDic.Add("商品货号", tiopStr.Split('&')[1].Replace(" ", ""));
                }
            }
            else
            {
                ReturnDic.Add("商品存在", "0");
                return ReturnDic;
            }
            //商品价格
            //<p class="txt">散拿价：<em>¥<b> 126.0</b>&nbsp;起</em></p>
            start = @"散拿价：<em>";
            end = "&nbsp;";
            string tempZhi = LannoVik.common.Helper.GetZhongjianStr(GoodPageStr, start, end, "", "", 1);
            start = "<b>";
            end = "</b>";
            string tempzhi2 = LannoVik.common.Helper.GetZhongjianStr(tempZhi, start, end, "", "", 1);
            ReturnDic.Add("商品价格", tempzhi2);
            return ReturnDic;
        }
        public static string String2Unicode(string source)
        {
            // Encoding.Unicode is little-endian, so each pair is written high byte first to form
            // the code unit's hex value.
            byte[] bytes = Encoding.Unicode.GetBytes(source);
            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < bytes.Length; i += 2)
            {
                //把低位放在前面，高位放在后面
                stringBuilder.AppendFormat("\\u{0}{1}", bytes[i + 1].ToString("x").PadLeft(2, '0'), bytes[i].ToString("x").PadLeft(2, '0'));
            }

            return stringBuilder.ToString();
        }

        public static string Unicode2String(string source)
        {
            return new Regex(@"\\u([0-9A-F]{4})", RegexOptions.IgnoreCase | RegexOptions.Compiled).Replace(
                    source, x => string.Empty + Convert.ToChar(Convert.ToUInt16(x.Result("$1"), 16)));
        }

        /// <summary>
        /// GroupBy keeps groups in the order their first element appears, so ["a","b","a"] becomes
        /// ["a","b"]. A null list throws.
        /// </summary>
        public static List<string> DelRepeatData(List<string> array)
        {
            return array.GroupBy(p => p).Select(p => p.Key).ToList();
        }

        /// <summary>
        /// Builds the nine-field rows with one shared price. A price range in either price argument keeps
        /// the part after its first '-': "10-20" gives "20", and "-5" gives "5". Size-only input produces no rows.
        /// </summary>
        public List<string> GetSkuMapStr(List<string> listChima, List<string> listYanse, List<string> skuImglist, string tempXj, string jiage)
        {
            // tempXj must not be null here, because Contains is called on it unchecked, while
            // jiage is null-checked. Splitting on '-' keeps only the second piece, so anything
            // after a second '-' is dropped.
            if (tempXj.Contains("-"))
            {
                tempXj = tempXj.Split(new char[] { '-' })[1];
            }
            if (jiage != null && jiage.Contains("-"))
            {
                jiage = jiage.Split(new char[] { '-' })[1];
            }

            // Each row uses TabStr2 between its nine fields; the id field is always "--" in this
            // class.
            List<string> returndata = new List<string>();
            string TabStr2 = "*M*-*FG3*";
            //判断那些是为空的值
            if (string.IsNullOrEmpty(jiage) && !string.IsNullOrEmpty(tempXj))
            {
                // These steps run in order. After the first two, jiage can only be empty if both
                // prices were empty, so the third check, which tests jiage twice, fires exactly
                // when both were empty.
                jiage = tempXj;
            }
            if (string.IsNullOrEmpty(tempXj) && !string.IsNullOrEmpty(jiage))
            {
                tempXj = jiage;
            }
            if (string.IsNullOrEmpty(jiage) && string.IsNullOrEmpty(jiage))
            {
                tempXj = "--";
                jiage = "--";
            }
            // With both lists, colour i uses image i, or image 0 once colours outnumber images.
            // For example, 2 colours, 3 sizes and 1 image give 6 rows that all use image 0.
            // skuImglist must not be null.
            if (listChima?.Count > 0 && listYanse?.Count > 0)
            {
                //先颜色后尺码
                for (int i = 0; i < listYanse.Count; i++)
                {
                    //组合sku逻辑
                    for (int j = 0; j < listChima.Count; j++)
                    {
                        //"--*M*-*FG3*黑色*M*-*FG3*F*M*-*FG3*ufi1x836v4nq3abcui*M*-*FG3*1*M*-*FG3*8*M*-*FG3*200*M*-*FG3*9387440030*M*-*FG3*1"
                        //"--*M*-*FG3*白B*M*-*FG3*F*M*-*FG3*ufi1x7upv4nq3abcui*M*-*FG3*1*M*-*FG3*8*M*-*FG3*200*M*-*FG3*9387440030*M*-*FG3*1"

                        string tempStr = "";
                        if (skuImglist.Count > 0) 
                        {
                            //兼容第二个主图没有图片的问题
                            if (i > (skuImglist.Count - 1))
                            {
                                // This is the fallback to the first image for colours beyond the
                                // end of the image list.
                                tempStr = "--" + TabStr2 + listYanse[i] + TabStr2 + listChima[j] + TabStr2 + skuImglist[0] + TabStr2 + tempXj + TabStr2 + jiage + TabStr2 + "200" + TabStr2 + "--" + TabStr2 + "1";
                            }
                            else 
                            {
                                tempStr = "--" + TabStr2 + listYanse[i] + TabStr2 + listChima[j] + TabStr2 + skuImglist[i] + TabStr2 + tempXj + TabStr2 + jiage + TabStr2 + "200" + TabStr2 + "--" + TabStr2 + "1";
                            }
                        }
                        else 
                        {
                            tempStr = "--" + TabStr2 + listYanse[i] + TabStr2 + listChima[j] + TabStr2 + "--" + TabStr2 + tempXj + TabStr2 + jiage + TabStr2 + "200" + TabStr2 + "--" + TabStr2 + "1";
                        }
                        returndata.Add(tempStr);
                    }
                }
            }
            else if ((listChima?.Count ?? 0) == 0 && listYanse?.Count > 0)
            {
                // Colour-only rows put "--" in the size field. The image index falls back to 0 the
                // same way as above.
                for (int i = 0; i < listYanse.Count; i++)
                {
                    string tempStr = "";
                    if (skuImglist.Count > 0)
                    {
                        //"--*M*-*FG3*黑色*M*-*FG3*F*M*-*FG3*ufi1x836v4nq3abcui*M*-*FG3*1*M*-*FG3*8*M*-*FG3*200*M*-*FG3*9387440030*M*-*FG3*1"
                        //"--*M*-*FG3*白B*M*-*FG3*F*M*-*FG3*ufi1x7upv4nq3abcui*M*-*FG3*1*M*-*FG3*8*M*-*FG3*200*M*-*FG3*9387440030*M*-*FG3*1"
                        tempStr = "--" + TabStr2 + listYanse[i] + TabStr2 + "--" + TabStr2 + skuImglist[i > (skuImglist.Count - 1) ? 0 : i] + TabStr2 + tempXj + TabStr2 + jiage + TabStr2 + "200" + TabStr2 + "--" + TabStr2 + "1";
                    }
                    else 
                    {
                        tempStr = "--" + TabStr2 + listYanse[i] + TabStr2 + "--" + TabStr2 + "--" + TabStr2 + tempXj + TabStr2 + jiage + TabStr2 + "200" + TabStr2 + "--" + TabStr2 + "1";
                    }
                    returndata.Add(tempStr);
                }
            }
            return returndata;
        }

        /// <summary>
        /// GetSkuMapStr2 takes per-row prices in jg. Each use of an entry drops its last two
        /// characters, so a five-character entry keeps its first three, and an entry shorter than
        /// two characters throws. Here jiage is not range-trimmed as it is in GetSkuMapStr.
        /// </summary>
        public List<string> GetSkuMapStr2(List<string> listChima, List<string> listYanse, List<string> skuImglist, string tempXj, string jiage, List<string> jg)
        {
            if (tempXj.Contains("-"))
            {
                tempXj = tempXj.Split(new char[] { '-' })[1];
            }

            List<string> returndata = new List<string>();
            string TabStr2 = "*M*-*FG3*";
            //判断那些是为空的值
            if (string.IsNullOrEmpty(jiage) && !string.IsNullOrEmpty(tempXj))
            {
                jiage = tempXj;
            }
            if (string.IsNullOrEmpty(tempXj) && !string.IsNullOrEmpty(jiage))
            {
                tempXj = jiage;
            }
            if (string.IsNullOrEmpty(jiage) && string.IsNullOrEmpty(jiage))
            {
                tempXj = "--";
                jiage = "--";
            }
            // A null size list selects this branch. Each colour consumes the next jg entry, so jg
            // needs at least listYanse.Count entries, and every row uses image 0. listYanse must
            // not be null in any branch.
            if (listChima == null && listYanse.Count > 0)
            {
                //只有图片没文字情况
                int indxes = 0;
                for (int i = 0; i < listYanse.Count; i++)
                {
                    string tempStr = "";
                    if (skuImglist.Count > 0)
                    {
                        //"--*M*-*FG3*黑色*M*-*FG3*F*M*-*FG3*ufi1x836v4nq3abcui*M*-*FG3*1*M*-*FG3*8*M*-*FG3*200*M*-*FG3*9387440030*M*-*FG3*1"
                        //"--*M*-*FG3*白B*M*-*FG3*F*M*-*FG3*ufi1x7upv4nq3abcui*M*-*FG3*1*M*-*FG3*8*M*-*FG3*200*M*-*FG3*9387440030*M*-*FG3*1"
                        //兼容最后图片信息
                        tempStr = "--" + TabStr2 + listYanse[i] + TabStr2 + "--" + TabStr2 + skuImglist[0] + TabStr2 + tempXj + TabStr2 + jg[indxes].Substring(0, jg[indxes].Length - 2) + TabStr2 + "200" + TabStr2 + "--" + TabStr2 + "1";
                    }
                    else
                    {
                        tempStr = "--" + TabStr2 + listYanse[i] + TabStr2 + "--" + TabStr2 + "--" + TabStr2 + tempXj + TabStr2 + jg[indxes].Substring(0, jg[indxes].Length - 2) + TabStr2 + "200" + TabStr2 + "--" + TabStr2 + "1";
                    }
                    returndata.Add(tempStr);
                    indxes++;
                }
            }
            else if (listChima.Count > 0 && listYanse.Count > 0)
            {
                //先颜色后尺码
                //"--*M*-*FG3*黄色*M*-*FG3*XL*M*-*FG3*jfs/t14320/184/779982675/136081/3b10c1a5/59e4a195N37f4ff89.jpg*M*-*FG3*10*M*-*FG3*100*M*-*FG3*300*M*-*FG3*10766273102*M*-*FG3*1"
                int indxes = 0;
                // Here jg is consumed in row order, colour-major, so it needs colours × sizes
                // entries. Colours beyond the image list get "--" as their image, unlike
                // GetSkuMapStr, which falls back to image 0.
                for (int i = 0; i < listYanse.Count; i++)
                {
                    //组合sku逻辑
                    for (int j = 0; j < listChima.Count; j++)
                    {
                        //"--*M*-*FG3*黑色*M*-*FG3*F*M*-*FG3*ufi1x836v4nq3abcui*M*-*FG3*1*M*-*FG3*8*M*-*FG3*200*M*-*FG3*9387440030*M*-*FG3*1"
                        //"--*M*-*FG3*白B*M*-*FG3*F*M*-*FG3*ufi1x7upv4nq3abcui*M*-*FG3*1*M*-*FG3*8*M*-*FG3*200*M*-*FG3*9387440030*M*-*FG3*1"

                        string tempStr = "";
                        if (skuImglist.Count > 0)
                        {
                            //兼容第二个主图没有图片的问题
                            if (i > (skuImglist.Count - 1))
                            {
                                tempStr = "--" + TabStr2 + listYanse[i] + TabStr2 + listChima[j] + TabStr2 + "--" + TabStr2 + tempXj + TabStr2 + jg[indxes].Substring(0, jg[indxes].Length - 2) + TabStr2 + "200" + TabStr2 + "--" + TabStr2 + "1";
                            }
                            else
                            {
                                tempStr = "--" + TabStr2 + listYanse[i] + TabStr2 + listChima[j] + TabStr2 + skuImglist[i] + TabStr2 + tempXj + TabStr2 + jg[indxes].Substring(0, jg[indxes].Length - 2) + TabStr2 + "200" + TabStr2 + "--" + TabStr2 + "1";
                            }
                        }
                        else
                        {
                            // With no images, the untrimmed jg entry fills the price field and the
                            // trimmed one fills the original-price field; tempXj is not used.
                            tempStr = "--" + TabStr2 + listYanse[i] + TabStr2 + listChima[j] + TabStr2 + "--" + TabStr2 + jg[indxes] + TabStr2 + jg[indxes].Substring(0, jg[indxes].Length - 2) + TabStr2 + "200" + TabStr2 + "--" + TabStr2 + "1";
                        }
                        returndata.Add(tempStr);
                        indxes++;
                    }
                }
            }
            else if (listChima.Count == 0 && listYanse.Count > 0)
            {
                // An empty, non-null size list uses the shared prices and ignores jg. A colour
                // without an image gets "--".
                for (int i = 0; i < listYanse.Count; i++)
                {
                    string tempStr = "";
                    if (skuImglist.Count > 0)
                    {
                        //"--*M*-*FG3*黑色*M*-*FG3*F*M*-*FG3*ufi1x836v4nq3abcui*M*-*FG3*1*M*-*FG3*8*M*-*FG3*200*M*-*FG3*9387440030*M*-*FG3*1"
                        //"--*M*-*FG3*白B*M*-*FG3*F*M*-*FG3*ufi1x7upv4nq3abcui*M*-*FG3*1*M*-*FG3*8*M*-*FG3*200*M*-*FG3*9387440030*M*-*FG3*1"
                        tempStr = "--" + TabStr2 + listYanse[i] + TabStr2 + "--" + TabStr2 + (i > (skuImglist.Count - 1) ? "--" : skuImglist[i]) + TabStr2 + tempXj + TabStr2 + jiage + TabStr2 + "200" + TabStr2 + "--" + TabStr2 + "1";
                    }
                    else
                    {
                        tempStr = "--" + TabStr2 + listYanse[i] + TabStr2 + "--" + TabStr2 + "--" + TabStr2 + tempXj + TabStr2 + jiage + TabStr2 + "200" + TabStr2 + "--" + TabStr2 + "1";
                    }
                    returndata.Add(tempStr);
                }
            }
            return returndata;
        }
        /// <summary>
        /// GetSkuMapStr3 is like GetSkuMapStr2, except that indxes advances only when jg has more
        /// than one entry. A single jg price therefore applies to every row; otherwise jg needs one
        /// entry per row.
        /// </summary>
        public List<string> GetSkuMapStr3(List<string> listChima, List<string> listYanse, List<string> skuImglist, string tempXj, string jiage, List<string> jg)
        {
            if (tempXj.Contains("-"))
            {
                tempXj = tempXj.Split(new char[] { '-' })[1];
            }

            List<string> returndata = new List<string>();
            string TabStr2 = "*M*-*FG3*";
            //判断那些是为空的值
            if (string.IsNullOrEmpty(jiage) && !string.IsNullOrEmpty(tempXj))
            {
                jiage = tempXj;
            }
            if (string.IsNullOrEmpty(tempXj) && !string.IsNullOrEmpty(jiage))
            {
                tempXj = jiage;
            }
            if (string.IsNullOrEmpty(jiage) && string.IsNullOrEmpty(jiage))
            {
                tempXj = "--";
                jiage = "--";
            }
            // In this branch the jg entries are still trimmed by two characters, as in
            // GetSkuMapStr2.
            if (listChima == null && listYanse.Count > 0)
            {
                //只有图片没文字情况
                int indxes = 0;
                for (int i = 0; i < listYanse.Count; i++)
                {
                    string tempStr = "";
                    if (skuImglist.Count > 0)
                    {
                        //"--*M*-*FG3*黑色*M*-*FG3*F*M*-*FG3*ufi1x836v4nq3abcui*M*-*FG3*1*M*-*FG3*8*M*-*FG3*200*M*-*FG3*9387440030*M*-*FG3*1"
                        //"--*M*-*FG3*白B*M*-*FG3*F*M*-*FG3*ufi1x7upv4nq3abcui*M*-*FG3*1*M*-*FG3*8*M*-*FG3*200*M*-*FG3*9387440030*M*-*FG3*1"
                        //兼容最后图片信息
                        tempStr = "--" + TabStr2 + listYanse[i] + TabStr2 + "--" + TabStr2 + skuImglist[0] + TabStr2 + tempXj + TabStr2 + jg[indxes].Substring(0, jg[indxes].Length - 2) + TabStr2 + "200" + TabStr2 + "--" + TabStr2 + "1";
                    }
                    else
                    {
                        tempStr = "--" + TabStr2 + listYanse[i] + TabStr2 + "--" + TabStr2 + "--" + TabStr2 + tempXj + TabStr2 + jg[indxes].Substring(0, jg[indxes].Length - 2) + TabStr2 + "200" + TabStr2 + "--" + TabStr2 + "1";
                    }
                    returndata.Add(tempStr);
                    // Keeping indxes at 0 for a one-entry jg reuses that price for every colour
                    // instead of reading past the end of the list.
                    if (jg.Count > 1) indxes++;
                }
            }
            else if (listChima.Count > 0 && listYanse.Count > 0)
            {
                //先颜色后尺码
                //"--*M*-*FG3*黄色*M*-*FG3*XL*M*-*FG3*jfs/t14320/184/779982675/136081/3b10c1a5/59e4a195N37f4ff89.jpg*M*-*FG3*10*M*-*FG3*100*M*-*FG3*300*M*-*FG3*10766273102*M*-*FG3*1"
                int indxes = 0;
                for (int i = 0; i < listYanse.Count; i++)
                {
                    //组合sku逻辑
                    for (int j = 0; j < listChima.Count; j++)
                    {
                        //"--*M*-*FG3*黑色*M*-*FG3*F*M*-*FG3*ufi1x836v4nq3abcui*M*-*FG3*1*M*-*FG3*8*M*-*FG3*200*M*-*FG3*9387440030*M*-*FG3*1"
                        //"--*M*-*FG3*白B*M*-*FG3*F*M*-*FG3*ufi1x7upv4nq3abcui*M*-*FG3*1*M*-*FG3*8*M*-*FG3*200*M*-*FG3*9387440030*M*-*FG3*1"

                        string tempStr = "";
                        if (skuImglist.Count > 0)
                        {
                            //兼容第二个主图没有图片的问题
                            if (i > (skuImglist.Count - 1))
                            {
                                // In the combined branch, rows with images use jg entries
                                // untrimmed. Only the no-image rows below still trim the
                                // original-price field.
                                tempStr = "--" + TabStr2 + listYanse[i] + TabStr2 + listChima[j] + TabStr2 + "--" + TabStr2 + tempXj + TabStr2 + jg[indxes] + TabStr2 + "200" + TabStr2 + "--" + TabStr2 + "1";
                            }
                            else
                            {
                                // With only one price, indxes stays at 0.
                                if (jg.Count == 1)
                                {
                                    //只有1个sku价格的情况
                                    tempStr = "--" + TabStr2 + listYanse[i] + TabStr2 + listChima[j] + TabStr2 + skuImglist[i] + TabStr2 + tempXj + TabStr2 + jg[0] + TabStr2 + "200" + TabStr2 + "--" + TabStr2 + "1";
                                }
                                else 
                                {
                                    // With several prices, the row-order index picks each pair's
                                    // own jg entry.
                                    tempStr = "--" + TabStr2 + listYanse[i] + TabStr2 + listChima[j] + TabStr2 + skuImglist[i] + TabStr2 + tempXj + TabStr2 + jg[indxes] + TabStr2 + "200" + TabStr2 + "--" + TabStr2 + "1";
                                }
                            }
                        }
                        else
                        {
                            // With no images, the price field is the full jg entry and the
                            // original price is the trimmed copy, as in GetSkuMapStr2.
                            tempStr = "--" + TabStr2 + listYanse[i] + TabStr2 + listChima[j] + TabStr2 + "--" + TabStr2 + jg[indxes] + TabStr2 + jg[indxes].Substring(0, jg[indxes].Length - 2) + TabStr2 + "200" + TabStr2 + "--" + TabStr2 + "1";
                        }
                        returndata.Add(tempStr);
                        if (jg.Count > 1) indxes++;
                    }
                }
            }
            else if (listChima.Count == 0 && listYanse.Count > 0)
            {
                // The colour-only branch ignores jg and uses the shared tempXj and jiage for every
                // row.
                for (int i = 0; i < listYanse.Count; i++)
                {
                    string tempStr = "";
                    if (skuImglist.Count > 0)
                    {
                        //"--*M*-*FG3*黑色*M*-*FG3*F*M*-*FG3*ufi1x836v4nq3abcui*M*-*FG3*1*M*-*FG3*8*M*-*FG3*200*M*-*FG3*9387440030*M*-*FG3*1"
                        //"--*M*-*FG3*白B*M*-*FG3*F*M*-*FG3*ufi1x7upv4nq3abcui*M*-*FG3*1*M*-*FG3*8*M*-*FG3*200*M*-*FG3*9387440030*M*-*FG3*1"
                        tempStr = "--" + TabStr2 + listYanse[i] + TabStr2 + "--" + TabStr2 + (i > (skuImglist.Count - 1) ? "--" : skuImglist[i]) + TabStr2 + tempXj + TabStr2 + jiage + TabStr2 + "200" + TabStr2 + "--" + TabStr2 + "1";
                    }
                    else
                    {
                        tempStr = "--" + TabStr2 + listYanse[i] + TabStr2 + "--" + TabStr2 + "--" + TabStr2 + tempXj + TabStr2 + jiage + TabStr2 + "200" + TabStr2 + "--" + TabStr2 + "1";
                    }
                    returndata.Add(tempStr);
                }
            }
            return returndata;
        }
    }
}
