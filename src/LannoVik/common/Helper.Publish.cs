using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using LitJson;
using WeiDian.Model;

namespace LannoVik.common
{
    /// <summary>
    /// 发布商品用到的帮助方法
    /// </summary>
    public partial class Helper
    {
        /// <summary>
        /// 商品是否已发布（商品库中 issue_state 为 1）；dbPath 可带“—标签”
        /// </summary>
        public static bool judgeFabuState(string goodsId, string dbPath)
        {
            DataTable dt = SQLiteHelper.QueryData("select issue_state from goods where id=@id", (dbPath ?? "").Split('—')[0], new SQLiteParameter("@id", goodsId));
            return dt.Rows.Count > 0 && dt.Rows[0]["issue_state"].ToString() == "1";
        }

        /// <summary>
        /// 是否试用账号：没有开通时长，或开通时长就是试用时长（banben_Array[10]）
        /// </summary>
        public static bool Judge_shiyong()
        {
            return string.IsNullOrEmpty(GlobalParams.kaitong_shichang) || GlobalParams.kaitong_shichang == GlobalParams.banben_Array[10];
        }

        /// <summary>
        /// 服务器记录的已发布数量（num 为本次增加的数量，0 只查询）；取不到时为0
        /// </summary>
        public static int GetFuwuqiNum(int num)
        {
            try
            {
                string url = GlobalParams.banben_Array[2] + GlobalParams.banben_Array[3] + "gengxin2utf8.php";
                string para = "gxtype=1&usertoken=" + GlobalParams.usertoken + "&appid=" + GlobalParams.banben_Array[1] + "&goodsNum=" + num + "&submit=1&bddata=1";
                return JsonMapper.ToObject<Post_numModel>(HttpHelper.HttpPost(url, para, "utf-8")).goodsNum;
            }
            catch (Exception) { return 0; }
        }

        /// <summary>
        /// 光速上传提示（仅包年用户可用）
        /// </summary>
        public static void TiShiJs_Show(int num)
        {
            MessageBox.Show("光速上传为包年用户专享功能，请开通包年服务后使用。\r\n本月已发布商品：" + num + "款", "提示");
        }

        private static Dictionary<char, char> dic_JianFan;

        /// <summary>
        /// 简体转繁体（逐字查表）
        /// </summary>
        public static string ToTraditionalChinese(string source)
        {
            if (string.IsNullOrEmpty(source)) return source;
            if (dic_JianFan == null)
            {
                Dictionary<char, char> d = new Dictionary<char, char>();
                for (int i = 0; i < JianFanTable.Jian_S.Length; i++) d[JianFanTable.Jian_S[i]] = JianFanTable.Fan_S[i];
                dic_JianFan = d;
            }
            StringBuilder sb = new StringBuilder(source.Length);
            foreach (char c in source) sb.Append(dic_JianFan.TryGetValue(c, out char r) ? r : c);
            return sb.ToString();
        }

        /// <summary>
        /// 翻译标题（mode "0"：中文译为站点语言）。没有可用的翻译接口，原文返回
        /// </summary>
        public static string Fanyi(string text, string mode)
        {
            return text;
        }

        /// <summary>
        /// 打乱顺序（返回新数组）
        /// </summary>
        public static string[] RandomSort(string[] arr)
        {
            Random ran = new Random(Guid.NewGuid().GetHashCode());
            return arr.OrderBy(x => ran.Next()).ToArray();
        }

        /// <summary>
        /// 颜色串去掉颜色图片：“颜色*M*-*FG3*图片”各项只留颜色名，仍以 *M*-*FG2* 连接
        /// </summary>
        public static string handleYanseStr(string yanse)
        {
            return string.Join(split_str1, splitSpecial(yanse, split_str1, true).Select(y => splitSpecial(y, split_str2)[0]));
        }

        /// <summary>
        /// 颜色串中的颜色图片（SKU图）
        /// </summary>
        public static string[] Get_skuTu(string yanse)
        {
            return splitSpecial(yanse, split_str1, true).Select(y => splitSpecial(y, split_str2, true)).Where(a => a.Length > 1).Select(a => a[1]).ToArray();
        }

        private static DataRow Get_GoodsRow(string goodsId, string dbPath)
        {
            DataTable dt = SQLiteHelper.QueryData("select * from goods where id=@id", (dbPath ?? "").Split('—')[0], new SQLiteParameter("@id", goodsId));
            return dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }

        /// <summary>
        /// 商品预览：打开商品的采集来源页
        /// </summary>
        public static void Goods_yulan(string goodsId, string dbPath)
        {
            DataRow dr = Get_GoodsRow(goodsId, dbPath);
            if (dr != null && dr["old_goods_url"].ToString() != "") Open_Moren_url(dr["old_goods_url"].ToString());
        }

        /// <summary>
        /// 在网页后台编辑：已发布的商品打开卖家中心的编辑页
        /// </summary>
        public static void HouTai_edit(string goodsId, string dbPath)
        {
            DataRow dr = Get_GoodsRow(goodsId, dbPath);
            if (dr == null || dr["issue_state"].ToString() != "1")
            {
                MessageBox.Show("该商品还未发布");
                return;
            }
            string host = GetValue("malai") == "0" ? "https://seller.xiapi.shopee.cn" : "https://seller.shopee.com.my";
            Open_Moren_url(host + "/portal/product/" + dr["issue_result"]);
        }

        /// <summary>
        /// 图片上传（裁剪后上传）
        /// </summary>
        public static string UpLoadPicture_Uri_Caijian(string url, string name, int type)
        {
            return UpLoadPicture_Uri_Caijian_MoGuJie(url, name, type);
        }
    }
}
