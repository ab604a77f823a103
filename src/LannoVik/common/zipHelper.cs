using Ionic.Zip;

namespace LannoVik.common
{
    /// <summary>
    /// 压缩包帮助类
    /// </summary>
    public static class zipHelper
    {
        /// <summary>
        /// 解压zip到指定目录
        /// </summary>
        public static void Decompression(string zipPath, string targetDir, bool overwrite)
        {
            using (ZipFile zip = ZipFile.Read(zipPath))
            {
                zip.ExtractAll(targetDir, overwrite ? ExtractExistingFileAction.OverwriteSilently : ExtractExistingFileAction.DoNotOverwrite);
            }
        }
    }
}
