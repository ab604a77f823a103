// Stand-in for the Shopee Partner API v1 (https://partner.shopeemobile.com/api/v1/...): the state it keeps in memory.
// The start state (partner, shops, categories, logistics, discounts) is read from shopee_data.json; items and images
// come only from item/add and image/upload. JSON names are snake_case (SnakeCaseNamingStrategy), as Shopee writes them.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace ShopeeApi
{
    public class ShopCategory { public long ShopCategoryId; public string Name; public string Status; public int SortWeight; }

    public class Shop { public long ShopId; public string ShopName, Country, ShopDescription; public int ItemLimit; public List<ShopCategory> ShopCategorys = new List<ShopCategory>(); }

    public class Attribute
    {
        public long AttributeId; public string AttributeName; public bool IsMandatory;
        public string AttributeType; public string InputType; public List<string> Options = new List<string>();
    }

    public class Category { public int CategoryId, ParentId; public string CategoryName; public List<Attribute> Attributes = new List<Attribute>(); }

    public class WeightLimits { public float ItemMaxWeight; public float ItemMinWeight; }

    public class Logistic { public int LogisticId; public string LogisticName, FeeType; public bool Enabled, HasCod; public WeightLimits WeightLimits = new WeightLimits(); }

    public class DiscountItem
    {
        public long ItemId; public int PurchaseLimit; public double? ItemPromotionPrice;
        public Dictionary<long, double> VariationPromotionPrices = new Dictionary<long, double>();
    }

    public class Discount
    {
        public long DiscountId; public long Shopid; public string DiscountName; public long StartTime; public long EndTime;
        public List<DiscountItem> Items = new List<DiscountItem>();
        public string StatusAt(long now) => now < StartTime ? "UPCOMING" : now > EndTime ? "EXPIRED" : "ONGOING";
    }

    public class Variation { public long VariationId; public string Name; public double Price; public int Stock; public string VariationSku; }
    public class ItemAttribute { public long AttributeId; public string Value; }
    public class ItemLogistic { public int LogisticId; public bool Enabled; public double? ShippingFee; public long? SizeId; public bool IsFree; }

    public class Item
    {
        public long ItemId; public long Shopid; public int CategoryId; public string Name; public string Description;
        public double Price; public int Stock; public string ItemSku; public string Status; public string Condition;
        public double Weight; public double PackageLength, PackageWidth, PackageHeight; public int DaysToShip;
        public long CreateTime, UpdateTime;
        public List<string> Images = new List<string>();
        public List<Variation> Variations = new List<Variation>();
        public List<ItemAttribute> Attributes = new List<ItemAttribute>();
        public List<ItemLogistic> Logistics = new List<ItemLogistic>();
    }

    /// <summary>An image taken by image/upload: the URL it was fetched from, its bytes, and the URL it is served at.</summary>
    public class StoredImage { public long Id; public string SourceUrl; public string ShopeeUrl; public string ContentType; public byte[] Bytes; }

    /// <summary>The whole state; also the shape of the data file.</summary>
    public class ShopeeState
    {
        public static readonly JsonSerializerSettings Json = new JsonSerializerSettings
        {
            ContractResolver = new DefaultContractResolver { NamingStrategy = new SnakeCaseNamingStrategy() },
            DateParseHandling = DateParseHandling.None,
        };

        public long PartnerId; public string PartnerKey;
        public List<Shop> Shops = new List<Shop>();
        public List<Category> Categories = new List<Category>();
        public List<Logistic> Logistics = new List<Logistic>();
        public List<Discount> Discounts = new List<Discount>();
        [JsonIgnore] public List<Item> Items = new List<Item>();
        [JsonIgnore] public List<StoredImage> Images = new List<StoredImage>();
        [JsonIgnore] public List<long> AuthorisedShops = new List<long>();
        [JsonIgnore] public long NextItemId = 300001, NextVariationId = 400001, NextImageId = 1;

        public static ShopeeState Load(string file) =>
            JsonConvert.DeserializeObject<ShopeeState>(File.ReadAllText(file), Json);
    }
}
