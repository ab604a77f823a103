// Stand-in for the Shopee Partner API v1 (https://partner.shopeemobile.com/api/v1/...): the endpoints.
// Each handler runs under the state lock with the parsed body and the shop that shopid names, and computes its
// answer from the state and the request. Errors are thrown as ApiError and answered as {"error","msg"}.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace ShopeeApi
{
    public partial class ShopeeServer
    {
        JObject ShopGet(JObject q, Shop s, RequestInfo r) => Obj(new
        {
            shop_id = s.ShopId, shop_name = s.ShopName, country = s.Country, shop_description = s.ShopDescription,
            videos = new string[0], images = new string[0], disable_make_offer = 0, enable_display_unitno = false,
            item_limit = s.ItemLimit, status = "NORMAL", installment_status = 0, sip_a_shops = new object[0], is_cb = false,
            auth_time = state.AuthorisedShops.Contains(s.ShopId) ? Now : 0, expire_time = 1924991999,
        });

        JObject CategoriesGet(JObject q, Shop s, RequestInfo r) => Obj(new
        {
            categories = state.Categories.Select(c => new
            {
                category_id = c.CategoryId, parent_id = c.ParentId, category_name = c.CategoryName,
                has_children = state.Categories.Any(x => x.ParentId == c.CategoryId),
                days_to_ship_limits = new { max_limit = 30, min_limit = 7 },
            }),
        });

        Category FindCategory(JObject q)
        {
            long id = Long(q, "category_id") ?? throw Bad("category_id is required");
            return state.Categories.Find(c => c.CategoryId == id) ?? throw Bad($"category_id {id} does not exist");
        }

        JObject AttributesGet(JObject q, Shop s, RequestInfo r) => Obj(new
        {
            attributes = FindCategory(q).Attributes.Select(a => new
            {
                attribute_id = a.AttributeId, attribute_name = a.AttributeName, is_mandatory = a.IsMandatory,
                attribute_type = a.AttributeType, input_type = a.InputType, options = a.Options,
                values = a.Options.Select(o => new { original_value = o, translate_value = o }),
            }),
        });

        JObject LogisticsGet(JObject q, Shop s, RequestInfo r) => Obj(new
        {
            logistics = state.Logistics.Select(l => new
            {
                logistic_id = l.LogisticId, logistic_name = l.LogisticName, has_cod = l.HasCod, enabled = l.Enabled,
                fee_type = l.FeeType, sizes = new object[0], weight_limits = l.WeightLimits,
            }),
        });

        JObject ShopCategorysGet(JObject q, Shop s, RequestInfo r)
        {
            var (offset, per) = Paging(q, 100);
            return Obj(new { shop_categorys = s.ShopCategorys.Skip(offset).Take(per), more = s.ShopCategorys.Count > offset + per });
        }

        JObject ImageUpload(JObject q, Shop s, RequestInfo r)
        {
            // r.Fetched holds, per URL, the image fetched before the lock was taken (null if it could not be had).
            foreach (var img in r.Fetched.Where(i => i != null)) { img.Id = state.NextImageId++; img.ShopeeUrl = r.BaseUrl + "images/" + img.Id + ".jpg"; state.Images.Add(img); }
            var urls = ((JArray)q["images"]).Select(u => (string)u).ToList();
            return Obj(new { images = urls.Select((u, i) => new { image_url = u, shopee_image_url = r.Fetched[i]?.ShopeeUrl ?? "" }) });
        }

        // ---- items ----
        Item FindItem(Shop s, long? id) => id == null ? throw Bad("item_id is required")
            : state.Items.Find(i => i.ItemId == id && i.Shopid == s.ShopId) ?? throw Bad($"item_id {id} does not exist in shop {s.ShopId}");

        /// <summary>The upcoming or ongoing discount that holds the item, if any.</summary>
        (Discount d, DiscountItem di) DiscountOf(long itemId)
        {
            foreach (var d in state.Discounts)
                if (d.StatusAt(Now) != "EXPIRED" && d.Items.Find(x => x.ItemId == itemId) is DiscountItem di) return (d, di);
            return (null, null);
        }

        JObject ItemView(Item it)
        {
            var (d, di) = DiscountOf(it.ItemId);
            if (d != null && d.StatusAt(Now) != "ONGOING") di = null;   // prices change only while the campaign runs
            double VarPrice(Variation v) => di != null && di.VariationPromotionPrices.TryGetValue(v.VariationId, out var p) ? p : v.Price;
            var cat = state.Categories.Find(c => c.CategoryId == it.CategoryId);
            return Obj(new
            {
                item_id = it.ItemId, shopid = it.Shopid, item_sku = it.ItemSku ?? "", status = it.Status, name = it.Name,
                description = it.Description, images = it.Images, currency = "TWD", has_variation = it.Variations.Count > 0,
                price = di?.ItemPromotionPrice ?? (di != null && di.VariationPromotionPrices.Count > 0 ? it.Variations.Min(VarPrice) : it.Price),
                original_price = it.Price, stock = it.Stock, create_time = it.CreateTime, update_time = it.UpdateTime,
                weight = it.Weight, category_id = it.CategoryId, package_length = it.PackageLength, package_width = it.PackageWidth,
                package_height = it.PackageHeight, days_to_ship = it.DaysToShip, condition = it.Condition, sales = 0, views = 0,
                likes = 0, discount_id = d?.DiscountId ?? 0, is_2tier_item = false, size_chart = "", wholesales = new object[0],
                variations = it.Variations.Select(v => new
                {
                    variation_id = v.VariationId, variation_sku = v.VariationSku ?? "", name = v.Name, stock = v.Stock,
                    price = VarPrice(v), original_price = v.Price, status = "MODEL_NORMAL", create_time = it.CreateTime,
                    update_time = it.UpdateTime, discount_id = d?.DiscountId ?? 0,
                }),
                attributes = it.Attributes.Select(a => cat?.Attributes.Find(x => x.AttributeId == a.AttributeId) is Attribute def ? new
                {
                    attribute_id = a.AttributeId, attribute_name = def.AttributeName, is_mandatory = def.IsMandatory,
                    attribute_type = def.AttributeType, attribute_value = a.Value,
                } : null).Where(a => a != null),
                logistics = it.Logistics.Select(l => new
                {
                    logistic_id = l.LogisticId, logistic_name = state.Logistics.Find(x => x.LogisticId == l.LogisticId)?.LogisticName,
                    enabled = l.Enabled, shipping_fee = l.ShippingFee ?? 0, size_id = l.SizeId ?? 0, is_free = l.IsFree,
                    estimated_shipping_fee = l.ShippingFee ?? 0,
                }),
            });
        }

        JObject ItemAdd(JObject q, Shop s, RequestInfo r)
        {
            var cat = FindCategory(q);
            if (state.Categories.Any(c => c.ParentId == cat.CategoryId)) throw Bad($"category_id {cat.CategoryId} is not a leaf category");
            string name = Str(q, "name"), description = Str(q, "description"), status = Str(q, "status") ?? "NORMAL";
            double price = Dbl(q, "price") ?? 0, weight = Dbl(q, "weight") ?? 0;
            long stock = Long(q, "stock") ?? -1;
            if (string.IsNullOrWhiteSpace(name) || string.IsNullOrWhiteSpace(description)) throw Bad("name and description are required");
            if (price <= 0 || stock < 0) throw Bad("price must be greater than 0 and stock is required and must not be negative");
            if (status != "NORMAL" && status != "UNLIST") throw Bad("status must be NORMAL or UNLIST");
            var it = new Item
            {
                Shopid = s.ShopId, CategoryId = cat.CategoryId, Name = name, Description = description, Price = price,
                Stock = (int)stock, ItemSku = Str(q, "item_sku"), Status = status, Condition = Str(q, "condition") ?? "NEW",
                Weight = weight, PackageLength = Dbl(q, "package_length") ?? 0, PackageWidth = Dbl(q, "package_width") ?? 0,
                PackageHeight = Dbl(q, "package_height") ?? 0, DaysToShip = (int)(Long(q, "days_to_ship") ?? 2),
            };
            foreach (var v in Arr(q, "variations"))
            {
                var variation = new Variation { Name = Str(v, "name"), Price = Dbl(v, "price") ?? 0, Stock = (int)(Long(v, "stock") ?? -1), VariationSku = Str(v, "variation_sku") };
                if (string.IsNullOrWhiteSpace(variation.Name) || variation.Price <= 0 || variation.Stock < 0)
                    throw Bad($"variation '{variation.Name}' needs a name, a price > 0 and a stock >= 0");
                it.Variations.Add(variation);
            }
            it.Images = Arr(q, "images").Select(i => i.Type == JTokenType.String ? (string)i : Str(i, "url")).Where(u => !string.IsNullOrEmpty(u)).ToList();
            if (it.Images.Count == 0 || it.Images.Count > 9) throw Bad("images must hold 1 to 9 images");
            foreach (var a in Arr(q, "attributes"))
            {
                long id = Long(a, "attributes_id") ?? Long(a, "attribute_id") ?? 0;
                var def = cat.Attributes.Find(x => x.AttributeId == id) ?? throw Bad($"attribute {id} does not belong to category {cat.CategoryId}");
                string value = Str(a, "value");
                if (def.InputType == "DROP_DOWN" && !def.Options.Contains(value)) throw Bad($"attribute {def.AttributeName} ({id}) must be one of: {string.Join(", ", def.Options)}");
                it.Attributes.Add(new ItemAttribute { AttributeId = id, Value = value });
            }
            foreach (var def in cat.Attributes.Where(x => x.IsMandatory))
                if (!it.Attributes.Any(a => a.AttributeId == def.AttributeId && !string.IsNullOrWhiteSpace(a.Value)))
                    throw Bad($"attribute {def.AttributeName} ({def.AttributeId}) is mandatory for category {cat.CategoryId}");
            float maxWeight = 0;
            foreach (var l in Arr(q, "logistics"))
            {
                long id = Long(l, "logistic_id") ?? 0;
                var channel = state.Logistics.Find(x => x.LogisticId == id) ?? throw Bad($"logistic_id {id} does not exist");
                var il = new ItemLogistic { LogisticId = (int)id, Enabled = Bool(l, "enabled") ?? false, ShippingFee = Dbl(l, "shipping_fee"), SizeId = Long(l, "size_id"), IsFree = Bool(l, "is_free") ?? false };
                if (il.Enabled && channel.Enabled) maxWeight = System.Math.Max(maxWeight, channel.WeightLimits.ItemMaxWeight);
                it.Logistics.Add(il);
            }
            if (maxWeight == 0) throw Bad("logistics must enable at least one enabled logistics channel");
            if (weight <= 0 || weight > maxWeight) throw Bad($"weight must be greater than 0 and at most {maxWeight} kg for the chosen logistics channels");
            var shopItems = state.Items.Where(i => i.Shopid == s.ShopId).ToList();
            var twin = shopItems.Find(i => i.Name == name);
            if (twin != null) throw Bad($"This item is duplicate with item {twin.ItemId} in shop {s.ShopId}");
            if (shopItems.Count >= s.ItemLimit) throw Bad($"shop {s.ShopId} has reached its item limit of {s.ItemLimit}");
            it.ItemId = state.NextItemId++;
            foreach (var v in it.Variations) v.VariationId = state.NextVariationId++;
            if (it.Variations.Count > 0) it.Stock = it.Variations.Sum(v => v.Stock);
            it.CreateTime = it.UpdateTime = Now;
            state.Items.Add(it);
            return new JObject { ["item_id"] = it.ItemId, ["item"] = ItemView(it), ["warning"] = "", ["fail_image"] = new JArray(), ["msg"] = "Add item success" };
        }

        JObject ItemGet(JObject q, Shop s, RequestInfo r) => new JObject { ["item"] = ItemView(FindItem(s, Long(q, "item_id"))), ["warning"] = "" };

        JObject ItemsGet(JObject q, Shop s, RequestInfo r)
        {
            var (offset, per) = Paging(q, 0);
            var all = state.Items.Where(i => i.Shopid == s.ShopId).OrderBy(i => i.ItemId).ToList();
            return Obj(new
            {
                items = all.Skip(offset).Take(per).Select(i => new
                {
                    item_id = i.ItemId, shopid = i.Shopid, update_time = i.UpdateTime, status = i.Status, item_sku = i.ItemSku ?? "",
                    variations = i.Variations.Select(v => new { variation_id = v.VariationId, variation_sku = v.VariationSku ?? "" }),
                    is_2tier_item = false,
                }),
                more = all.Count > offset + per, total = all.Count,
            });
        }

        JObject ItemsUnlist(JObject q, Shop s, RequestInfo r)
        {
            var list = Arr(q, "items").ToList();
            if (list.Count == 0 || list.Count > 50) throw Bad("items must hold 1 to 50 entries");
            JArray success = new JArray(), failed = new JArray();
            foreach (var e in list)
            {
                long id = Long(e, "item_id") ?? 0;
                bool? unlist = Bool(e, "unlist");
                var it = state.Items.Find(i => i.ItemId == id && i.Shopid == s.ShopId);
                if (it == null || unlist == null)
                {
                    failed.Add(new JObject { ["item_id"] = id, ["unlist"] = unlist, ["error_description"] = it == null ? "item not found in this shop" : "unlist must be true or false" });
                    continue;
                }
                it.Status = unlist.Value ? "UNLIST" : "NORMAL";
                it.UpdateTime = Now;
                success.Add(new JObject { ["item_id"] = id, ["unlist"] = unlist.Value });
            }
            return new JObject { ["success"] = success, ["failed"] = failed };
        }

        JObject ItemDelete(JObject q, Shop s, RequestInfo r)
        {
            var it = FindItem(s, Long(q, "item_id"));
            state.Items.Remove(it);
            foreach (var d in state.Discounts) d.Items.RemoveAll(x => x.ItemId == it.ItemId);
            return new JObject { ["item_id"] = it.ItemId, ["msg"] = "Delete item success" };
        }

        // ---- discounts ----
        Discount FindDiscount(Shop s, JObject q)
        {
            long id = Long(q, "discount_id") ?? throw Bad("discount_id is required");
            return state.Discounts.Find(d => d.DiscountId == id && d.Shopid == s.ShopId) ?? throw Bad($"discount_id {id} does not exist in shop {s.ShopId}");
        }

        JObject DiscountsGet(JObject q, Shop s, RequestInfo r)
        {
            string want = Str(q, "discount_status") ?? "ALL";
            if (!new[] { "UPCOMING", "ONGOING", "EXPIRED", "ALL" }.Contains(want)) throw Bad("discount_status must be UPCOMING, ONGOING, EXPIRED or ALL");
            var (offset, per) = Paging(q, 100);
            var all = state.Discounts.Where(d => d.Shopid == s.ShopId && (want == "ALL" || d.StatusAt(Now) == want)).ToList();
            return Obj(new
            {
                discount = all.Skip(offset).Take(per).Select(d => new
                { discount_id = d.DiscountId, discount_name = d.DiscountName, start_time = d.StartTime, end_time = d.EndTime, status = d.StatusAt(Now) }),
                more = all.Count > offset + per,
            });
        }

        JObject DiscountDetail(JObject q, Shop s, RequestInfo r)
        {
            var d = FindDiscount(s, q);
            var (offset, per) = Paging(q, 100);
            var items = d.Items.Skip(offset).Take(per).Select(di => (di, it: state.Items.Find(i => i.ItemId == di.ItemId))).Where(x => x.it != null);
            return Obj(new
            {
                discount_id = d.DiscountId, discount_name = d.DiscountName, start_time = d.StartTime, end_time = d.EndTime, status = d.StatusAt(Now),
                items = items.Select(x => new
                {
                    item_id = x.it.ItemId, item_name = x.it.Name, purchase_limit = x.di.PurchaseLimit, item_original_price = x.it.Price,
                    item_promotion_price = x.di.ItemPromotionPrice ?? (x.di.VariationPromotionPrices.Count > 0 ? x.di.VariationPromotionPrices.Values.Min() : x.it.Price),
                    stock = x.it.Stock,
                    variations = x.it.Variations.Where(v => x.di.VariationPromotionPrices.ContainsKey(v.VariationId)).Select(v => new
                    {
                        variation_id = v.VariationId, variation_name = v.Name, variation_original_price = v.Price,
                        variation_promotion_price = x.di.VariationPromotionPrices[v.VariationId], variation_stock = v.Stock,
                    }),
                }),
                more = d.Items.Count > offset + per,
            });
        }

        JObject DiscountItemsAdd(JObject q, Shop s, RequestInfo r)
        {
            var d = FindDiscount(s, q);
            if (d.StatusAt(Now) == "EXPIRED") throw Bad($"discount {d.DiscountId} has ended");
            var list = Arr(q, "items").ToList();
            if (list.Count == 0 || list.Count > 50) throw Bad("items must hold 1 to 50 entries");
            var warnings = new List<string>();
            foreach (var e in list)
            {
                long id = Long(e, "item_id") ?? 0;
                var it = state.Items.Find(i => i.ItemId == id && i.Shopid == s.ShopId);
                var di = new DiscountItem { ItemId = id, PurchaseLimit = (int)(Long(e, "purchase_limit") ?? 0), ItemPromotionPrice = Dbl(e, "item_promotion_price") };
                string why = it == null ? "item not found in this shop" : DiscountOf(id).d is Discount other ? $"item is already in discount {other.DiscountId}"
                    : di.PurchaseLimit < 0 ? "purchase_limit must not be negative" : null;
                foreach (var v in Arr(e, "variations"))
                {
                    if (why != null) break;
                    long vid = Long(v, "variation_id") ?? 0;
                    double p = Dbl(v, "variation_promotion_price") ?? 0;
                    // An item without variations takes item_promotion_price; a variations entry's price is accepted as it.
                    if (it.Variations.Count == 0) { di.ItemPromotionPrice = di.ItemPromotionPrice ?? p; continue; }
                    var vo = it.Variations.Find(x => x.VariationId == vid);
                    why = vo == null ? $"variation_id {vid} does not belong to item {id}"
                        : p <= 0 || p >= vo.Price ? $"variation_promotion_price {p} must be above 0 and below the original price {vo.Price}" : null;
                    if (why == null) di.VariationPromotionPrices[vid] = p;
                }
                if (why == null && it.Variations.Count > 0)
                {
                    di.ItemPromotionPrice = null;   // an item with variations is priced per variation
                    if (di.VariationPromotionPrices.Count == 0) why = "variations are required for an item with variations";
                }
                else if (why == null)
                    why = di.ItemPromotionPrice == null ? "item_promotion_price is required for an item without variations"
                        : di.ItemPromotionPrice <= 0 || di.ItemPromotionPrice >= it.Price ? $"item_promotion_price {di.ItemPromotionPrice} must be above 0 and below the original price {it.Price}" : null;
                if (why != null) warnings.Add($"item {id}: {why}"); else d.Items.Add(di);
            }
            if (warnings.Count == list.Count) throw Bad(string.Join("; ", warnings));
            return Obj(new { discount_id = d.DiscountId, count = list.Count - warnings.Count, warning = warnings });
        }

        JObject DiscountItemDelete(JObject q, Shop s, RequestInfo r)
        {
            var d = FindDiscount(s, q);
            long id = Long(q, "item_id") ?? throw Bad("item_id is required");
            if (d.Items.RemoveAll(x => x.ItemId == id) == 0) throw Bad($"item {id} is not in discount {d.DiscountId}");
            return Obj(new { discount_id = d.DiscountId, item_id = id, modify_time = Now });
        }
    }
}
