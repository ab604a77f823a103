using System.Text.RegularExpressions;

namespace LannoVik.common
{
    public partial class Helper
    {
        /// <summary>
        /// 缩略图地址转大图地址：去掉图片地址后附加的尺寸后缀（如 _60x60.jpg、.220x220.jpg、_.webp）
        /// </summary>
        public static string HandleXiaoTu(string imageUrl)
        {
            if (string.IsNullOrEmpty(imageUrl)) return "";
            string url = imageUrl.Trim();
            if (url.StartsWith("//")) url = "https:" + url;
            url = Regex.Replace(url, @"(\.(jpg|jpeg|png|gif))([._]\d+x\d+[^/]*?)?(_\.webp)?$", "$1", RegexOptions.IgnoreCase);
            return url;
        }
    }
}
