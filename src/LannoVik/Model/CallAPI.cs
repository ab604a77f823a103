using System.Collections.Generic;
using LannoVik.common;
using LannoVik.Model.MoGuJie;

namespace LannoVik.Model
{
    /// <summary>
    /// 小店开放接口调用（access_token 来自设置）
    /// </summary>
    public class CallAPI
    {
        private const string api_url = "https://api.vdian.com/api";

        public string GetNoParmApi(string method)
        {
            return GetApis(new List<BaseModel>(), method);
        }

        public string GetApi(string key, string value, string method)
        {
            return GetApis(new List<BaseModel> { new BaseModel { name = key, value = value } }, method);
        }

        public string GetApis(List<BaseModel> paras, string method)
        {
            List<string> items = new List<string>();
            foreach (BaseModel p in paras)
                items.Add("\"" + p.name + "\":\"" + p.value + "\"");
            string param = "param={" + string.Join(",", items) + "}&public={\"method\":\"" + method + "\",\"access_token\":\"" + Helper.GetValue("access_token") + "\",\"version\":\"1.0\"}";
            try { return HttpHelper.HttpGet(api_url, param); }
            catch (System.Exception ex) { return ex.Message; }
        }
    }
}

namespace LannoVik.Model.MoGuJie
{
    /// <summary>
    /// 接口参数（名称/值）
    /// </summary>
    public class BaseModel
    {
        public string name { get; set; }
        public string value { get; set; }
    }
}
