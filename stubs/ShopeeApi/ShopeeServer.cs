// Stand-in for the Shopee Partner API v1 (https://partner.shopeemobile.com/api/v1/...): the HttpListener server,
// request signing checks, the authorisation page (shop/auth_partner) and the served images.
// Each POST carries a JSON body with partner_id, shopid and timestamp and the header Authorization: <sign>, where
// sign = lowercase hex HMAC-SHA256(partner key, "https://partner.shopeemobile.com/api/v1/<endpoint>|" + body).
// The client signs the real Shopee URL and only swaps scheme and host when sending, so that URL is what is checked.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ShopeeApi
{
    /// <summary>A Shopee v1 error: answered with HTTP 200 as {"request_id","error","msg"}.</summary>
    public class ApiError : Exception { public string Code { get; } public ApiError(string code, string msg) : base(msg) { Code = code; } }

    public partial class ShopeeServer
    {
        public const string RealBase = "https://partner.shopeemobile.com/api/v1/";
        readonly ShopeeState state;
        readonly object sync = new object();
        readonly Dictionary<string, Func<JObject, Shop, RequestInfo, JObject>> handlers;
        HttpListener listener;

        /// <summary>What a handler needs from the HTTP request besides the body.</summary>
        public class RequestInfo { public string BaseUrl; public List<StoredImage> Fetched; }

        public ShopeeServer(string dataFile)
        {
            state = ShopeeState.Load(dataFile);
            handlers = new Dictionary<string, Func<JObject, Shop, RequestInfo, JObject>>
            {
                ["shop/get"] = ShopGet, ["item/add"] = ItemAdd, ["item/get"] = ItemGet, ["items/get"] = ItemsGet,
                ["items/unlist"] = ItemsUnlist, ["item/delete"] = ItemDelete, ["image/upload"] = ImageUpload,
                ["logistics/channel/get"] = LogisticsGet, ["item/categories/get"] = CategoriesGet,
                ["item/attributes/get"] = AttributesGet, ["shop_categorys/get"] = ShopCategorysGet,
                ["discounts/get"] = DiscountsGet, ["discount/detail"] = DiscountDetail,
                ["discount/items/add"] = DiscountItemsAdd, ["discount/item/delete"] = DiscountItemDelete,
            };
        }

        // ---- read access for tests (copies of the lists, taken under the lock) ----
        public long PartnerId => state.PartnerId;
        public string PartnerKey => state.PartnerKey;
        public string Prefix { get; private set; }
        public List<Shop> Shops { get { lock (sync) return state.Shops.ToList(); } }
        public List<Item> Items { get { lock (sync) return state.Items.ToList(); } }
        public List<StoredImage> Images { get { lock (sync) return state.Images.ToList(); } }
        public List<Discount> Discounts { get { lock (sync) return state.Discounts.ToList(); } }
        public List<Category> Categories { get { lock (sync) return state.Categories.ToList(); } }
        public List<Logistic> Logistics { get { lock (sync) return state.Logistics.ToList(); } }
        /// <summary>Shop ids that shop/auth_partner redirected back with, in order.</summary>
        public List<long> AuthorisedShops { get { lock (sync) return state.AuthorisedShops.ToList(); } }
        /// <summary>The sites stand-in's address (empty: none). Images on a host other than this machine are fetched as
        /// &lt;SitesHost&gt;/&lt;host&gt;&lt;path and query&gt;, the way the program's SitesHost setting sends its requests.</summary>
        public string SitesHost { get; set; }

        public void Start(string prefix)
        {
            Prefix = prefix.EndsWith("/") ? prefix : prefix + "/";
            listener = new HttpListener();
            listener.Prefixes.Add(Prefix);
            listener.Start();
            var l = listener;
            new Thread(() => { try { while (true) { var ctx = l.GetContext(); ThreadPool.QueueUserWorkItem(_ => Handle(ctx)); } } catch { } })
            { IsBackground = true, Name = "ShopeeApi listener" }.Start();
        }

        public void Stop()
        {
            var l = listener; listener = null;
            try { l?.Stop(); l?.Close(); } catch { }
        }

        void Handle(HttpListenerContext ctx)
        {
            try
            {
                var req = ctx.Request;
                string path = req.Url.AbsolutePath;
                int api = path.IndexOf("/api/v1/", StringComparison.Ordinal), img = path.LastIndexOf("/images/", StringComparison.Ordinal);
                if (api < 0 && img >= 0 && req.HttpMethod == "GET") { ServeImage(ctx, path.Substring(img + 8)); return; }
                if (api < 0) { Send(ctx, 404, Err("error_not_found", "No such path: " + path)); return; }
                string endpoint = path.Substring(api + 8).Trim('/');
                string baseUrl = req.Url.GetLeftPart(UriPartial.Authority) + path.Substring(0, api) + "/";
                if (endpoint == "shop/auth_partner") { AuthPartner(ctx); return; }
                if (req.HttpMethod != "POST") { Send(ctx, 405, Err("error_param", "Use POST for " + endpoint)); return; }
                string body;
                using (var r = new StreamReader(req.InputStream, new UTF8Encoding(false))) body = r.ReadToEnd();
                Send(ctx, 200, Call(endpoint, body, req.Headers["Authorization"], baseUrl));
            }
            catch (Exception ex) { try { Send(ctx, 500, Err("error_server", ex.Message)); } catch { } }
        }

        /// <summary>Answers one API call: the endpoint after /api/v1/, the exact body text and the Authorization header.</summary>
        public JObject Call(string endpoint, string body, string sign, string baseUrl)
        {
            if (!handlers.TryGetValue(endpoint, out var handler)) return Err("error_not_found", "Unknown API path: api/v1/" + endpoint);
            JObject q;
            try { q = JsonConvert.DeserializeObject<JObject>(body, ShopeeState.Json); } catch { q = null; }
            if (q == null) return Err("error_param", "The request body is not a JSON object");
            string expected = Hmac(state.PartnerKey, RealBase + endpoint + "|" + body);
            if (Long(q, "partner_id") != state.PartnerId || sign != expected) return Err("error_auth", "Invalid partner_id or signature");
            if (Long(q, "timestamp") == null) return Err("error_param", "timestamp is required");
            long? shopid = Long(q, "shopid");
            var info = new RequestInfo { BaseUrl = baseUrl };
            try
            {
                if (endpoint == "image/upload") info.Fetched = FetchImages(q);   // network, outside the lock
                lock (sync)
                {
                    var shop = state.Shops.Find(s => s.ShopId == shopid);
                    if (shop == null) return Err("error_param", shopid == null ? "shopid is required" : $"No shop with shopid {shopid} is authorised for partner_id {state.PartnerId}");
                    var answer = handler(q, shop, info);
                    answer["request_id"] = NewRequestId();
                    return answer;
                }
            }
            catch (ApiError e) { return Err(e.Code, e.Message); }
        }

        // GET shop/auth_partner?id=<partner id>&token=<sha256 hex of key+redirect>&redirect=<url>[&shop_id=<stand-in choice>]
        void AuthPartner(HttpListenerContext ctx)
        {
            var qs = ctx.Request.QueryString;
            string id = qs["id"], token = qs["token"], redirect = qs["redirect"], error = null;
            Shop shop = null;
            if (id != state.PartnerId.ToString()) error = "Invalid partner id: " + id;
            else if (string.IsNullOrEmpty(redirect)) error = "redirect is required";
            else if (token != Sha256Hex(state.PartnerKey + redirect)) error = "Invalid token for this redirect URL";
            else lock (sync)
            {
                // The stand-in has no login: the shop is the one named by the extra query shop_id, else the first shop.
                shop = long.TryParse(qs["shop_id"], out var want) ? state.Shops.Find(s => s.ShopId == want) : state.Shops.FirstOrDefault();
                if (shop == null) error = "No such shop: " + qs["shop_id"];
                else state.AuthorisedShops.Add(shop.ShopId);
            }
            var resp = ctx.Response;
            if (error == null) { resp.Redirect(redirect + (redirect.Contains("?") ? "&" : "?") + "shop_id=" + shop.ShopId); resp.Close(); return; }
            string html = "<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>Shopee 授权失败</title></head><body>"
                + "<h1>授权失败 (error_auth)</h1><p id=\"error\">" + WebUtility.HtmlEncode(error) + "</p></body></html>";
            Write(resp, 200, "text/html; charset=utf-8", Encoding.UTF8.GetBytes(html));
        }

        void ServeImage(HttpListenerContext ctx, string name)
        {
            StoredImage img = null;
            if (long.TryParse(Path.GetFileNameWithoutExtension(name), out var n))
                lock (sync) img = state.Images.Find(i => i.Id == n);
            if (img == null) Write(ctx.Response, 404, "text/plain", Encoding.UTF8.GetBytes("no such image"));
            else Write(ctx.Response, 200, img.ContentType, img.Bytes);
        }

        List<StoredImage> FetchImages(JObject q)
        {
            var urls = q["images"] as JArray;
            if (urls == null || urls.Count == 0 || urls.Count > 9) throw new ApiError("error_param", "images must hold 1 to 9 image URLs");
            return urls.Select(u => Fetch((string)u)).ToList();
        }

        /// <summary>Fetches an image with a GET; null if it cannot be fetched or is not a JPEG/PNG/GIF/WEBP image.</summary>
        StoredImage Fetch(string url)
        {
            byte[] b;
            try
            {
                var u = new Uri(url);
                var w = (HttpWebRequest)WebRequest.Create(string.IsNullOrEmpty(SitesHost) || u.IsLoopback ? url : SitesHost.TrimEnd('/') + "/" + u.Host + u.PathAndQuery);
                w.Timeout = 15000; w.Proxy = null;
                using (var resp = w.GetResponse()) using (var ms = new MemoryStream()) { resp.GetResponseStream().CopyTo(ms); b = ms.ToArray(); }
            }
            catch { return null; }
            string type = b.Length > 3 && b[0] == 0xFF && b[1] == 0xD8 ? "image/jpeg"
                : b.Length > 8 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G' ? "image/png"
                : b.Length > 6 && b[0] == 'G' && b[1] == 'I' && b[2] == 'F' ? "image/gif"
                : b.Length > 12 && Encoding.ASCII.GetString(b, 8, 4) == "WEBP" ? "image/webp" : null;
            return type == null ? null : new StoredImage { SourceUrl = url, Bytes = b, ContentType = type };
        }

        // ---- helpers ----
        /// <summary>Lowercase hex HMAC-SHA256 of the UTF-8 message, as the client signs requests.</summary>
        public static string Hmac(string key, string message) { using (var h = new HMACSHA256(Encoding.UTF8.GetBytes(key))) return Hex(h.ComputeHash(Encoding.UTF8.GetBytes(message))); }
        /// <summary>Lowercase hex SHA-256, as Shopee v1 builds the auth_partner token from key + redirect.</summary>
        public static string Sha256Hex(string s) { using (var h = SHA256.Create()) return Hex(h.ComputeHash(Encoding.UTF8.GetBytes(s))); }

        static string Hex(byte[] b) => string.Concat(b.Select(x => x.ToString("x2")));
        static string NewRequestId() => Guid.NewGuid().ToString("N");
        static long Now => DateTimeOffset.UtcNow.ToUnixTimeSeconds();

        public static JObject Err(string code, string msg) =>
            new JObject { ["request_id"] = NewRequestId(), ["error"] = code, ["msg"] = msg };

        static ApiError Bad(string msg) => new ApiError("error_param", msg);

        static JObject Obj(object o) => JObject.FromObject(o, JsonSerializer.Create(ShopeeState.Json));

        static void Send(HttpListenerContext ctx, int status, JObject o) =>
            Write(ctx.Response, status, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(o.ToString(Formatting.None)));

        static void Write(HttpListenerResponse resp, int status, string type, byte[] bytes)
        {
            resp.StatusCode = status; resp.ContentType = type; resp.ContentLength64 = bytes.Length;
            resp.OutputStream.Write(bytes, 0, bytes.Length); resp.Close();
        }

        /// <summary>A number from the body; numbers sent as strings are accepted.</summary>
        static double? Dbl(JToken q, string k)
        {
            var t = q[k];
            if (t == null || t.Type == JTokenType.Null) return null;
            if (t.Type == JTokenType.Integer || t.Type == JTokenType.Float) return t.Value<double>();
            return double.TryParse((string)t, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var v) ? v : (double?)null;
        }

        static long? Long(JToken q, string k) => q[k]?.Type == JTokenType.Integer ? q[k].Value<long>() : (long?)Dbl(q, k);
        static string Str(JToken q, string k) => q[k] == null || q[k].Type == JTokenType.Null ? null : q[k].ToString();
        static bool? Bool(JToken q, string k) => q[k]?.Type == JTokenType.Boolean ? q[k].Value<bool>() : (bool?)null;
        static IEnumerable<JToken> Arr(JToken q, string k) => q[k] as JArray ?? new JArray();

        static (int offset, int per) Paging(JObject q, int dflt)
        {
            int offset = (int)(Long(q, "pagination_offset") ?? 0), per = (int)(Long(q, "pagination_entries_per_page") ?? dflt);
            if (offset < 0 || per < 1 || per > 100) throw Bad("pagination_offset must be >= 0 and pagination_entries_per_page 1 to 100");
            return (offset, per);
        }
    }
}
