/*
 * Turns a product page's HTML into a dictionary of named fields by repeatedly cutting out the text
 * between fixed begin and end markers with BaseTools.str_FindStr. Get_ItemInfo fills the keys in a
 * fixed order: title, item number, stall, description, price, main pictures, detail pictures,
 * properties, sizes, colours with their pictures, and last the SKU rows. Fields with several
 * values are joined with myGlobal.splitSpecialStr and split back with Helper.splitSpecial. Later
 * steps read keys added earlier: detail pictures and colours fall back to the first main picture,
 * and the SKU rows look up colour pictures in the 颜色 value. SKU rows come from a _SKUMAP script
 * variable read with Json.NET, or form one default row when that map is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LannoVik.common;
using LannoVik.Model;

namespace PTTools
{
    using Newtonsoft.Json;
    using LannoVik.Model.MoGuJie;

    /// <summary>
    /// Page parser that implements I_PtTools on top of K3CommonTools; it declares no fields of its
    /// own, so each call works only on its arguments.
    /// </summary>
    public class vvicTools : K3CommonTools, I_PtTools
    {
        /// <summary>
        /// Builds a new dictionary on every call; Dictionary.Add throws on a duplicate key, and
        /// each key is added at most once per call here.
        /// </summary>
        public Dictionary<string, string> Get_ItemInfo(string GoodPageStr, int Sku0
            , int IsGoodId_Code, int IsColor_SkuPic)
        {
            // Keys are Chinese field names; values with several entries are joined with
            // myGlobal.splitSpecialStr so the caller can split them back.
            Dictionary<string, string> Good_Info = new Dictionary<string, string>();
            List<string> GoodPageList = new List<string>();
            List<string> TagGoodPageList = new List<string>();
            List<string> GoodInfoArray = new List<string>();
            string TagInfo = "";
            // GoodInfo1 collects the SKU rows; each row ends with myGlobal.splitSpecialStr, so a
            // separator also follows the last row.
            string GoodInfo1 = "";
            // 取商品标题
            string BeginStr = @"class=""product-detail "">";
            string EndStr = @"</div>";
            // str_FindStr yields the pieces of text between BeginStr and EndStr; calls here pass 1
            // where only index 0 is read and 0 where every piece is iterated.
            GoodPageList = BaseTools.str_FindStr(GoodPageStr, BeginStr, EndStr, 1);
            BeginStr = @"<strong>";
            EndStr = @"</strong>";
            if (GoodPageList.Count > 0)
            {
                // Narrows the product-detail block to the text inside its <strong> tag, which
                // becomes the title.
                GoodPageList = BaseTools.str_FindStr(GoodPageList[0], BeginStr, EndStr, 0);
            }

            Good_Info.Add("商品标题", GoodPageList[0]);

            // 取商品货号
            BeginStr = @"class=""value ff-arial"">";
            EndStr = @"</div>";
            GoodPageList = BaseTools.str_FindStr(GoodPageStr, BeginStr, EndStr, 1);
            // The item number is stored without newlines and with surrounding whitespace trimmed.
            Good_Info.Add("商品货号", GoodPageList[0].Replace("\n", "").Trim());


            // 取档口号
            BeginStr = @"class=""stall-head-desc mt10"">";
            EndStr = @"</div>";
            GoodPageList = BaseTools.str_FindStr(GoodPageStr, BeginStr, EndStr, 1);//将要查找的字符串中间的值拼成list
            // Double quotes are stripped from the stall text before it is stored.
            Good_Info.Add("档口号", GoodPageList[0].Replace("\"", ""));


            // 取商品描述
            string Good_descn = "";
            // The description is always stored as an empty string.
            Good_Info.Add("商品描述", Good_descn);

            // 取商品价格
            BeginStr = @"class=""v-price d-p "">";
            EndStr = @"</span>";
            GoodPageList = BaseTools.str_FindStr(GoodPageStr, BeginStr, EndStr, 1);//将要查找的字符串中间的值拼成list
            // When the first price class is absent, a second class variant is tried, ending at the
            // sale-count marker instead of at </span>.
            if (GoodPageList.Count == 0)
            {
                BeginStr = @"class=""v-price d-p v-vvic-price"">";
                EndStr = @"class=""v-sale-num""";
                GoodPageList = BaseTools.str_FindStr(GoodPageStr, BeginStr, EndStr, 1);//将要查找的字符串中间的值拼成list

            }
            if (GoodPageList.Count > 0)
            {
                BeginStr = @"class=""d-sale"">";
                EndStr = @"</strong>";
                // Within whichever block was found, the price is the text between d-sale and
                // </strong>; if nothing is found the 商品价格 key is not added, and the single-SKU
                // branch below reads this key.
                GoodPageList = BaseTools.str_FindStr(GoodPageList[0], BeginStr, EndStr, 1);//将要查找的字符串中间的值保留
            }
            if (GoodPageList.Count > 0)
            {
                Good_Info.Add("商品价格", GoodPageList[0]);
            }

            // 取商品主图
            BeginStr = @"class=""thumbnail"">";
            EndStr = @"<div class=""clear"">";
            GoodPageList = BaseTools.str_FindStr(GoodPageStr, BeginStr, EndStr, 1);//将要查找的字符串中间的值保留
            if (GoodPageList.Count > 0)
            {
                BeginStr = @"big=";
                EndStr = @"/>";
                if (GoodPageList.Count > 0)
                {
                    // Collects every big= attribute in the thumbnail block, one piece per main
                    // picture.
                    GoodPageList = BaseTools.str_FindStr(GoodPageList[0], BeginStr, EndStr, 0);//将要查找的字符串中间的值拼成list
                }
            }
            string Good_mainPicUrl = "";
            // Each thumbnail value loses its _72x72.jpg suffix and its quote characters, and gets
            // http: prepended when it contains neither http: nor https:, so a quoted
            // protocol-relative value starting with // becomes a full http: URL without the
            // thumbnail size suffix.
            foreach (string item in GoodPageList)
            {
                if (Good_mainPicUrl != "")
                {
                    if (item.Contains("http:") || item.Contains("https:"))
                    {
                        Good_mainPicUrl = Good_mainPicUrl + myGlobal.splitSpecialStr + item.Replace("_72x72.jpg", "").Replace("'", "").Replace("\"", "");
                    }
                    else
                    {
                        Good_mainPicUrl = Good_mainPicUrl + myGlobal.splitSpecialStr + "http:" + item.Replace("_72x72.jpg", "").Replace("'", "").Replace("\"", "");
                    }
                }
                else
                {
                    if (item.Contains("http:") || item.Contains("https:"))
                    {
                        Good_mainPicUrl = item.Replace("_72x72.jpg", "").Replace("\"", "").Replace("'", "");
                    }
                    else
                    {
                        Good_mainPicUrl = "http:" + item.Replace("_72x72.jpg", "").Replace("\"", "").Replace("'", "");
                    }
                }
            }

            Good_Info.Add("商品主图", Good_mainPicUrl);
            // 取商品详情图
            List<string> Good_detailPicList = null;
            // Detail pictures come from the descTemplate script block, up to its closing
            // </script>.
            BeginStr = @"id=""descTemplate"">";
            EndStr = @"</script>";
            GoodPageList = BaseTools.str_FindStr(GoodPageStr, BeginStr, EndStr, 1);//将要查找的字符串中间的值拼成list
            if (GoodPageList.Count > 0)
            {
                // data-ke-src attributes are used when the block has any, otherwise plain src=
                // attributes are collected.
                if (GoodPageList[0].Contains("data-ke-src="))
                {
                    BeginStr = @"data-ke-src=";
                }
                else
                {
                    BeginStr = @"src=";
                }
                // Each piece stops before .jpg, which is why .jpg is appended again when the URLs
                // are rebuilt below.
                EndStr = @".jpg";
                if (GoodPageList.Count > 0)
                {
                    Good_detailPicList = BaseTools.str_FindStr(GoodPageList[0], BeginStr, EndStr, 0);//将要查找的字符串中间的值保留
                }
            }
            List<string> UrlList = new List<string>();
            if (GoodPageList.Count > 0)
            {
                for (int i = 0; i < Good_detailPicList.Count; i++)
                {
                    if (!Good_detailPicList[i].Contains("http:") && !Good_detailPicList[i].Contains("https:"))
                    {
                        // Quotes and the align=absmiddle fragment are removed, http: is prepended
                        // to URLs without a scheme, and .jpg is restored.
                        UrlList.Add("http:" + Good_detailPicList[i].Replace("\"", "").Replace(@"align=absmiddle", "") + ".jpg");
                    }
                    else
                    {
                        UrlList.Add(Good_detailPicList[i].Replace("\"", "").Replace(@"align=absmiddle", "") + ".jpg");
                    }

                }

            }

            //如果提取不到转太则用主图替换
            if (UrlList.Count == 0)
            {
                // Helper.splitSpecial splits the joined 商品主图 string on splitSpecialStr, and index
                // 0 is the first main picture.
                string[] AryTmpstr = Helper.splitSpecial(Good_Info["商品主图"], myGlobal.splitSpecialStr, true);
                UrlList.Add(AryTmpstr[0]);
            }

            string Good_detailPicUrl = "";
            foreach (string item in UrlList)
            {
                if (Good_detailPicUrl != "")
                {
                    Good_detailPicUrl = Good_detailPicUrl + myGlobal.splitSpecialStr + item;
                }
                else
                {
                    Good_detailPicUrl = item;
                }
            }

            Good_Info.Add("商品详情图", Good_detailPicUrl);

            // 取商品属性
            BeginStr = @"class=""fr con-info j-con-info"">";
            // Properties are the list items inside the con-info block, up to the next clear div.
            EndStr = @"<div class=""clear"">";
            GoodPageList = BaseTools.str_FindStr(GoodPageStr, BeginStr, EndStr, 1);//将要查找的字符串中间的值拼成list
            string proertyStr = "";
            if (GoodPageList.Count > 0)
            {
                BeginStr = @"<li";
                EndStr = @"/li>";
                if (GoodPageList.Count > 0)
                {
                    GoodPageList = BaseTools.str_FindStr(GoodPageList[0], BeginStr, EndStr, 0);//将要查找的字符串中间的值拼成list
                }
                if (GoodPageList.Count > 0)
                {
                    for (int i = 0; i < GoodPageList.Count; i++)
                    {
                        BeginStr = ">";
                        EndStr = "<";
                        // Each <li> contributes the text between its first > and the following <,
                        // which is its visible label, with newlines dropped.
                        List<string> TempsList = BaseTools.str_FindStr(GoodPageList[i], BeginStr, EndStr, 0);//将要查找的字符串中间的值拼成list
                        if (proertyStr != "")
                        {
                            proertyStr = proertyStr + ";" + TempsList[0].Replace("\n", "");
                        }
                        else
                        {
                            proertyStr = TempsList[0].Replace("\n", "");
                        }
                    }

                }

            }

            // The ;-joined properties are split again and rejoined with splitSpecialStr after
            // removing 96元, plus signs, quotes and newlines; with no properties Split yields one
            // empty item, so 商品属性 is stored as an empty string.
            var proerty1_Aryy = proertyStr.Split(';').ToList<string>();
            string Good_property = "";

            foreach (var item in proerty1_Aryy)
            {

                if (Good_property != "")
                {
                    Good_property = Good_property + myGlobal.splitSpecialStr + item.Replace("96元", "").Replace("+", "").Replace("'", "").Replace("\"", "").Replace("\n", "");
                }
                else
                {
                    Good_property = item.Replace("96元", "").Replace("+", "").Replace("'", "").Replace("\"", "").Replace("\n", "");
                }

            }

            Good_Info.Add("商品属性", Good_property);

			// 取尺码和颜色
            string GoodItem_SKU = "";
            string GoodItem_code = "";
            string GoodItem_size = "";
            string GoodItem_color = "";
            string GoodItem_colorPic = "";
            string GoodItem_cost = "";
            string GoodItem_price = "";
            string GoodItem_num = "";
            string GoodItem_EAN = "";
            string GoodItem_Status = "";

            // The fields within an SKU row and a colour name with its picture URL are both joined
            // with this literal; rows and list entries use myGlobal.splitSpecialStr instead.
            string SkuSplit = "*M*-*FG3*";//变体分割
            string ColorSplit = "*M*-*FG3*";//颜色和图片url链接分割
            string Good_color = "";
            string Good_size = "";

            List<string> SizeList = null;
            List<string> SizeindList = null;

            List<string> ColorList = null;
            List<string> ColorIndList = null;

            // 取尺码    
            BeginStr = @"isSupportRank";
            EndStr = @"</script>";
            // The script block starting at isSupportRank holds the _SIZE, _SIZEID, _COLOR,
            // _COLORID and _SKUMAP assignments; sizes and colours are parsed, and 尺码 and 颜色 added,
            // only when this block is found.
            GoodPageList = BaseTools.str_FindStr(GoodPageStr, BeginStr, EndStr, 1);//将要查找的字符串中间的值拼成list
            var SizeTemp = new List<string>();//尺码
            var SizeIdTemp = new List<string>();//尺码ID
            var SizeDicTempList = new List<string>();//尺码ID对应
            var ColorTemp = new List<string>();//颜色
            var ColorIdTemp = new List<string>();//颜色ID
            var ColorDicTempList = new List<string>();//颜色ID对应
            if (GoodPageList.Count > 0)
            {

                BeginStr = @"_SIZE = ";
                EndStr = @";";
                if (GoodPageList.Count > 0)
                {
                    SizeList = BaseTools.str_FindStr(GoodPageList[0], BeginStr, EndStr, 1);//将要查找的字符串中间的值拼成list
                }
                // A list with no entries is left empty.
                if (SizeList[0] != "''")
                {
                    // The comma-separated size names are split as they stand, so entries keep
                    // their quote characters until they are stripped on output.
                    SizeTemp = SizeList[0].Split(',').ToList<string>();
                }

                BeginStr = @"_SIZEID = ";
                EndStr = @";";
                if (GoodPageList.Count > 0)
                {
                    SizeindList = BaseTools.str_FindStr(GoodPageList[0], BeginStr, EndStr, 1);//将要查找的字符串中间的值拼成list
                }
                if (SizeindList[0] != "''")
                {
                    SizeIdTemp = SizeindList[0].Split(',').ToList<string>();
                }

                for (int i = 0; i < SizeTemp.Count; i++)
                {
                    // Sizes and size ids are paired by position into entries of the form id:name;
                    // the colour lists are paired the same way below.
                    SizeDicTempList.Add(SizeIdTemp[i] + ":" + SizeTemp[i]);
                }

                // 取颜色
                BeginStr = @"_COLOR = ";
                EndStr = @";";
                if (GoodPageList.Count > 0)
                {
                    ColorList = BaseTools.str_FindStr(GoodPageList[0], BeginStr, EndStr, 1);//将要查找的字符串中间的值拼成list
                }
                if (ColorList[0] != "''")
                {
                    ColorTemp = ColorList[0].Split(',').ToList<string>();
                }

                BeginStr = @"_COLORID = ";
                EndStr = @";";
                if (GoodPageList.Count > 0)
                {
                    ColorIndList = BaseTools.str_FindStr(GoodPageList[0], BeginStr, EndStr, 1);//将要查找的字符串中间的值拼成list
                }
                if (ColorIndList[0] != "''")
                {
                    ColorIdTemp = ColorIndList[0].Split(',').ToList<string>();
                }

                for (int i = 0; i < ColorTemp.Count; i++)
                {
                    ColorDicTempList.Add(ColorIdTemp[i] + ":" + ColorTemp[i]);
                }
                string tmpColorStr = "";
                // The size names, with quotes removed, are joined with splitSpecialStr into 尺码;
                // with no sizes it is an empty string.
                if (SizeTemp.Count > 0)
                {
                    if (SizeTemp.Count > 0)
                    {
                        for (int i = 0; i < SizeTemp.Count; i++)
                        {
                            if (tmpColorStr != "")
                            {
                                tmpColorStr = tmpColorStr + myGlobal.splitSpecialStr + SizeTemp[i].Replace("\"", "");
                            }
                            else
                            {
                                tmpColorStr = SizeTemp[i].Replace("\"", "");
                            }
                        }
                    }
                }
                Good_Info.Add("尺码", tmpColorStr.Replace("'", ""));


                //取颜色和图片信息
                BeginStr = @"class=""value color-choice"">";
                EndStr = @"<div class=""clear"">";
                // Colour pictures are the big= attributes in the colour-choice block, ending at
                // alt when the block contains alt and at /> otherwise.
                GoodPageList = BaseTools.str_FindStr(GoodPageStr, BeginStr, EndStr, 1);//将要查找的字符串中间的值保留
                if (GoodPageList.Count > 0)
                {
                    if (GoodPageList[0].Contains("alt"))
                    {
                        BeginStr = @" big=";
                        EndStr = @"alt";
                        GoodPageList = BaseTools.str_FindStr(GoodPageList[0], BeginStr, EndStr, 0);//将要查找的字符串中间的值保留
                    }
                    else
                    {
                        BeginStr = @" big=";
                        EndStr = @"/>";
                        GoodPageList = BaseTools.str_FindStr(GoodPageList[0], BeginStr, EndStr, 0);//将要查找的字符串中间的值保留                                
                    }
                }
                var tmpColorPicStr = "";
                // Names and pictures are paired by position only when their counts match; each 颜色
                // entry is name, ColorSplit, picture URL, with quotes and plus signs removed from
                // the name.
                if (GoodPageList.Count == ColorTemp.Count && GoodPageList.Count > 0)
                {
                    for (int i = 0; i < GoodPageList.Count; i++)
                    {
                        if (tmpColorPicStr != "")
                        {
                            tmpColorPicStr = tmpColorPicStr + myGlobal.splitSpecialStr + ColorTemp[i].Replace("\"", "").Replace("'", "").Replace("+", "") + ColorSplit + GoodPageList[i].Replace("\"", "");
                        }
                        else
                        {
                            tmpColorPicStr = ColorTemp[i].Replace("\"", "").Replace("'", "").Replace("+", "") + ColorSplit + GoodPageList[i].Replace("\"", "");
                        }
                    }
                }
                else if (GoodPageList.Count == 0 && ColorTemp.Count == 0)
                {
                    // With neither colour names nor pictures, one colour named 图片色 is made with
                    // the first main picture.
                    string[] AryTmpstr = Helper.splitSpecial(Good_Info["商品主图"], myGlobal.splitSpecialStr, true);
                    
                    string tmpColorStr1 = "图片色";
                    tmpColorPicStr = tmpColorStr1.Replace("\"", "").Replace("'", "").Replace("+", "") + ColorSplit + AryTmpstr[0].Replace("\"", "");
                    
                }
                else
                {
                    // Counts differ, so every colour name gets the first main picture; when
                    // pictures exist but no colour names do, 颜色 stays empty.
                    string[] AryTmpstr = Helper.splitSpecial(Good_Info["商品主图"], myGlobal.splitSpecialStr, true);
                    for (int i = 0; i < ColorTemp.Count; i++)
                    {
                        if (tmpColorPicStr != "")
                        {
                            tmpColorPicStr = tmpColorPicStr + myGlobal.splitSpecialStr + ColorTemp[i].Replace("\"", "").Replace("'", "").Replace("+", "") + ColorSplit + AryTmpstr[0].Replace("\"", "");
                        }
                        else
                        {
                            tmpColorPicStr = ColorTemp[i].Replace("\"", "").Replace("'", "").Replace("+", "") + ColorSplit + AryTmpstr[0].Replace("\"", "");
                        }
                    }
                }
                Good_Info.Add("颜色", tmpColorPicStr);
            }


            // 取SKU
            BeginStr = @"isSupportRank";
            EndStr = @"</script>";
            GoodPageList = BaseTools.str_FindStr(GoodPageStr, BeginStr, EndStr, 1);//将要查找的字符串中间的值保留                

            BeginStr = @"_SKUMAP = ";
            EndStr = @"_SIZEID =";
            // _SKUMAP holds a JSON array whose statement ends with a ; before the _SIZEID
            // assignment, so this relies on _SKUMAP appearing before _SIZEID in the script.
            List<string> SKUTemplist = BaseTools.str_FindStr(GoodPageList[0], BeginStr, EndStr, 1);//将要查找的字符串中间的值拼成list
            // Remove deletes one character at the last ;, the statement terminator, leaving only
            // the array text.
            var SKUstr = SKUTemplist[0].Remove(SKUTemplist[0].LastIndexOf(";"), 1);

            // Single quotes are dropped and the array is wrapped under a VVIC_data key so it can
            // be deserialized into vvicModel, whose vvic_data array is read next.
            SKUstr = @"{""VVIC_data"":" + SKUstr.Replace("'", "") + "}";
            var SKUMode = JsonConvert.DeserializeObject<vvicModel>(SKUstr);

            var SKulist = SKUMode.vvic_data;

            // Each entry of the SKU map becomes one row.
            if (SKulist.Length != 0)//如果不为0则是多SKU
            {
                for (int i = 0; i < SKulist.Length; i++)
                {
                    // Colour and size are reset for each SKU so the empty checks below detect when
                    // no entry matched.
                    GoodItem_code = "--" + SkuSplit;
                    GoodItem_color = "";
                    GoodItem_size = "";
                    // skuid is split on ; and its second and third pieces are used as ids; for a
                    // value shaped ;A;B those are A and B.
                    var SkuIDAry = SKulist[i].skuid.Split(';');
                    var TagSkuID = SkuIDAry[1];
                    var TagColorID = SkuIDAry[2];
                    // Matching is by substring: the first colour entry containing either id wins,
                    // with TagSkuID tested before TagColorID in each entry, and the name is taken
                    // as the third :-separated piece.
                    for (int j = 0; j < ColorDicTempList.Count; j++)
                    {
                        if (ColorDicTempList[j].Contains(TagSkuID))
                        {
                            var AryTmpstr = ColorDicTempList[j].Split(':');
                            GoodItem_color = AryTmpstr[2].Replace("'", "").Replace("+", "").Replace("\"", "") + SkuSplit;
                            break;
                        }
                        else if (ColorDicTempList[j].Contains(TagColorID))
                        {
                            var AryTmpstr = ColorDicTempList[j].Split(':');
                            GoodItem_color = AryTmpstr[2].Replace("'", "").Replace("+", "").Replace("\"", "") + SkuSplit;
                            break;
                        }

                    }
                    // A SKU whose colour (or, below, size) id matches no entry gets "--".
                    if (string.IsNullOrWhiteSpace(GoodItem_color))
                    {
                        GoodItem_color = "--" + SkuSplit;
                    }

                    // Sizes use the same substring match but test TagColorID before TagSkuID in
                    // each entry.
                    for (int j = 0; j < SizeDicTempList.Count; j++)
                    {
                        if (SizeDicTempList[j].Contains(TagColorID))
                        {
                            var AryTmpstr = SizeDicTempList[j].Split(':');
                            GoodItem_size = AryTmpstr[2].Replace("'", "").Replace("\"", "") + SkuSplit;
                            break;
                        }
                        else if (SizeDicTempList[j].Contains(TagSkuID))
                        {
                            var AryTmpstr = SizeDicTempList[j].Split(':');
                            GoodItem_size = AryTmpstr[2].Replace("'", "").Replace("\"", "") + SkuSplit;
                            break;
                        }

                    }
                    if (string.IsNullOrWhiteSpace(GoodItem_size))
                    {
                        GoodItem_size = "--" + SkuSplit;
                    }

                    //取颜色图片
                    var tmpColorPicAry = Helper.splitSpecial(Good_Info["颜色"], myGlobal.splitSpecialStr, true);
                    for (int p = 0; p < tmpColorPicAry.Length; p++)
                    {
                        var AryTmpstr = Helper.splitSpecial(tmpColorPicAry[p], ColorSplit, true);
                        if (AryTmpstr[0] == GoodItem_color.Replace(ColorSplit, ""))
                        {
                            GoodItem_colorPic = AryTmpstr[1] + SkuSplit;
                            break;
                        }
                        GoodItem_colorPic = AryTmpstr[1] + SkuSplit;
                    }


                    // The listed price goes into the cost field and discount_price into the price
                    // field.
                    GoodItem_cost = SKulist[i].price + SkuSplit;

                    GoodItem_price = SKulist[i].discount_price + SkuSplit;

                    // Every row gets stock 200, EAN -- and status 1.
                    GoodItem_num = "200" + SkuSplit;
                    GoodItem_EAN = "--" + SkuSplit;
                    GoodItem_Status = "1";
                    // Row layout is code, colour, size, colour picture, price, cost, stock and
                    // EAN, each followed by SkuSplit, then the status and a row-ending
                    // splitSpecialStr.
                    GoodInfo1 = GoodInfo1 + GoodItem_code + GoodItem_color + GoodItem_size + GoodItem_colorPic + GoodItem_price + GoodItem_cost + GoodItem_num + GoodItem_EAN + GoodItem_Status + myGlobal.splitSpecialStr;
                }
            }
            else
            {
                // With an empty SKU map, a single row is built with colour 图片色 and size --.
                GoodItem_code = "--" + SkuSplit;
                GoodItem_color = "图片色" + SkuSplit;
                GoodItem_size = "--" + SkuSplit;

                // Its picture is taken from the 颜色 entry named 图片色, which the branch without
                // colours above creates; if no entry matches, GoodItem_colorPic keeps its empty
                // initial value.
                var AryTmpstr = Helper.splitSpecial(Good_Info["颜色"], myGlobal.splitSpecialStr, true);
                for (int p = 0; p < AryTmpstr.Length; p++)
                {

                    var AryTmpstr1 = Helper.splitSpecial(AryTmpstr[p], ColorSplit, true);
                    if (AryTmpstr1[0] == GoodItem_color.Replace(ColorSplit, ""))
                    {
                        GoodItem_colorPic = AryTmpstr1[1] + SkuSplit;
                        break;
                    }
                }

                // Cost and price both take the page price from 商品价格.
                GoodItem_cost = Good_Info["商品价格"] + SkuSplit;
                GoodItem_price = Good_Info["商品价格"] + SkuSplit;
                GoodItem_num = "200" + SkuSplit;
                GoodItem_EAN = "--" + SkuSplit;
                GoodItem_Status = "1";

                GoodInfo1 = GoodInfo1 + GoodItem_code + GoodItem_color + GoodItem_size + GoodItem_colorPic + GoodItem_price + GoodItem_cost + GoodItem_num + GoodItem_EAN + GoodItem_Status + myGlobal.splitSpecialStr;

            }
            // All rows are stored as one string under 商品SKU图构造.
            Good_Info.Add("商品SKU图构造", GoodInfo1);


            return Good_Info;
        }

    }
}
