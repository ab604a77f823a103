namespace LannoVik.common
{
    /// <summary>
    /// 全局常量
    /// </summary>
    public static class myGlobal
    {
        /// <summary>分隔符：列表项之间、规格行结尾（同 Helper.split_str1）</summary>
        public static string splitSpecialStr = "*M*-*FG2*";
    }
}
