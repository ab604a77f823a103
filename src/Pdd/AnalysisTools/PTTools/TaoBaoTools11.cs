/*
 * Looks up one product page address through a remote copy-search service and flattens the first
 * matching item into a dictionary of string fields keyed by Chinese labels. Get_ItemInfo takes a
 * cookie from Helper's store, fetching and saving one when none is stored, and posts the
 * URL-encoded page address. It retries when the reply suggests the cookie was rejected or the item
 * list came back empty, then parses the reply with LitJson. Multi-valued fields are joined with
 * two marker strings, one between entries and one between sub-fields, so callers must split them
 * with the same markers. A thrown exception empties the dictionary, while a successful reply with
 * no items yields null.
 */
namespace Pdd.AnalysisTools.PTTools
{
    using global::PTTools;
    using global::PTTools.Model;
    using LitJson;
    using LannoVik.common;
    using System;
    using System.Collections.Generic;
    using System.Web;

    /// <summary>
    /// Implements I_PtTools with a single lookup method and declares no fields of its own, so each
    /// call works only from its argument and the cookie kept in Helper's store.
    /// </summary>
    public class TaoBaoTools11 : BaseToolsCls, I_PtTools
    {
        /// <summary>
        /// Returns one of three shapes: null when the reply reports success but carries no items,
        /// an empty dictionary when the reply is not a success or any step throws, and otherwise
        /// the filled dictionary, in which most keys appear only when their source data is present.
        /// </summary>
        public Dictionary<string, string> Get_ItemInfo(string GoodPageStr, int Sku0, int IsGoodId_Code, int IsColor_SkuPic)
        {
            // Each key is added in exactly one place, so Dictionary.Add never sees a repeated key
            // within one call.
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            // split1 separates entries within a field and split2 separates sub-fields inside one entry.
            // Both must stay distinct from any text the service returns.
            string split1 = "*M*-*FG2*";
            string split2 = "*M*-*FG3*";
            try
            {
                // The cookie lives under the key cookie_xd across calls; a freshly fetched one is
                // saved first and then read back from the store, so the request always uses the
                // stored value.
                string value = Helper.GetValue("cookie_xd");
                if (string.IsNullOrEmpty(value))
                {
                    string tokenAndCookie = Helper.GetTokenAndCookie("1");
                    Helper.SaveValue("cookie_xd", tokenAndCookie);
                }
                string url = "http://jdcopy.huoyuan88.cn/se/item/copy_search_result";
                // The search parameter is a URL-encoded JSON object describing an item-URL search,
                // with the page address URL-encoded and placed in its string value; it asks for
                // page 1 with up to 10 results, though only the first item is used later.
                string postData = "pageSize=10&autoMatchCate=true&tbCategoryid=&currentPage=1&searchItemParam=%7B%22itemSearchType%22%3A%22ITEM_URL_SEARCH%22%2C%22itemUrlContent%22%3A%22" + HttpUtility.UrlEncode(GoodPageStr) + "%22%7D";
                string cookie = Helper.GetValue("cookie_xd");
                string reply = "";
                for (int i = 0; i < 6; i++)
                {
                    reply = HttpHelper.HttpPost22(url, "POST", postData, "", cookie, "");
                    // A response containing this favicon reference is treated as a sign that the
                    // stored cookie no longer works. A fresh cookie is then fetched and saved, and
                    // the request is retried, up to six attempts. After the last failure, reply
                    // still holds the rejected page and the success check below filters it out.
                    if (!reply.Contains("www.jd.com/favicon.ico"))
                    {
                        break;
                    }
                    // The refreshed cookie is both saved and used for the next attempt, so later
                    // calls to this method also start from it.
                    string newCookie = Helper.GetTokenAndCookie("1");
                    Helper.SaveValue("cookie_xd", newCookie);
                    cookie = newCookie;
                }
                // A reply whose items array is empty gets up to five more attempts, each rereading
                // the stored cookie; the test is a plain substring match on the raw text.
                if (reply.Contains("items\":[]"))
                {
                    for (int j = 0; j < 5; j++)
                    {
                        cookie = Helper.GetValue("cookie_xd");
                        reply = HttpHelper.HttpPost22(url, "POST", postData, "", cookie, "");
                        if (!reply.Contains("items\":[]"))
                        {
                            break;
                        }
                    }
                }
                // The success test is also a substring match; a reply without the success marker
                // skips parsing and returns the empty dictionary rather than null.
                if ((reply != "") && reply.Contains("\"success\":true"))
                {
                    JsonData replyJson = JsonMapper.ToObject(reply);
                    if ((replyJson["items"] == null) || (replyJson["items"].Count == 0))
                    {
                        return null;
                    }
                    // Only the first item of the list is read; the remaining results of the page
                    // are ignored.
                    JsonData item = replyJson["items"][0];
                    dictionary.Add("商品标题", item["title"].ToString());
                    dictionary.Add("商品ID", item["id"].ToString());
                    if (item["sourceItemCateid"] != null)
                    {
                        dictionary.Add("TaobaoCateID", item["sourceItemCateid"].ToString());
                    }
                    string mainImages = "";
                    if ((item["itemImages"] != null) && (item["itemImages"].Count > 0))
                    {
                        for (int k = 0; k < item["itemImages"].Count; k++)
                        {
                            if (!(item["itemImages"][k].ToString().Contains("http:") || item["itemImages"][k].ToString().Contains("https:")))
                            {
                                item["itemImages"][k] = "http:" + item["itemImages"][k].ToString();
                            }
                            if (mainImages != "")
                            {
                                mainImages = mainImages + split1 + item["itemImages"][k].ToString();
                            }
                            else
                            {
                                mainImages = item["itemImages"][k].ToString();
                            }
                        }
                        dictionary.Add("商品主图", mainImages);
                    }
                    // The props value is serialized back to JSON and stripped of quotes and
                    // braces, and its commas become split1, so {"a":"b","c":"d"} ends up as a:b,
                    // then split1, then c:d; a comma inside a value is turned into split1 as well.
                    string props = JsonMapper.ToJson(item["props"]);
                    props = BaseTools.UnicodeReplace(props);
                    props = props.Replace("\"", "").Replace("{", "").Replace("}", "");
                    props = props.Replace(",", split1);
                    dictionary.Add("商品属性", props);
                    string detailImages = "";
                    JsonData descImages = item["descImageUrls"];
                    if ((descImages != null) && (descImages.Count > 0))
                    {
                        for (int m = 0; m < descImages.Count; m++)
                        {
                            // Entries containing this one image address are left out of the detail
                            // images.
                            if (!descImages[m].ToString().Contains("img.alicdn.com\\/imgextra\\/i4\\/14192221\\/TB2mRB8gFXXXXbQXXXXXXXXXXXX-14192221.png"))
                            {
                                // The first kept entry starts the string and each later one is
                                // appended after split1; addresses without http: or https: get
                                // http: prefixed, as with the main images.
                                if (detailImages != "")
                                {
                                    if (!(descImages[m].ToString().Contains("http:") || descImages[m].ToString().Contains("https:")))
                                    {
                                        detailImages = detailImages + split1 + "http:" + descImages[m];
                                    }
                                    else
                                    {
                                        detailImages = detailImages + split1 + descImages[m];
                                    }
                                    continue;
                                }
                                if (!(descImages[m].ToString().Contains("http:") || descImages[m].ToString().Contains("https:")))
                                {
                                    detailImages = "http:" + descImages[m];
                                }
                                else
                                {
                                    detailImages = descImages[m].ToString();
                                }
                            }
                        }
                        // The detail-image key is added whenever the array has entries, even if
                        // every entry was filtered out, in which case its value is an empty
                        // string.
                        dictionary.Add("商品详情图", detailImages);
                    }
                    // The discountPrice and marketPrice keys are read without a presence check. If
                    // either is missing, the catch returns an empty dictionary.
                    dictionary.Add("商品价格", item["discountPrice"].ToString());
                    dictionary.Add("原价", item["marketPrice"].ToString());
                    List<string> colors = new List<string>();
                    JsonData colorImages = item["colorImages"];
                    if ((colorImages != null) && (colorImages.Count > 0))
                    {
                        for (int n = 0; n < colorImages.Count; n++)
                        {
                            string colorEntry = "";
                            string colorName = colorImages[n]["colorName"].ToString();
                            JsonData images = colorImages[n]["images"];
                            string colorImage = "";
                            if ((images != null) && (images.Count > 0))
                            {
                                if (!(images[0].ToString().Contains("http:") || images[0].ToString().Contains("https:")))
                                {
                                    colorImage = "http:" + images[0].ToString();
                                }
                                else
                                {
                                    colorImage = images[0].ToString();
                                }
                                // A colour entry is "name" + split2 + "first image". It becomes
                                // "name" + split2 + "--" when the colour has no images.
                                colorEntry = colorName + split2 + colorImage;
                                colors.Add(colorEntry);
                            }
                            else
                            {
                                colorEntry = colorName + split2 + "--";
                                colors.Add(colorEntry);
                            }
                        }
                    }
                    // The colour key appears only when the colour array had at least one entry.
                    if ((colors != null) && (colors.Count > 0))
                    {
                        dictionary.Add("颜色", string.Join(split1, colors.ToArray()));
                    }
                    List<string> sizes = new List<string>();
                    JsonData skus = item["skus"];
                    List<string> skuRows = new List<string>();
                    if ((skus != null) && (skus.Count > 0))
                    {
                        for (int skuIndex = 0; skuIndex < skus.Count; skuIndex++)
                        {
                            JsonData sizeSkus = skus[skuIndex]["sizeSkus"];
                            string colorImageUrl = "";
                            // The colour image comes from the outer SKU group and is shared by
                            // every size variant inside it; a missing one becomes the placeholder
                            // --, which the prefix check then leaves unchanged.
                            if (skus[skuIndex]["colorImageUrl"] != null)
                            {
                                colorImageUrl = skus[skuIndex]["colorImageUrl"].ToString();
                            }
                            else
                            {
                                colorImageUrl = "--";
                            }
                            if (!((colorImageUrl.Contains("http:") || colorImageUrl.Contains("https:")) || colorImageUrl.Contains("--")))
                            {
                                colorImageUrl = "http:" + colorImageUrl;
                            }
                            if ((sizeSkus != null) && (sizeSkus.Count > 0))
                            {
                                for (int sizeIndex = 0; sizeIndex < sizeSkus.Count; sizeIndex++)
                                {
                                    List<string> fields = new List<string>();
                                    fields.Add("--");
                                    fields.Add(sizeSkus[sizeIndex]["colorName"].ToString());
                                    // An empty size name is replaced with -- in the JSON itself,
                                    // so the row carries -- and that size is kept out of the size
                                    // list.
                                    if (sizeSkus[sizeIndex]["sizeName"].ToString() == "")
                                    {
                                        sizeSkus[sizeIndex]["sizeName"] = "--";
                                    }
                                    fields.Add(sizeSkus[sizeIndex]["sizeName"].ToString());
                                    // sizes collects distinct real size names in first-seen order;
                                    // for example, variants M, L, M and an empty size give M and
                                    // L.
                                    if (!(sizes.Contains(sizeSkus[sizeIndex]["sizeName"].ToString()) || (sizeSkus[sizeIndex]["sizeName"].ToString() == "--")))
                                    {
                                        sizes.Add(sizeSkus[sizeIndex]["sizeName"].ToString());
                                    }
                                    // An empty colour image string from the group is also turned
                                    // into the -- placeholder, so every row has a non-empty value
                                    // in that position.
                                    if (colorImageUrl == "")
                                    {
                                        colorImageUrl = "--";
                                    }
                                    fields.Add(colorImageUrl);
                                    fields.Add(sizeSkus[sizeIndex]["discountPrice"].ToString());
                                    fields.Add(sizeSkus[sizeIndex]["marketPrice"].ToString());
                                    fields.Add(sizeSkus[sizeIndex]["stockCount"].ToString());
                                    fields.Add(sizeSkus[sizeIndex]["id"].ToString());
                                    fields.Add("1");
                                    // Each variant becomes nine fields joined by split2 in a fixed
                                    // order: placeholder, colour, size, colour image, discount
                                    // price, market price, stock, SKU id and the constant "1".
                                    // Readers of "商品SKU图构造" rely on this position order. For
                                    // example, "--*M*-*FG3*Red*M*-*FG3*M*M*-*FG3*http:..."
                                    // continues through the remaining fields.
                                    skuRows.Add(string.Join(split2, fields.ToArray()));
                                }
                            }
                        }
                    }
                    // The SKU rows are added only when at least one size variant exists, so a
                    // product without sizeSkus has no 商品SKU图构造 key.
                    if ((skuRows != null) && (skuRows.Count > 0))
                    {
                        dictionary.Add("商品SKU图构造", string.Join(split1, skuRows.ToArray()));
                    }
                    // Likewise the size key is absent when every variant had an empty size name or
                    // no variants exist.
                    if ((sizes != null) && (sizes.Count > 0))
                    {
                        dictionary.Add("尺码", string.Join(split1, sizes.ToArray()));
                    }
                }
            }
            catch (Exception)
            {
                // A failure part-way gives no fields at all, so a partial item is never taken for a whole one.
                dictionary.Clear();
            }
            // Reached both on success and after the catch; the early null return for an empty item
            // list is the only path that skips it.
            return dictionary;
        }
    }

    internal class Wininet86
    {
    }
}
