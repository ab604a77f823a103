namespace AnalysisTools.Common
{
    /// <summary>
    /// 采集帮助类（旧命名空间，与 LannoVik.common.Helper 相同）
    /// </summary>
    public class Helper : LannoVik.common.Helper
    {
    }
}
