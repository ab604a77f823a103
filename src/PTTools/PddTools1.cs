/*
 * Extracts the same Chinese-keyed item fields as PddTools.Get_ItemInfo, but reads everything from
 * the rawData JSON in the page through the typed Rootobject model. Image arrays are turned into
 * separator-joined URL strings by ImgPj. Prices are copied as the model gives them, without
 * conversion. SKU rows keep the same column order as in PddTools, and colours and sizes come from
 * the spec lists.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PTTools
{
    /// <summary>
    /// Implements I_PtTools on top of BaseToolsCls. Get_ItemInfo and ImgPj hold the logic; the
    /// other interface members throw NotImplementedException.
    /// </summary>
    public class PddTools1 : BaseToolsCls , I_PtTools
   {
        /// <summary>
        /// split1 joins list items and ends each SKU row. split2 separates the fields inside a row,
        /// and a colour from its image.
        /// </summary>
        private string split1 = "*M*-*FG2*";

        private string split2 = "*M*-*FG3*";        
        public Dictionary<string, string> Get_Brands(string CategoryID)
        {
            throw new NotImplementedException();
        }

        public Dictionary<string, string> Get_Category()
        {
            throw new NotImplementedException();
        }

        public PTTools.Model.Category_List Get_Category(string cateID)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Any exception leaves the dictionary empty, so the caller never gets a partly filled one.
        /// Sku0, IsGoodId_Code and IsColor_SkuPic are not read.
        /// </summary>
        public Dictionary<string, string> Get_ItemInfo(string GoodPageStr, int Sku0, int IsGoodId_Code, int IsColor_SkuPic)
        {
            var goods = new Dictionary<string, string>();
            try
            {
                // If the rawData marker is not found, the whole GoodPageStr goes on to the
                // trimming steps below.
                var cr = BaseTools.str_FindStr(GoodPageStr, "window.rawData= ", "</script>");


                if (cr.Count > 0)
                {
                    var c = cr[0].Replace("\r", "").Replace("\n", "").Trim(' ');

                    // Line breaks and outer spaces are removed, then the final character is
                    // dropped, so {"a":1}; becomes {"a":1}.
                    GoodPageStr = c.Substring(0, c.Length - 1);
                }
                // Any text after the last brace is cut off. An empty string throws in Substring
                // here, and the catch turns that into an empty result.
                if (GoodPageStr.Substring(GoodPageStr.Length - 1, 1) != "}")
                {
                    var stradj = GoodPageStr.LastIndexOf("}");

                    GoodPageStr = GoodPageStr.Substring(0, stradj + 1);
                }
                // An empty or null-yielding JSON text gives null, which skips all fields.
                Mogujie.Model.Pdd.PddZhuaQuModel.Rootobject pdd = JsonConvert.DeserializeObject<Mogujie.Model.Pdd.PddZhuaQuModel.Rootobject>(GoodPageStr);
                if (pdd != null)
                {
                    var res = pdd.store.initDataObj.goods;
                    if (res != null)
                    {
                        goods.Add("商品标题", res.goodsName);
                        goods.Add("商品描述", res.goodsDesc);
                        goods.Add("商品货号", res.goodsID);

                        goods.Add("pdd商品分类ID", res.catID);




                        // 商品主图 receives every topGallery URL joined by split1, not just one. A
                        // null array throws in ImgPj and is caught below.
                        goods.Add("商品主图", ImgPj(res.topGallery));

                        goods.Add("商品轮播图", ImgPj(res.viewImageData));
                         
                        var tempnewimgsd = new List<string>();

                        // Only the url of each detail entry is kept, then joined the same way as
                        // the other galleries.
                        var detailGallery = res.detailGallery.ToList();
                        foreach (var item in detailGallery)
                        {
                            tempnewimgsd.Add(item.url);
                        }

                        goods.Add("商品详情图", ImgPj(tempnewimgsd.ToArray()));

                        // Price strings are copied unchanged, with no hundredths conversion,
                        // unlike PddTools. The market price key takes minTotalGroupPrice.
                        goods.Add("商品价格", res.minGroupPrice);//商品价格
                        goods.Add("商品单买价", res.minNormalPrice);//商品单买价
                        goods.Add("商品市场价", res.minTotalGroupPrice);//商品市场价


                        var lb = new List<string>();

                        var goodsproperty = res.goodsProperty.ToList();


                        if (goodsproperty.Count > 0)
                        {
                            foreach (var item in goodsproperty)
                            {
                                // Only the first value of each property is kept, giving entries
                                // like 材质:棉.
                                lb.Add(item.key + ":" + item.values[0]);
                            }
                        }
                        if (lb.Count > 0)
                        {
                            goods.Add("商品属性", string.Join(split1, lb.ToArray()));
                        }
                         
                        // A null skus list throws in ToList and empties the result. With no SKUs,
                        // the SKU row, 颜色 and 尺码 keys are all left out.
                        var skus = res.skus.ToList();
                        
                        string tempsku = "";
                        string im = "";
                        var newsku1 = new List<string>();
                        var newsku2 = new List<string>();
                        var newsku1img = new List<string>();

                        var newimgsd = new List<string>();
                        if (skus.Count > 0)
                        {
                            foreach (var sku in skus)
                            {
                                im = sku.thumbUrl;

                                if (!im.Contains("http:") && !im.Contains("https:"))
                                {
                                    im = "http:" + im;
                                }

                                // Collects distinct thumbnails in SKU order. Each colour keeps
                                // the thumbnail of the SKU it first appears in.
                                if (!newimgsd.Contains(im))
                                {
                                    newimgsd.Add(im);
                                }

                                // A row starts with skuID, followed by colour, size, image, group
                                // price, normal price, quantity, the item's goodsID and the flag
                                // 1.
                                tempsku = tempsku + sku.skuID + split2;
                                 
                                var Specs = sku.specs.ToList();
                                if (Specs.Count > 0)
                                {
                                    // With one spec, its value is taken as the colour and the size
                                    // column is --.
                                    if (Specs.Count == 1)
                                    {
                                        tempsku = tempsku + Specs[0].spec_value + split2;
                                        tempsku = tempsku + "--" + split2;

                                        if (!newsku1.Contains(Specs[0].spec_value))
                                        {
                                            newsku1.Add(Specs[0].spec_value);
                                            newsku1img.Add(im);
                                        }
                                    }
                                    else if (Specs.Count == 2)
                                    {
                                        string tempsku1 = "";
                                        string tempsku2 = "";
                                        for (int k = 0; k < Specs.Count; k++)
                                        {
                                            // Keys are matched exactly here, so a key such as 颜色分类
                                            // does not count as colour.
                                            if (Specs[k].spec_key == "颜色")
                                            {
                                                tempsku1 = Specs[k].spec_value;
                                            }
                                            else if (Specs[k].spec_key == "尺码")
                                            {
                                                tempsku2 = Specs[k].spec_value;
                                            }
                                        }
                                        // Both named keys are needed. Otherwise the specs are
                                        // taken by position: [款式:A, 尺寸:L] gives colour A and size
                                        // L.
                                        if (tempsku1 != "" && tempsku2 != "")
                                        {
                                            tempsku = tempsku + tempsku1 + split2;
                                            tempsku = tempsku + tempsku2 + split2;


                                            if (!newsku1.Contains(tempsku1))
                                            {
                                                newsku1.Add(tempsku1);
                                                newsku1img.Add(im);
                                            }

                                            if (!newsku2.Contains(tempsku2))
                                            {
                                                newsku2.Add(tempsku2);
                                            }


                                        }
                                        else
                                        {
                                            tempsku = tempsku + Specs[0].spec_value + split2;
                                            tempsku = tempsku + Specs[1].spec_value + split2;


                                            if (!newsku1.Contains(Specs[0].spec_value))
                                            {
                                                newsku1.Add(Specs[0].spec_value);
                                                newsku1img.Add(im);
                                            }

                                            if (!newsku2.Contains(Specs[1].spec_value))
                                            {
                                                newsku2.Add(Specs[1].spec_value);
                                            }
                                        }

                                    }
                                }
                                else
                                {
                                    // A SKU with no specs writes -- for both colour and size, and
                                    // adds nothing to the colour or size lists.
                                    tempsku = tempsku + "--" + split2;
                                    tempsku = tempsku + "--" + split2;
                                }
                                
                                // The image column always holds the prefixed thumbnail. Quantity
                                // and price are written as the model's text.
                                tempsku = tempsku + im + split2;

                                tempsku = tempsku + sku.groupPrice + split2;
                                tempsku = tempsku + sku.normalPrice + split2;
                                tempsku = tempsku + sku.quantity + split2;
                                tempsku = tempsku + res.goodsID + split2;


                                tempsku += "1";

                                // The row closes with split1 and CRLF, so rows can be split on
                                // either one.
                                tempsku = tempsku + split1 + "\r\n";
                            }
                             
                            goods.Add("商品SKU图构造", tempsku);


                            if (newsku1.Count > 0)
                            {
                                var newsku1lb = new List<string>();

                                newsku1 = newsku1.Distinct().ToList();
                                
                                if (newimgsd.Count > 0)
                                {
                                    // Each colour is paired with the thumbnail of the SKU it
                                    // first appeared in. Colours without one get no image part.
                                    for(int u = 0; u < newsku1.Count; u++)
                                    {
                                        if (u < newsku1img.Count)
                                        {
                                            newsku1lb.Add(newsku1[u] + split2 + newsku1img[u]);
                                        }
                                        else
                                        {
                                            newsku1lb.Add(newsku1[u]);
                                        }
                                    }

                                    goods.Add("颜色", string.Join(split1, newsku1lb.ToArray()));
                                }
                                else
                                {
                                    goods.Add("颜色", string.Join(split1, newsku1.ToArray()));
                                }
                            }
                            if (newsku2.Count > 0)
                            {
                                newsku2 = newsku2.Distinct().ToList();

                                // Sizes are joined by split1 in the order they were first seen
                                // across the SKUs.
                                goods.Add("尺码", string.Join(split1, newsku2.ToArray()));
                            }
                        }
                         
                    }

                }
            }
            catch(Exception)
            {
                // A failure part-way gives no fields at all, so a partial item is never taken for a whole one.
                goods.Clear();
            }
            return goods;
        }



        public Dictionary<string, string> Get_ItemInfoByGoodID(string GoodID)
        {
            throw new NotImplementedException();
        }

        public string Login(string uName, string passwd)
        {
            throw new NotImplementedException();
        }

        PTTools.Model.Category_List I_PtTools.Get_Category()
        {
            throw new NotImplementedException();
        }

        public string ImgPj(string[] imgarray)
        {
            string imgUrl = "";
            
            foreach (var item in imgarray)
            {
                // The separator is skipped while imgUrl is still empty. So if HandleXiaoTu returns
                // "" for the first item, the next URL is added without a leading split1.
                if (string.IsNullOrEmpty(imgUrl))
                {
                    if(!item.Contains("http:") && !item.Contains("https:"))
                    {
                        imgUrl += AnalysisTools.Common.Helper.HandleXiaoTu("http:" + item);
                    }
                    else
                    {
                        imgUrl += AnalysisTools.Common.Helper.HandleXiaoTu(item);
                    }   
                    
                }
                else
                {
                    if (!item.Contains("http:") && !item.Contains("https:"))
                    {
                        imgUrl = imgUrl + split1 + AnalysisTools.Common.Helper.HandleXiaoTu("http:" + item);
                    }
                    else
                    {
                        imgUrl = imgUrl + split1 + AnalysisTools.Common.Helper.HandleXiaoTu(item);
                    }    
                }
            }
            return imgUrl;
        }
    }
}
