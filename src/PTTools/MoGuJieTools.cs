/*
 * Turns the JSON text of a product page into a flat dictionary of named product fields for the
 * I_PtTools interface. Get_ItemInfo first deserializes the page into the nested model classes and
 * reads the title, ID, prices, main images and the two spec lists from it. It then fetches a
 * second detail-info response by item ID and scrapes the description, size table, attributes and
 * description images out of that text with BaseTools.str_FindStr. Last, it scans the raw page text
 * for the "skus" array to build one delimited line per SKU and to pair each color with its SKU
 * image. The other interface members return null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Text.RegularExpressions;
using PTTools.Model;

namespace PTTools
{
    /// <summary>
    /// Implements I_PtTools by inheriting the HTTP helper OpenUrl from BaseToolsCls; Get_ItemInfo
    /// is the only member with a working body.
    /// </summary>
    class MoGuJieTools : BaseToolsCls, I_PtTools
    {
        /// <summary>
        /// Returns null. This public overload returns a list and is separate from the explicit
        /// interface version further down, which returns a dictionary.
        /// </summary>
        public List<string> Get_ItemInfoByGoodID(string GoodID)
        {
            return null;
        }
        /// <summary>
        /// GoodPageStr must be JSON matching the model class, because the title, ID and prices are
        /// read through it without null checks. The same text is also scanned as a plain string for
        /// the SKU section. Each key is added with Dictionary.Add, so the method relies on every
        /// key being added at most once on each path. The result holds Chinese field names mapped
        /// to strings; multi-value fields are joined with ssF.
        /// </summary>
        public Dictionary<string, string> Get_ItemInfo(string GoodPageStr, int Sku0, int IsGoodId_Code, int IsColor_SkuPic)
        {
            // Logs entry and then the whole page text, so a failed parse can be matched to the
            // input that caused it.
            LannoVik.Program.WriteLog("蘑菇街采集进入", "1");
            LannoVik.Program.WriteLog("蘑菇街采集源码", GoodPageStr);
            string GoodIdss = "";//存储最终第一个商品ID
            // ssF joins the values inside one multi-value field, ssFF separates the columns of one
            // SKU line, and ssL (ssF plus CRLF) ends each SKU line. For example, two images a and
            // b become "a*M*-*FG2*b".
            string ssF = "*M*-*FG2*";
            string ssFF = "*M*-*FG3*";
            string ssL = ssF + "\r\n";
            string listImgs = "";

            //需要继续商品详情的url
            String url = "";

            //放入参数
            Dictionary<string, string> GoodModelDic = new Dictionary<string, string>();

            //goodsuccess-商品是否存在
            GoodModelDic.Add("商品存在", "1");
            // Fields that are absent from the JSON stay null on the model. Title and item ID come
            // from data.result.itemInfo.
            model m1 = Newtonsoft.Json.JsonConvert.DeserializeObject<model>(GoodPageStr);
            //gooddesc-商品标题
            GoodModelDic.Add("商品标题",m1.data.result.itemInfo.title);
            //specidentity-(GoodIDss)
            GoodModelDic.Add("商品ID", m1.data.result.itemInfo.itemId);


            // listImgi is reassigned later with the image URLs of each description-image group.
            List<string> listImgi = new List<string>();
            string sd = "";
            // Main images are joined in array order, so ["a","b","c"] becomes "a" + ssF + "b" +
            // ssF + "c". If topImages is null, the "商品主图" key is still added with an empty string,
            // and the fallbacks further down then read that empty value.
            if (m1.data.result.topImages != null)
            {
                for (int i = 0; i < m1.data.result.topImages.Length; i++)
                {
                    if (sd != "")
                    {
                        sd = sd + ssF+ m1.data.result.topImages[i];
                    }
                    else
                    {
                        sd = m1.data.result.topImages[i];
                    }
                }
            }

            GoodModelDic.Add("商品主图",sd);
            //颜色
            string sd1 = "";
            string sd2 = "";
            // The colors list is filled only when the first prop's label is exactly "颜色". The
            // second prop, if present, is taken as the sizes whatever its label says. Both keys
            // are added only when props is not null, which is why the color pairing further down
            // checks ContainsKey first.
            if (m1.data.result.skuInfo.props != null)
            {
                if (m1.data.result.skuInfo.props[0].label == "颜色")
                {
                    // Color names are joined with ssF in prop order. That order is later used to
                    // pair each color with a SKU image.
                    for (int i = 0; i < m1.data.result.skuInfo.props[0].list.Length; i++)
                    {
                        if (sd1 != "")
                        {
                            sd1 = sd1 + ssF + m1.data.result.skuInfo.props[0].list[i].name;
                        }
                        else
                        {
                            sd1 = m1.data.result.skuInfo.props[0].list[i].name;
                        }
                    }
                }
                // With only one prop, sd2 stays "" and "尺码" is stored as an empty string.
                if (m1.data.result.skuInfo.props.Length > 1)
                {
                    for (int i = 0; i < m1.data.result.skuInfo.props[1].list.Length; i++)
                    {
                        if (sd2 != "")
                        {
                            sd2 = sd2 + ssF + m1.data.result.skuInfo.props[1].list[i].name;
                        }
                        else
                        {
                            sd2 = m1.data.result.skuInfo.props[1].list[i].name;
                        }
                    }
                }
                // 颜色
                GoodModelDic.Add("颜色", sd1);
                // 尺码
                GoodModelDic.Add("尺码", sd2);
            }
            //basicprice-基本价格
            GoodIdss = GoodModelDic["商品ID"];
            // Both list prices are copied as the strings the JSON holds. SKU prices further down
            // are instead divided by 100.
            GoodModelDic.Add("原价", m1.data.result.itemInfo.lowPrice);
            GoodModelDic.Add("商品价格", m1.data.result.itemInfo.lowNowPrice);
            List<string> str_FindStrList = new List<string>();

            string startstrtxt = "";
            string endstrr = "";

            // The detail-info endpoint is fetched with GET and decoded as GBK. UnicodeReplace and
            // the unescaping of \" into a plain quote turn the nested JSON into text where the
            // quoted markers below can match literally.
            url = "http://shop.mogujie.com/ajax/mgj.pc.detailinfo/v1?_ajax=1&itemId=" + GoodIdss;
            string geiturl = OpenUrl(url, "Get", "", false, null, Encoding.GetEncoding("gbk"));
            geiturl = BaseTools.UnicodeReplace(geiturl).Replace("\\\"", "\"");
            // A response counts as successful only if it contains returnCode 1001 followed
            // directly by success true. Otherwise the same request is sent once more, and the
            // check below decides between scraping and the fallback.
            if (geiturl.IndexOf("\"returnCode\":\"1001\",\"success\":true") < 0)
            {
                //请求2次
                url = "http://shop.mogujie.com/ajax/mgj.pc.detailinfo/v1?_ajax=1&itemId=" + GoodIdss;
                geiturl = OpenUrl(url, "Get", "", false, null, Encoding.GetEncoding("gbk"));
                geiturl = BaseTools.UnicodeReplace(geiturl).Replace("\\\"", "\"");
            }

            if (geiturl.IndexOf("\"returnCode\":\"1001\",\"success\":true") >= 0)
            {
                // The description is the text after the first "desc":" up to the next double
                // quote. It is added only when a match exists, so "商品描述" may be missing from the
                // result.
                startstrtxt = "\"desc\":\"";
                endstrr = "\"";
                List<string> tempdesclist = BaseTools.str_FindStr(geiturl, startstrtxt, endstrr, 1);
                if (tempdesclist.Count > 0)
                {
                    //商品描述;
                    GoodModelDic.Add("商品描述", tempdesclist[0]);
                }
                //尺码表
                startstrtxt = "{\"tables\":[[";
                endstrr = "]]";
                tempdesclist = BaseTools.str_FindStr(geiturl, startstrtxt, endstrr, 0, true, false, false, "", "]");
                if (tempdesclist != null && tempdesclist.Count > 0)
                {
                    startstrtxt = "[";
                    endstrr = "]";
                    tempdesclist = BaseTools.str_FindStr(tempdesclist[0], startstrtxt, endstrr);
                    if (tempdesclist != null && tempdesclist.Count > 0)
                    {
                        string szb = "";
                        foreach (string sz in tempdesclist)
                        {
                            if (szb == "")
                            {
                                szb += sz.Replace("\"", "");
                            }
                            else
                            {
                                szb =szb+ ssF + sz.Replace("\"", "");
                            }
                           
                        }
                        GoodModelDic.Add("尺码表", szb);
                    }
                   
                }

                //商品属性
                startstrtxt = "\"info\":{\"set\":[";
                endstrr = "]";
                tempdesclist = BaseTools.str_FindStr(geiturl, startstrtxt, endstrr, 1, false);
                if (tempdesclist != null && tempdesclist.Count > 0)
                {
                    startstrtxt = "{";
                    endstrr = "}";
                    str_FindStrList = BaseTools.str_FindStr(tempdesclist[0], startstrtxt, endstrr, 0, false);
                    string goodInfo = "";
                    foreach (string s1 in str_FindStrList)
                    {
                        //key
                        startstrtxt = "key\":\"";
                        endstrr = "\"";
                        // The value lookup reuses endstrr, which still holds the closing quote set
                        // for the key lookup.
                        List<string> keyinfo = BaseTools.str_FindStr(s1, startstrtxt, endstrr, 0, false);
                        //value
                        startstrtxt = "value\":\"";
                        List<string> valueinfo = BaseTools.str_FindStr(s1, startstrtxt, endstrr, 0, false);
                        if (goodInfo != "")
                        {
                            goodInfo = goodInfo + ssF + keyinfo[0] + ":" + valueinfo[0];
                        }
                        else
                        {
                            goodInfo =keyinfo[0] + ":" + valueinfo[0];
                        }

                    }
                    goodInfo = BaseTools.UnicodeReplace(goodInfo);
                    GoodModelDic.Add("商品属性", goodInfo);

                }
                //描述图片
                startstrtxt = "list\":";
                endstrr = "}";
                tempdesclist = BaseTools.str_FindStr(geiturl, startstrtxt, endstrr,0,false,false,false,"","","\\");

                if (tempdesclist != null && tempdesclist.Count > 0)
                {
                    foreach (string s1 in tempdesclist)
                    {
                        startstrtxt = "key\":\"";
                        endstrr = "\"";
                        string keyinfo = "";
                        // A group with no key keeps keyinfo as "". That empty key reaches the
                        // field name "图" below, just as an all-ASCII key does.
                        if (s1.Contains(startstrtxt))
                        {
                            keyinfo = BaseTools.str_FindStr(s1, startstrtxt, endstrr, 0, false)[0];
                        }

                        startstrtxt = "//";
                        endstrr = "\"";
                        listImgi = BaseTools.str_FindStr(s1, startstrtxt, endstrr, 0, false, false, false, "http://", "", "", "");

                        string listImgius = "";
                        //删除最后一张
                        string lastpic = "170317/77101615_6f3ak83kkl00329ged9249aa93ifb_1125x285.jpg";
                        foreach (string sa in listImgi)
                        {
                            if (!sa.Contains(lastpic))
                            {
                                if (listImgius != "")
                                {
                                    listImgius = listImgius + ssF + sa;
                                }
                                else
                                {
                                    listImgius =sa;
                                }
                            }
                        }


                        // A key made only of ASCII letters and digits is replaced by "图". An empty
                        // key does not match, because the pattern needs at least one character.
                        Regex regex = new Regex("^[A-Za-z0-9]+$");
                        if (regex.IsMatch(keyinfo))
                        {
                            keyinfo =  "图";
                        }
                        // The key is stripped of these labels and "图" is added back, so different
                        // labels for the same group map to one field name. If two groups reduce to
                        // the same name, their images are joined with ssF under that one field.
                        string imgKey = keyinfo.Replace("图","").Replace("model_img","").Replace("文详情","") + "图";
                        // The first group for a field is stored even when its list is empty. A
                        // later empty list leaves the field alone, and a later non-empty list
                        // replaces an empty value or is appended after ssF.
                        if (!GoodModelDic.ContainsKey(imgKey))
                        {
                            GoodModelDic.Add(imgKey, listImgius);
                        }
                        else if (listImgius != "")
                        {
                            GoodModelDic[imgKey] = GoodModelDic[imgKey] == "" ? listImgius : GoodModelDic[imgKey] + ssF + listImgius;
                        }
                    }
                }
            }
            else
            {
                //没有商品描述图 就是把主图传给描述图片
                string[] dpic = LannoVik.common.Helper.splitSpecial(GoodModelDic["商品主图"], ssF, true);
                string dpci = dpic[0];
                GoodModelDic.Add("穿着效果图", dpci);
            }



            //商品SKU图构造
            startstrtxt = "skus\":[";
            endstrr = "]";
            // Only the first segment between skus":[ and ] is used, and every object inside it
            // becomes one SKU line.
            List<string> sku =BaseTools.str_FindStr(GoodPageStr, startstrtxt, endstrr, 0, false, false, false, "", "}");
            if (sku != null && sku.Count > 0)
            {
                startstrtxt = "{";
                endstrr = "}";
                List<string> skuss = BaseTools.str_FindStr(sku[0], startstrtxt, endstrr, 0, false);
                if (skuss != null && skuss.Count>0)
                {
                    string skudw2 = "";

                    // skuggardictsniff maps a style name to the image of the first SKU seen with
                    // that style. The color pairing after the loop reads it.
                    Dictionary<string, string> skuggardictsniff = new Dictionary<string, string>();
                    List<string> skuggardictliststniff = new List<string>();
                    foreach (string s5 in skuss)
                    {
                        //取出每种情况的明细
                        string[] skuggards = s5.Replace("\"", "").Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        Dictionary<string, string> skuggardict = new Dictionary<string, string>();
                        for (int sgs = 0; sgs < skuggards.Length; sgs++)
                        {
                            if (skuggards[sgs].Contains(":"))
                            {
                                skuggardict.Add(skuggards[sgs].Substring(0, skuggards[sgs].IndexOf(":")), skuggards[sgs].Substring(skuggards[sgs].IndexOf(":") + 1));
                            }
                            
                        }
                        // Each SKU line has these columns in order: the size:style ID pair, style,
                        // size, image, current price, tag price, stock, platform SKU ID, and a
                        // constant 1. Each column ends with ssFF. A missing field is written as
                        // "--", except stock, which is written as "0".
                        if (skuggardict.ContainsKey("sizeId") && skuggardict.ContainsKey("styleId"))
                        {
                            //3.sku组合ID
                            string skuIDS = skuggardict["sizeId"] + ":" + skuggardict["styleId"];
                            skudw2 = skudw2 + skuIDS + ssFF;
                        }
                        else
                        {
                            skudw2 = skudw2 + "--" + ssFF;
                        }

                        //4.原规格名称1
                        startstrtxt = "\"";
                        endstrr = "\":{";
                        string ppptitle = "";
                        // ppptitle stays "" for a SKU without a style, and that empty name is
                        // still recorded in the style-to-image map below.
                        if (skuggardict.ContainsKey("style"))
                        {
                            ppptitle = skuggardict["style"];
                            skudw2 = skudw2 + ppptitle + ssFF;
                        }
                        else
                        {
                            skudw2 = skudw2+ "--" + ssFF;
                        }

                        // 5.原规格名称2
                        if (skuggardict.ContainsKey("size"))
                        {
                            string sizze = skuggardict["size"];
                            skudw2 =skudw2+ sizze + ssFF;
                        }
                        else
                        {
                            skudw2 = skudw2 + "--" + ssFF;
                        }

                        //6.SKU图片
                        string skupic = "";
                        // A present but empty img still writes an empty column. Only non-empty
                        // images are added to the list.
                        if (skuggardict.ContainsKey("img"))
                        {
                            skupic = skuggardict["img"];
                            skudw2 =skudw2+ skupic + ssFF;
                            if (!string.IsNullOrEmpty(skupic))
                            {
                                skuggardictliststniff.Add(skupic);
                            }
                        }
                        else
                        {
                            skudw2 = skudw2 + "--" + ssFF;
                        }

                        //7.实际价格
                        if (skuggardict.ContainsKey("nowprice"))
                        {
                            string jiagemain = skuggardict["nowprice"];
                            //单位自动转换为变动价格
                            jiagemain = Math.Round(Convert.ToDecimal(Convert.ToDecimal(jiagemain) / 100), 2, MidpointRounding.AwayFromZero).ToString();
                            skudw2 = skudw2 + jiagemain + ssFF;
                        }
                        else
                        {
                            skudw2 = skudw2 + "--" + ssFF;
                        }

                        //8.吊牌价格
                        if (skuggardict.ContainsKey("price"))
                        {
                            string jiagedepre =skuggardict["price"];
                            //单位自动转换为变动价格
                            jiagedepre = Math.Round(Convert.ToDecimal(Convert.ToDecimal(jiagedepre) / 100), 2, MidpointRounding.AwayFromZero).ToString();
                            skudw2 = skudw2 + jiagedepre + ssFF;
                        }
                        else
                        {
                            skudw2 = skudw2 + "--" + ssFF;
                        }

                        //9.商家库存 如果没有就设置成0吧
                        if (skuggardict.ContainsKey("stock"))
                        {
                            string stockss = skuggardict["stock"];
                            skudw2 = skudw2 + stockss + ssFF;
                        }
                        else
                        {
                            skudw2 = skudw2 + "0" + ssFF;
                        }

                        //10.平台SKU库存ID
                        if (skuggardict.ContainsKey("xdSkuId"))
                        {
                            string goodOpenID = skuggardict["xdSkuId"];
                            skudw2 = skudw2 + goodOpenID + ssFF;
                        }
                        else
                        {
                            skudw2 = skudw2 + "--" + ssFF;
                        }

                        // The constant 1 closes the columns and ssL ends the line. Every SKU line
                        // therefore ends with ssF followed by CRLF.
                        skudw2 = skudw2 + "1";
                        skudw2 = skudw2 + ssL;
                        // Only the first SKU of each style sets its image. Later SKUs with the
                        // same style, even with a different image, do not change it.
                        if (!skuggardictsniff.ContainsKey(ppptitle))
                        {
                            skuggardictsniff.Add(ppptitle, skupic);
                        }
                    }
                    GoodModelDic.Add("商品SKU图构造", skudw2);


                    //出颜色SKU问题
                    List<string> colors = new List<string>();
                    // Each color name in "颜色" is rewritten as the name, ssFF and the image of the
                    // first SKU with a matching style, or an empty image if none matches. The
                    // pairs are joined with ssF. For example, 红 with image u becomes 红 + ssFF + u.
                    if (GoodModelDic.ContainsKey("颜色"))
                    {
                        string Colppp = GoodModelDic["颜色"];
                        // With several colors and an empty style map, colors stays empty and "颜色"
                        // keeps its plain name list.
                        if (Colppp.Contains(ssF))
                        {
                            string[] Colppplis = Colppp.Split(new string[] { ssF },StringSplitOptions.RemoveEmptyEntries);
                            if (skuggardictsniff.Count > 0)
                            {
                                for (int sgs = 0; sgs < Colppplis.Length; sgs++)
                                {
                                    if (skuggardictsniff.ContainsKey(Colppplis[sgs]))
                                    {
                                        colors.Add(Colppplis[sgs] + ssFF + skuggardictsniff[Colppplis[sgs]]);
                                    }
                                    else
                                    {
                                        colors.Add(Colppplis[sgs] + ssFF + "");
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A single color is always paired, even when "颜色" is "". In that case
                            // it matches a SKU that had no style, if such a SKU exists.
                            if (skuggardictsniff.ContainsKey(Colppp))
                            {
                                colors.Add(Colppp + ssFF + skuggardictsniff[Colppp]);
                            }
                            else
                            {
                                colors.Add(Colppp + ssFF + "");
                            }
                        }
                        if (colors.Count > 0)
                        {
                            GoodModelDic["颜色"] = string.Join(ssF, colors.ToArray());
                        }

                    }
                }
            }





            // A second scan of the page text, from "skus":[ to ],, collects every "img":"..."
            // value in SKU order into listImgs, joined with ssF.
            listImgs = "";

            startstrtxt = "\"skus\":[";
            endstrr = "],";
            // If that scan finds nothing, the first main image is stored as "商品SKU图", the only
            // place this method adds that key.
            List<string> tpicstr = BaseTools.str_FindStr(GoodPageStr, startstrtxt, endstrr, 1, false);
            if (tpicstr != null && tpicstr.Count > 0)
            {
                startstrtxt = "\"img\":\"";
                endstrr = "\"";
                List<string> picstrlist = BaseTools.str_FindStr(tpicstr[0], startstrtxt, endstrr, 0, false);

                foreach (string s15 in picstrlist)
                {
                    if (listImgs != "")
                    {
                        listImgs = listImgs + ssF + s15;
                    }
                    else
                    {
                        listImgs = s15;
                    }
                }
            }
            else
            {
                // This reads the "商品主图" value added near the top, which is "" when the page had no
                // top images.
                string[] dd = LannoVik.common.Helper.splitSpecial(GoodModelDic["商品主图"], ssF, true);
                listImgs =dd[0];
                GoodModelDic.Add("商品SKU图", listImgs);
            }




            LannoVik.Program.WriteLog("蘑菇街采集完成", "1");
            return GoodModelDic;
        }

        /// <summary>
        /// The interface's dictionary-returning version returns null, so a caller holding an
        /// I_PtTools gets no data by goods ID.
        /// </summary>
        Dictionary<string, string> I_PtTools.Get_ItemInfoByGoodID(string GoodID)
        {
            return null;
        }

        /// <summary>
        /// Returns null for any user name and password.
        /// </summary>
        public string Login(string uName, string passwd)
        {
            return null;
        }

        /// <summary>
        /// Returns null for any category ID.
        /// </summary>
        public Dictionary<string, string> Get_Brands(string CategoryID)
        {
            return null;
        }


        /// <summary>
        /// Both category overloads return null.
        /// </summary>
        public Category_List Get_Category()
        {
            return null;
        }


        public Category_List Get_Category(string cateID)
        {
            return null;
        }

        /// <summary>
        /// Mirrors the nested JSON of the product page so that Newtonsoft.Json can bind it by
        /// property name. Get_ItemInfo reads only data.result.itemInfo, topImages and skuInfo.props
        /// through this model. Everything else it takes from raw text.
        /// </summary>
        public class model
        {
            public string api { get; set; }
            public string v { get; set; }
            public string ret { get; set; }
            public Data data { get; set; }

            /// <summary>
            /// Holds the request status next to the result payload. Get_ItemInfo goes straight to
            /// result without checking status.
            /// </summary>
            public class Data
            {
                public Status status { get; set; }
                public Result result { get; set; }
            }

            public class Status
            {
                public int code { get; set; }
                public string msg { get; set; }
            }

            /// <summary>
            /// Each property matches a top-level section of the result object. A section missing
            /// from the JSON stays null.
            /// </summary>
            public class Result
            {
                public Userinfo userInfo { get; set; }
                public Shopinfo shopInfo { get; set; }
                public string preSaleInfo { get; set; }
                public Rateinfo rateInfo { get; set; }
                public Detailinfo detailInfo { get; set; }
                public Iteminfo itemInfo { get; set; }
                public Countdowninfo countdownInfo { get; set; }
                public Priceinfo priceInfo { get; set; }
                /// <summary>
                /// The main image URLs, joined in order into the "商品主图" field.
                /// </summary>
                public string[] topImages { get; set; }
                public Itemparams itemParams { get; set; }
                public Itemservices itemServices { get; set; }
                public Pintuaninfo pintuanInfo { get; set; }
                public Skuinfo skuInfo { get; set; }
            }

            public class Userinfo
            {
                public string userId { get; set; }
                public bool isLogin { get; set; }
                public bool isSelf { get; set; }
                public bool admin { get; set; }
                public bool isNewComer { get; set; }
                public string shopId { get; set; }
                public string sellerId { get; set; }
            }

            public class Shopinfo
            {
                public Score[] score { get; set; }
                public Service[] services { get; set; }
                public Category[] categories { get; set; }
                public string cFans { get; set; }
                public string cSells { get; set; }
                public bool isMarked { get; set; }
                public int cGoods { get; set; }
                public string userId { get; set; }
                public string shopLogo { get; set; }
                public string name { get; set; }
                public string shopId { get; set; }
                public int type { get; set; }
                public int level { get; set; }
                public string shopUrl { get; set; }
                public bool isLiangPin { get; set; }
            }

            public class Score
            {
                public string name { get; set; }
                public float score { get; set; }
                public bool isBetter { get; set; }
            }

            public class Service
            {
                public string icon { get; set; }
                public string name { get; set; }
                public string desc { get; set; }
                public string link { get; set; }
            }

            public class Category
            {
                public string name { get; set; }
                public string link { get; set; }
            }

            public class Rateinfo
            {
                /// <summary>
                /// Review entries. The class name List here is the nested model type, not
                /// System.Collections.Generic.List.
                /// </summary>
                public List[] list { get; set; }
                public int cRate { get; set; }
                public int imgTotal { get; set; }
                public object[] rateTags { get; set; }
                public int sales { get; set; }
            }

            public class List
            {
                public User user { get; set; }
                public string rateId { get; set; }
                public string content { get; set; }
                public int created { get; set; }
                public int isAnonymous { get; set; }
                public string style { get; set; }
                public int isEmpty { get; set; }
                public string level { get; set; }
                public bool canExplain { get; set; }
                public bool isBuyerShow { get; set; }
            }

            public class User
            {
                public string uname { get; set; }
                public string avatar { get; set; }
                public string profileUrl { get; set; }
            }

            public class Detailinfo
            {
                public bool splitDetailImage { get; set; }
                public string desc { get; set; }
                public Shopdecorate shopDecorate { get; set; }
                public Detailimage[] detailImage { get; set; }
            }

            public class Shopdecorate
            {
                public string img { get; set; }
                public string link { get; set; }
                public string xcxLink { get; set; }
            }

            public class Detailimage
            {
                public string desc { get; set; }
                public string key { get; set; }
                public string anchor { get; set; }
                public string[] list { get; set; }
            }

            /// <summary>
            /// lowPrice and lowNowPrice are read as strings and copied unchanged into "原价" and
            /// "商品价格".
            /// </summary>
            public class Iteminfo
            {
                public string desc { get; set; }
                public string title { get; set; }
                public string itemId { get; set; }
                public bool isFaved { get; set; }
                public bool isShareIntegral { get; set; }
                public int cFav { get; set; }
                public int state { get; set; }
                public int saleStartTime { get; set; }
                public int saleType { get; set; }
                public Seo seo { get; set; }
                public int type { get; set; }
                public int priceChannel { get; set; }
                public int virtualItemType { get; set; }
                public bool isMedicalBeautyVirtualItem { get; set; }
                public bool isVirtualItem { get; set; }
                public bool isVirtualCouponItem { get; set; }
                public bool isJdItem { get; set; }
                public bool isSpecialSupplyItem { get; set; }
                public bool isLiveSupplyChainItem { get; set; }
                public bool isCrossBorderItem { get; set; }
                public bool canApplyInstallment { get; set; }
                public Extra extra { get; set; }
                public Officialrecommend officialRecommend { get; set; }
                public string lowPrice { get; set; }
                public string highPrice { get; set; }
                public string lowNowPrice { get; set; }
                public string highNowPrice { get; set; }
                public int nowTime { get; set; }
                public object[] titleTags { get; set; }
                public object[] picTags { get; set; }
            }

            public class Seo
            {
                public string keywords { get; set; }
                public string wap_url { get; set; }
                public string description { get; set; }
                public string alternate { get; set; }
                public string links { get; set; }
                public string canonical { get; set; }
                public string seo_noindex { get; set; }
                public string title { get; set; }
            }

            public class Extra
            {
                public int sales { get; set; }
                public bool isFreePost { get; set; }
                public string express { get; set; }
                public int onSaleTime { get; set; }
            }

            public class Officialrecommend
            {
            }

            public class Countdowninfo
            {
                public string businessType { get; set; }
                public bool isWarmUp { get; set; }
                public int nowTime { get; set; }
                public int countdown { get; set; }
                public string image { get; set; }
                public string priceColor { get; set; }
                public string priceDesc { get; set; }
                public string priceGuarantee { get; set; }
                public string countdownTitle { get; set; }
                public string warmUpTitle { get; set; }
                public string text { get; set; }
                public bool isCountdomShow { get; set; }
                public bool isPriceShow { get; set; }
            }

            public class Priceinfo
            {
                public string nowPrice { get; set; }
                public string oldPrice { get; set; }
                public string highNowPrice { get; set; }
                public string priceSplit { get; set; }
                public string currency { get; set; }
                public string priceColor { get; set; }
                public Pricetag[] priceTags { get; set; }
                public Prepricetag prePriceTag { get; set; }
                public string eventPrice { get; set; }
                public Eventpricedesc eventPriceDesc { get; set; }
                public string eventPriceColor { get; set; }
                public object[] eventTags { get; set; }
                public string mobilePrice { get; set; }
                public string mobileDownloadLink { get; set; }
                public string eventDesc { get; set; }
                public string extraDesc { get; set; }
            }

            public class Prepricetag
            {
                public string bgColor { get; set; }
                public string textColor { get; set; }
            }

            public class Eventpricedesc
            {
                public string bgColor { get; set; }
                public string textColor { get; set; }
            }

            public class Pricetag
            {
                public string text { get; set; }
                public string bgColor { get; set; }
                public string textColor { get; set; }
            }

            public class Itemparams
            {
                public Info info { get; set; }
                public Rule rule { get; set; }
            }

            public class Info
            {
                public Set @set { get; set; }
                public string key { get; set; }
                public string anchor { get; set; }
            }

            /// <summary>
            /// Property names are the Chinese attribute labels themselves, so only attributes with
            /// these exact names bind here. Get_ItemInfo builds its attribute field from the
            /// detail-info text instead.
            /// </summary>
            public class Set
            {
                public string 图案 { get; set; }
                public string 裙型 { get; set; }
                public string 颜色 { get; set; }
                public string 开衩 { get; set; }
                public string 袖型 { get; set; }
                public string 衣门襟 { get; set; }
                public string 腰型 { get; set; }
                public string 尺码 { get; set; }
                public string 季节 { get; set; }
                public string 材质 { get; set; }
                public string 组合形式 { get; set; }
                public string 领型 { get; set; }
                public string 元素 { get; set; }
                public string 裙长 { get; set; }
                public string 袖长 { get; set; }
                public string 风格 { get; set; }
                public string 潮流 { get; set; }
            }

            public class Rule
            {
                /// <summary>
                /// A table stored as an array of rows, each row an array of cells, each cell an
                /// array of strings.
                /// </summary>
                public string[][][] tables { get; set; }
                public string key { get; set; }
                public string anchor { get; set; }
                public string disclaimer { get; set; }
            }

            public class Itemservices
            {
                public Service1[] services { get; set; }
                public Column[] columns { get; set; }
            }

            public class Service1
            {
                public string name { get; set; }
                public string icon { get; set; }
                public string content { get; set; }
                public string link { get; set; }
            }

            public class Column
            {
                public string name { get; set; }
                public string desc { get; set; }
                public string icon { get; set; }
            }

            public class Pintuaninfo
            {
                public int tuanNum { get; set; }
                public object[] joinTuanList { get; set; }
                public string normalPrice { get; set; }
                public string pintuanPrice { get; set; }
                public int state { get; set; }
                public string currency { get; set; }
            }

            public class Skuinfo
            {
                public string itemId { get; set; }
                public string img { get; set; }
                public bool isJdItem { get; set; }
                public string title { get; set; }
                /// <summary>
                /// skus binds the same array that Get_ItemInfo scans as text, and props supplies
                /// the color and size lists.
                /// </summary>
                public Sku[] skus { get; set; }
                public Prop[] props { get; set; }
                public string styleKey { get; set; }
                public string sizeKey { get; set; }
                public string priceRange { get; set; }
                public string defaultPrice { get; set; }
                public int totalStock { get; set; }
                public bool canInstallment { get; set; }
                public Addressinfo addressInfo { get; set; }
            }

            public class Addressinfo
            {
            }

            /// <summary>
            /// price and nowprice are integers here. They correspond to the fields that the SKU
            /// text scan divides by 100 to get currency amounts.
            /// </summary>
            public class Sku
            {
                public string stockId { get; set; }
                public string xdSkuId { get; set; }
                public int price { get; set; }
                public int nowprice { get; set; }
                public string img { get; set; }
                public string currency { get; set; }
                public int stock { get; set; }
                public string style { get; set; }
                public string color { get; set; }
                public string size { get; set; }
                public int styleId { get; set; }
                public int sizeId { get; set; }
            }

            /// <summary>
            /// label is compared with "颜色" only on the first prop. The list names become the color
            /// or size values.
            /// </summary>
            public class Prop
            {
                public string label { get; set; }
                public List1[] list { get; set; }
                public bool isDefault { get; set; }
            }

            /// <summary>
            /// One option in a prop list. Get_ItemInfo reads only its name.
            /// </summary>
            public class List1
            {
                public bool _default { get; set; }
                public int styleId { get; set; }
                public string name { get; set; }
                public int index { get; set; }
                public string type { get; set; }
                public int sizeId { get; set; }
            }
        }

    }
}
