/*
 * Connects a shop to the app. When a shop id is already saved, it asks the marketplace partner API
 * for that shop's details, signing the JSON body together with the endpoint address. For a shop in
 * NORMAL status it writes the id and name into settings, inserts or updates the shop's row in the
 * local Dp_Info table, and pushes a record to the cloud store. With no saved shop id it opens the
 * authorization flow instead. Every outcome comes back as a string rather than as an exception.
 */
using LannoVik.common;
using LannoVik.Model;
using LannoVik.Model.Shopee;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
namespace LannoVik.authorize
{
    public class authorize
    {
        /// <summary>
        /// GetAccess_token copies the current value into the shop record's cookie, so it has to be
        /// set before that call; it starts empty.
        /// </summary>
        public static string cookie_str = "";

        /// <summary>
        /// 店铺授权
        /// </summary>
        public static string shouquan()
        {
            // Stays empty when no shop is saved, so the caller gets an empty string while the
            // authorization flow opens.
            string result = "";
            if (!string.IsNullOrEmpty(Helper.GetValue("shop_id")))
            {
                string code = Helper.GetValue("shop_id");
                // GetAccess_token reads the shop id from settings again when it builds the request
                // body.
                result = GetAccess_token(code);
            }
            else
            {
                GlobalParams.state = "0";
                Helper.OpenShouQuan();
            }
            return result;
        }
        /// <summary>
        /// 获取shopee店铺信息并保存授权
        /// </summary>
        /// <param name="code"></param>
        public static string GetAccess_token(string code)
        {
            try
            {
                // 应用中唯一key
                String secret = Helper.GetValue("Key");
                // 获取店铺信息的请求地址
                string url = "https://partner.shopeemobile.com/api/v1/shop/get";
                // 参数
                string body = "{ \"partner_id\": " + Helper.GetValue("PartnerID") + ",\"shopid\": " + Helper.GetValue("shop_id") + ",\"timestamp\":" + Helper.GetTimeStamp() + "}";
                // 参数拼接，url + | + body为待加密的hex字符串
                string para = url + "|" + body;
                // 根据上面序列化以后的字符串加密为sign
                String sign = shopeeApi.sha256_HMAC(para, secret);
                // 发送请求
                string result = HttpHelper.HttpPostshopp(url, "post", body, "", sign, "");

                // A reply that deserializes to null makes the status check below throw, and the
                // catch then returns the exception text.
                ShopinformationModel model = JsonConvert
                .DeserializeObject<ShopinformationModel>(result);
                // Only a NORMAL shop is saved, and only then is "success" returned.
                if (model.status == "NORMAL")
                {
                    // Dp_Name keeps the name as received, because the quote doubling below changes
                    // only the record: a name like Kid's Store is saved as Kid's Store in settings
                    // and as Kid''s Store in Dp_no.
                    Helper.SaveValue("Dp_id", model.shop_id.ToString());
                    Helper.SaveValue("shop_id", model.shop_id.ToString());
                    Helper.SaveValue("Dp_Name", model.shop_name);
                    Dp_Model models = new Dp_Model();
                    models.Dp_id = model.shop_id.ToString();
                    if (model.shop_name.Contains("'"))
                    {
                        model.shop_name = model.shop_name.Replace("'", "''");
                    }
                    models.Dp_no = model.shop_name;
                    models.ShouQuan_state = "1";
                    models.save_time = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
                    models.cookie = cookie_str;
                    DataTable dts = new DataTable();
                    // The id is looked up so a shop that is authorized again is updated rather
                    // than inserted twice: no row leads to Ins_Dp, any row to Update_Dp.
                    dts = SQLiteHelper.QueryData("select * from Dp_Info where Dp_id='" + model.shop_id.ToString().Replace("'", "''") + "'", Helper.GetValue("Dp_DbName"));
                    if (dts.Rows.Count == 0)
                    {
                        Helper.Ins_Dp(models);
                    }
                    else
                    {
                        Helper.Update_Dp(models);
                    }
                    //授权到云端
                    JD.Model.JD.YunShouquan.yun_model my_model = new JD.Model.JD.YunShouquan.yun_model();
                    // The cloud record reuses the local record's id and escaped name, and takes
                    // the app dates, the binding type and the app id from GlobalParams; origin is
                    // fixed at 4.
                    my_model.submit = "1";
                    my_model.usertoken = GlobalParams.usertoken;
                    my_model.shopid = models.Dp_id;
                    my_model.shopname = models.Dp_no;
                    my_model.atoken = models.access_token;
                    my_model.rtoken = models.refresh_token;
                    my_model.app_opendate = GlobalParams.DateLine;
                    my_model.app_expiration = GlobalParams.OverTime;
                    my_model.bangding = GlobalParams.bdtype;
                    my_model.dataupdate_date = Helper.GetTimeStamp();
                    my_model.origin = 4;
                    my_model.appid = GlobalParams.banben_Array[1];
                    my_model.cookie = "";
                    JD.common.ShouQuan_yunHelper.AddOrUpdate(my_model);
                }

                // Any other reply returns the marketplace's message, or the shop's status.
                return model.status == "NORMAL" ? "success" : model.msg ?? model.status;
            }
            catch (Exception ex)
            {
                // Network, parsing and storage errors all end here, so the caller receives the
                // exception message where "success" would be.
                return ex.Message;

            }
        }
        /// <summary>
        /// 打开授权窗口
        /// </summary>
        public static void JumpWeb()
        {            
            string url = Helper.GetValue("GetCode_Url");
            // Show returns at once, so JumpWeb does not wait for the window to close and reports
            // nothing about the outcome.
            ShouQuan form = new ShouQuan();
            form.StartPosition = FormStartPosition.CenterScreen;
            form.Show();
        }
    }
}
