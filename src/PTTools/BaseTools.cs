using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace PTTools
{
    /// <summary>
    /// 采集用字符串工具
    /// </summary>
    public static class BaseTools
    {
        /// <summary>
        /// 查找 startStr 与其后第一个 strEnd 之间的内容，找不到返回空列表（不返回null）
        /// </summary>
        /// <param name="mode">1 只取第一个，0 取全部</param>
        /// <param name="iscontainStart">true：结果中又含 startStr 时，只取最后一个 startStr 之后的部分（即离 strEnd 最近的开头）</param>
        /// <param name="addBefore">结果前加的内容</param>
        /// <param name="addAfter">结果后加的内容</param>
        /// <param name="removeStr">结果中要替换的内容</param>
        /// <param name="replaceWith">替换成的内容</param>
        public static List<string> str_FindStr(string source, string startStr, string strEnd, int mode = 0, bool iscontainStart = false, bool iscontainEnd = false, bool ispositive = false, string addBefore = "", string addAfter = "", string removeStr = "", string replaceWith = "")
        {
            List<string> list = new List<string>();
            if (string.IsNullOrEmpty(source) || string.IsNullOrEmpty(startStr) || string.IsNullOrEmpty(strEnd))
                return list;
            int pos = 0;
            while (true)
            {
                int i = source.IndexOf(startStr, pos, System.StringComparison.Ordinal);
                if (i < 0) break;
                i += startStr.Length;
                int j = source.IndexOf(strEnd, i, System.StringComparison.Ordinal);
                if (j < 0) break;
                string s = source.Substring(i, j - i);
                if (iscontainStart && s.LastIndexOf(startStr, System.StringComparison.Ordinal) >= 0)
                    s = s.Substring(s.LastIndexOf(startStr, System.StringComparison.Ordinal) + startStr.Length);
                if (!string.IsNullOrEmpty(removeStr))
                    s = s.Replace(removeStr, replaceWith ?? "");
                list.Add(addBefore + s + addAfter);
                if (mode == 1) break;
                pos = j + strEnd.Length;
            }
            return list;
        }

        /// <summary>
        /// \uXXXX 转成汉字
        /// </summary>
        public static string UnicodeReplace(string s)
        {
            return s == null ? "" : K3CommonTools.Unicode2String(s);
        }

        /// <summary>
        /// 去掉HTML标签
        /// </summary>
        public static string RemoveHTMLTag(string html)
        {
            if (string.IsNullOrEmpty(html)) return "";
            return Regex.Replace(html, "<[^>]*>", "");
        }
    }
}
