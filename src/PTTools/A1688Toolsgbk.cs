/*
 * Turns a mobile product page's HTML into a dictionary of named fields: title, ID, images,
 * colours, sizes, attributes, item number, detail images, prices and SKU rows. Each field is found
 * by cutting text between fixed start and end markers. Get_ItemInfo runs its sections in order,
 * each adding keys to one itemInfo dictionary. BuildSkuRow is called last, once per skuMap entry,
 * and reads the colour, price and original-price keys written earlier, so those sections must stay
 * ahead of it. A delisted or title-less page returns a separate dictionary holding only 商品存在 =
 * "0".
 */
using LannoVik;
using LannoVik.common;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using static LannoVik.common.Helper;

namespace PTTools
{
	public partial class A1688Toolsgbk : BaseToolsCls, I_PtTools
	{
		/// <summary>
		/// Keys are added only when their markers are found, so every key except 商品存在 and 商品标题 may
		/// be absent and callers should check ContainsKey.
		/// </summary>
		public Dictionary<string, string> Get_ItemInfo(string GoodPageStr, int Sku0, int IsGoodId_Code, int IsColor_SkuPic)
		{
			Program.WriteLog("1688采集进入", "1");
			Program.WriteLog("1688采集源码", GoodPageStr);

			string memo = "";

			// cfgFgf separates items of a list value and cskFgf separates the fields of one item,
			// e.g. colours "红*M*-*FG3*a.jpg*M*-*FG2*蓝*M*-*FG3*b.jpg".
			string cfgFgf = "*M*-*FG2*";
			string cskFgf = "*M*-*FG3*";

			Dictionary<string, string> res = new Dictionary<string, string>();
			Dictionary<string, string> itemInfo = new Dictionary<string, string>();

			List<string> retList = null;
			List<string> retList2 = null;

			string strStart = "";
			string strEnd = "";

			// The early return hands back res, not itemInfo, so the caller sees only the existence
			// flag.
			if (GoodPageStr.IndexOf("此宝贝已下架") > 0)
			{
				res.Add("商品存在", "0");
				return res;
			}

			//正则获取内容
			//商品标题
			{
				//<span class="title-text">特惠爆款秋冬开衫外套女2018韩版长袖毛衣羊毛衫宽松针织衫披肩罩衫</span>

				strStart = "class=\"title-text\">";
				strEnd = "</span>";

				// The title is the page's existence test: without it, the rest of the page is not
				// parsed.
				retList = str_FindStr(GoodPageStr, strStart, strEnd, 1);
				if (retList.Count > 0)
				{
					string tmp = retList[0].Replace(" - 阿里巴巴", "").Replace("\n", "").Replace("\r", "");
					tmp = tmp.Replace("<span>", "").Replace("</span>", "").Replace(" ", "");
					itemInfo.Add("商品存在", "1");
					// Spaces were already removed above, so the icon span is matched in its
					// space-less form.
					itemInfo.Add("商品标题", tmp.Replace("<spanclass=\"title-text-iconbest-offer-icon\">", ""));
				}
				else
				{
					res.Add("商品存在", "0");
					return res;
				}
			}

			//商品ID
			{
				strStart = "var offerId = \"";
				strEnd = "\";";

				retList = str_FindStr(GoodPageStr, strStart, strEnd, 1);
				if (retList.Count > 0)
				{
					itemInfo.Add("商品ID", retList[0]);
				}
			}
			//商品主图
			{
				strStart = "id=\"J_Detail_ImageSlides\">";
				strEnd = "class=\"J_ImageSlide_ActiveIndex\">";
				retList = str_FindStr(GoodPageStr, strStart, strEnd, 1);
				if (retList != null)
				{
					if (retList.Count > 0)
					{
						strStart = "swipe-lazy-src=\"";
						strEnd = "\"";
						// The image list is every swipe-lazy-src value inside the slide block, in
						// page order, joined with cfgFgf.
						retList2 = str_FindStr(retList[0], strStart, strEnd, 0, false, false, false, "", "", "_50x50.jpg", "");
						string imgStr = "";
						foreach (string it in retList2)
						{
							// Large images drop their size infix, e.g. "x.460x460xz.jpg" becomes
							// "x.jpg"; the other images go through HandleXiaoTu.
							if (!it.Contains("460x460xz"))
							{
								if (imgStr != "")
								{
									imgStr += cfgFgf + AnalysisTools.Common.Helper.HandleXiaoTu(it);
								}
								else
								{
									imgStr = AnalysisTools.Common.Helper.HandleXiaoTu(it);
								}
							}
							else
							{
								if (imgStr != "")
								{
									imgStr += cfgFgf + it.Replace(".460x460xz", "");
								}
								else
								{
									imgStr = it.Replace(".460x460xz", "");
								}
							}
						}
						itemInfo.Add("商品主图", imgStr);
					}
				}

			}

			strStart = "class=\"  module-wap-detail-common-footer\">";
			strEnd = "class=\"takla-wap-dpl-box detail-footer-container\">";
			string SKU = "";
			
			// The SKU properties JSON sits in a script between the common footer and the detail
			// footer container.
			retList = str_FindStr(GoodPageStr, strStart, strEnd, 1);
			if (retList.Count > 0)
			{
				strStart = "{";
				strEnd = "</script>";
				retList = str_FindStr(retList[0], strStart, strEnd, 1,false,false,false,"{\"skuProps\":{","}");
				SKU = retList.Count > 0 ? retList[0].Replace("\n", "") : "";
			}

			if (!string.IsNullOrEmpty(SKU))
			{
				// The JSON is embedded with escaped quotes. Removing every backslash makes it
				// parseable but also strips backslashes inside values.
				SKU = SKU.Replace("\\", "");
				GetSKuModel gsku = JsonConvert.DeserializeObject<GetSKuModel>(SKU);
				string colors = "";
				string sizes = "";
				// The first main image is the fallback picture for colours without their own
				// imageUrl; with no main images the fallback is an empty string.
				string[] tupians = itemInfo.ContainsKey("商品主图") ? Helper.splitSpecial(itemInfo["商品主图"], cfgFgf, true) : new string[] { "" };
				 
				if (gsku.skuProps.skuProps != null)
				{
					// One property gives colours only. Otherwise property 0 gives colours and
					// property 1 gives sizes; any further properties are ignored.
					if (gsku.skuProps.skuProps.Length == 1)
					{
						for (int l = 0; l < gsku.skuProps.skuProps[0].value.Length; l++)
						{
							if (colors != "")
							{
								if (gsku.skuProps.skuProps[0].value[l].imageUrl == null)
								{
									colors = colors + cfgFgf + gsku.skuProps.skuProps[0].value[l].name + cskFgf + tupians[0];
								}
								else
								{
									colors = colors + cfgFgf + gsku.skuProps.skuProps[0].value[l].name + cskFgf + gsku.skuProps.skuProps[0].value[l].imageUrl;
								}
							}
							else
							{
								if (gsku.skuProps.skuProps[0].value[l].imageUrl == null)
								{
									colors = gsku.skuProps.skuProps[0].value[l].name + cskFgf + tupians[0];
								}
								else
								{
									colors = gsku.skuProps.skuProps[0].value[l].name + cskFgf + gsku.skuProps.skuProps[0].value[l].imageUrl;
								}
							}
						}
						itemInfo.Add("颜色", colors);
					}
					else
					{
						for (int i = 0; i < gsku.skuProps.skuProps[0].value.Length; i++)
						{
							if (colors != "")
							{
								if (gsku.skuProps.skuProps[0].value[i].imageUrl == null)
								{
									colors = colors + cfgFgf + gsku.skuProps.skuProps[0].value[i].name + cskFgf + tupians[0];
								}
								else
								{
									colors = colors + cfgFgf + gsku.skuProps.skuProps[0].value[i].name + cskFgf + gsku.skuProps.skuProps[0].value[i].imageUrl;
								}
							}
							else
							{
								if (gsku.skuProps.skuProps[0].value[i].imageUrl == null)
								{
									colors = gsku.skuProps.skuProps[0].value[i].name + cskFgf + tupians[0];
								}
								else
								{
									colors = gsku.skuProps.skuProps[0].value[i].name + cskFgf + gsku.skuProps.skuProps[0].value[i].imageUrl;
								}
							}
						}
						itemInfo.Add("颜色", colors);
						for (int i = 0; i < gsku.skuProps.skuProps[1].value.Length; i++)
						{
							if (sizes != "")
							{
								sizes = sizes + cfgFgf + gsku.skuProps.skuProps[1].value[i].name;
							}
							else
							{
								sizes = gsku.skuProps.skuProps[1].value[i].name;
							}
						}
						itemInfo.Add("尺码", sizes);
					}
				}
				else
				{
					// With no properties the item gets one pseudo-colour, 图片色, pictured by the
					// first main image, and an empty size list.
					itemInfo.Add("颜色", "图片色" + cskFgf + tupians[0]);
					itemInfo.Add("尺码", sizes);
				}
		
			}

			{
				strStart = "data-trace=\"btnAttribute\">";
				strEnd = "class=\"takla-wap-dpl-list dpl-has-margin-bottom\">";

				retList = str_FindStr(GoodPageStr, strStart, strEnd, 1);
				if (retList != null)
				{
					if (retList.Count > 0)
					{
						strStart = "class=\"takla-item-text\">";
						strEnd = "</div>";
						// The first pass collects the attribute text divs; the second pass splits
						// the first div into its span texts.
						retList2 = str_FindStr(retList[0], strStart, strEnd, 0, false, false, false, "", "", "&nbsp;", "");

						if (retList2.Count > 0)
						{
							strStart = ">";
							strEnd = "</span>";
							retList2 = str_FindStr(retList2[0], strStart, strEnd, 0,false,false,false,"","","\n;","");
						}
						string imgStr0 = "";
						foreach (string it in retList2)
						{
							if (imgStr0 != "")
							{
								imgStr0 += cfgFgf + it.Replace("\n", "").Trim();
							}
							else
							{
								imgStr0 = it.Replace("\n", "").Trim();
							}
						}
						// The attribute string is a cfgFgf list of "name:value" items, which the
						// item-number step below splits.
						imgStr0 = BaseTools.UnicodeReplace(imgStr0);
						//商品属性
						itemInfo.Add("商品属性", imgStr0);
					}
				 
				}

				//商品货号
				if (itemInfo.ContainsKey("商品属性"))
				{
					// Item number is taken from the attribute named 货号, e.g. "货号:A12" gives 商品货号 =
					// "A12".
					if (itemInfo["商品属性"].Contains("货号"))
					{
						Dictionary<string, string> keyValue = new Dictionary<string, string>();
						// Each attribute item is "name:value". A repeated name keeps its last
						// value, and an item without ':' gets an empty value.
						string[] myList = itemInfo["商品属性"].Split(new string[] { "*M*-*FG2*" }, StringSplitOptions.RemoveEmptyEntries);
						for (int i = 0; i < myList.Length; i++)
						{
							keyValue[myList[i].Split(':')[0]] = (myList[i] + ":").Split(':')[1];
						}
						itemInfo.Add("商品货号", keyValue["货号"]);
					}
				}

				//"detailUrl":"http://m.1688.com/offer/521796788962.html"	m-common.js
				strStart = "\"detailUrl\":";
				strEnd = "}";
				retList2 = str_FindStr(GoodPageStr, strStart, strEnd, 1);
				if (retList2.Count > 0)
				{
					string Urls = "";
					if (!retList2[0].Contains("http:") && !retList2[0].Contains("https:"))
					{
						Urls = "http:" + retList2[0].Replace("\"", "");
					}
					else
					{
						Urls = retList2[0].Replace("\"", "");
					}
					// The detail page is fetched with an extra GBK-decoded GET request.
					string html = OpenUrl(Urls, "Get", "", false, null, System.Text.Encoding.GetEncoding("gbk"));

					strStart = "src=\\\"";
					strEnd = "\\\"";
					retList2 = str_FindStr(html, strStart, strEnd, 0);
					// Image sources are first sought in the escaped form used inside script
					// strings, then in plain HTML attributes.
					if (retList2.Count == 0 || retList2 == null)
					{
						strStart = "src=\"";
						strEnd = "\"";
						retList2 = str_FindStr(html, strStart, strEnd, 0);
					}
					string img1 = "";

					foreach (string it in retList2)
					{
						string imgStr = it;

						// Scheme-less image sources get "https:"; like the main images, they lose
						// ".460x460xz".
						if (!imgStr.Contains("http:") && !imgStr.Contains("https:"))
						{
							imgStr = "https:" + imgStr;
						}

						if (img1 != "")
						{
							img1 += cfgFgf + imgStr.Replace(".460x460xz", "");
						}
						else
						{
							img1 = imgStr.Replace(".460x460xz", "");
						}
					}

					itemInfo.Add("商品详情图", img1);
				}
			}
			{
				strStart = "displayPrice\":";
				strEnd = ",";
				retList = str_FindStr(GoodPageStr, strStart, strEnd, 0);

				if (retList.Count > 0)
				{
					// For a price range the upper bound is kept, e.g. "\"1.50-3.00\"" gives "3.00"
					// for both the original price and the current price.
					if (retList[0].Contains("-"))
					{
						itemInfo.Add("原价", retList[0].Replace("\"", "").Split('-')[1]);
						itemInfo.Add("商品价格", retList[0].Replace("\"", "").Split('-')[1]);
					 
					}
					else
					{
						itemInfo.Add("原价", retList[0].Replace("\"", ""));
						itemInfo.Add("商品价格", retList[0].Replace("\"", ""));
				
					}
				}

			}

			//商品SKU图构造
			strStart = "\"skuMap\": ";
			strEnd = "}}";
			// skuMap runs until the first "}}", which ends its last entry.
			retList = str_FindStr(GoodPageStr, strStart, strEnd, 0, false, false, false, "", "}", "", "");
			if (retList != null && retList.Count > 0)
			{
				bool hasStorage = retList[0].Contains("storageInfos");
				strStart = "\"";
				// When storage info is present, each entry is cut off before storageInfos;
				// otherwise it ends at its first closing brace.
				strEnd = hasStorage ? "\"storageInfos\":" : "}";
				retList2 = str_FindStr(retList[0], strStart, strEnd, 0, false, false, false, "\"", "}", "", "");
				if (retList2 != null && retList2.Count > 0)
				{
					string skuBuild = "";
					foreach (string skuItem in retList2)
					{
						skuBuild += BuildSkuRow(skuItem, hasStorage, itemInfo, memo, cfgFgf, cskFgf);
					}
					itemInfo.Add("商品SKU图构造", skuBuild);
				}
			}
			else
			{
				// 商品SKU图构造 is always present as an empty string when the page has no skuMap.
				itemInfo.Add("商品SKU图构造", "");
			}

			Program.WriteLog("1688采集完成", "1");
			return itemInfo;
		}

		//一行SKU：规格ID、规格值1、规格值2、SKU图、价格、折扣价、库存、备注、1
		private string BuildSkuRow(string skuItem, bool hasStorage, Dictionary<string, string> itemInfo, string memo, string cfgFgf, string cskFgf)
		{
			// An entry without a specId adds nothing to the SKU text.
			List<string> specIds = str_FindStr(skuItem, "specId\":\"", "\"", 0);
			if (specIds.Count == 0)
			{
				return "";
			}
			// Row fields, in order: spec ID, first value, second value, image, price, discount
			// price, stock, memo and a trailing "1".
			string row = specIds[0] + cskFgf;

			string skuKey = "";
			List<string> keys = str_FindStr(skuItem, "\"", "\":{", 0);
			if (keys.Count > 0)
			{
				// The key holds the spec values joined by an escaped or entity ">", e.g.
				// "红色&gt;XL" becomes ["红色", "XL"] after the split below.
				skuKey = keys[0].Replace("\\u0026gt;", cfgFgf).Replace("&gt;", cfgFgf);
				if (hasStorage)
				{
					// Entries cut before storageInfos carry leftover brackets, braces and quotes,
					// which are stripped from the key.
					skuKey = skuKey.Replace("[]", "").Replace("},", "").Replace("\"", "");
				}
			}
			string[] skuNames = skuKey.Split(new string[] { cfgFgf }, StringSplitOptions.RemoveEmptyEntries);
			row += skuNames[0] + cskFgf;
			// Single-property items have no second value, so the size field is "--".
			row += (skuNames.Length > 1 ? skuNames[1] : "--") + cskFgf;

			string skuImg = "--";
			if (itemInfo.ContainsKey("颜色"))
			{
				string[] colorList = Helper.splitSpecial(itemInfo["颜色"], "*M*-*FG2*", true);
				// The image comes from the colour whose name equals the first spec value; the last
				// match wins, and "--" is used when none matches.
				for (int i = 0; i < colorList.Length; i++)
				{
					string[] colorParts = Helper.splitSpecial(colorList[i], "*M*-*FG3*", true);
					if (colorParts[0] == skuNames[0])
					{
						skuImg = colorParts[1];
					}
				}
			}
			row += skuImg + cskFgf;

			// Missing per-SKU prices fall back to the page-level prices parsed earlier, or to "--"
			// when those are absent.
			string fallbackPrice = itemInfo.ContainsKey("商品价格") && !string.IsNullOrEmpty(itemInfo["商品价格"]) ? itemInfo["商品价格"] : "--";
			List<string> prices = str_FindStr(skuItem, "price\":\"", "\"", 0);
			row += (prices.Count > 0 ? prices[0] : fallbackPrice) + cskFgf;

			string fallbackOrigin = itemInfo.ContainsKey("原价") && !string.IsNullOrEmpty(itemInfo["原价"]) ? itemInfo["原价"] : "--";
			List<string> discountPrices = str_FindStr(skuItem, "discountPrice\":\"", "\"", 0);
			row += (discountPrices.Count > 0 ? discountPrices[0] : fallbackOrigin) + cskFgf;

			List<string> bookCounts = str_FindStr(skuItem, "\"canBookCount\":", ",", 0);
			// Stock comes from canBookCount and is "0" when that value is missing or empty.
			row += (bookCounts.Count == 0 || string.IsNullOrEmpty(bookCounts[0]) ? "0" : bookCounts[0]) + cskFgf;

			// Get_ItemInfo passes an empty memo, so this field is "--" in its rows.
			row += (string.IsNullOrEmpty(memo) ? "--" : memo) + cskFgf;
			row += "1";
			// Each row ends with cfgFgf and a line break, so the concatenated rows form one list
			// with one SKU per line.
			row += cfgFgf + "\r\n";
			return row;
		}

		/// <summary>
		/// Shape of the skuProps JSON for Json.NET: the root's skuProps object holds a skuProps
		/// array of properties, each with named values and optional images.
		/// </summary>
		public class GetSKuModel
		{

			public Skuprops skuProps { set; get; }

			public class Skuprops
			{

				public string payAmount { set; get; }
				public string countdown { set; get; }
				public string installmentOffer { set; get; }
				public string isConsignMarketOffer { set; get; }
				public string isCybMicroSupply { set; get; }
				public string isEMallOffer { set; get; }
				public string isPreheatOffer { set; get; }
				public string channelStockAmount { set; get; }
				public string requestSK { set; get; }
				public string sellerLoginId { set; get; }
				public string sellerMemberId { set; get; }
				public string sellerUserId { set; get; }
				public string isBuyerLogin { set; get; }
				public string token { set; get; }
				public Skuprop[] skuProps { set; get; }
				public Skumap skuMap { set; get; }
				public string previewImageUrl { set; get; }
				public string offerId { set; get; }
				public string offerSubject { set; get; }
				public string showPromotionDiscount { set; get; }
				public string isPromotionOffer4PC { set; get; }
				public string beginAmount { set; get; }
				public string totalCanBookCount { set; get; }
				public string isSupportMix { set; get; }
				public string hasConsignPrice { set; get; }
				public string hasConsignReation { set; get; }
				public string mixAmount { set; get; }
				public string mixNumber { set; get; }
				public string mixBegin { set; get; }
				public string unit { set; get; }
				public string sellScale { set; get; }
				public string sellUnit { set; get; }
				public string promotionLimitCount { set; get; }
				public string personLimitCount { set; get; }
				public string isOfferSupportOnlineTrade { set; get; }
				public string isOfferDetailShielding { set; get; }
				public string isHottiming { set; get; }
				public string isRunning { set; get; }
				public string pageScene { set; get; }
				public string displayPrice { set; get; }
				public string promotionDisplayPrice { set; get; }
				public string flow { set; get; }
				public string activityBtnCartBackgroundColor { set; get; }
				public string activityBtnCartBackgroundImage { set; get; }
				public string visitorPicAuth { set; get; }
				public string visitorPriceAuth { set; get; }
			}

			/// <summary>
			/// Skumap has no properties, so the deserialized map is empty; SKU rows are built from
			/// the raw page text instead.
			/// </summary>
			public class Skumap
			{
			}

			public class Skuprop
			{
				public string prop { set; get; }
				public Value[] value { set; get; }
			}

			/// <summary>
			/// imageUrl is null when a value has no picture; Get_ItemInfo then uses the first main
			/// image.
			/// </summary>
			public class Value
			{
				public string imageUrl { set; get; }
				public string name { set; get; }
			}

		}
	}
}
