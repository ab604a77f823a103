using System.Collections.Generic;

namespace PTTools
{
    /// <summary>
    /// 商品采集接口：每个平台一个实现
    /// </summary>
    public interface I_PtTools
    {
        /// <summary>
        /// 解析商品页面（部分平台传商品网址）
        /// </summary>
        /// <param name="GoodPageStr">页面源码</param>
        /// <param name="Sku0">sku层传原始货号</param>
        /// <param name="IsGoodId_Code">1 用商品ID，否则用货号</param>
        /// <param name="IsColor_SkuPic">1 颜色图按规则，2 取第一张详情图</param>
        Dictionary<string, string> Get_ItemInfo(string GoodPageStr, int Sku0, int IsGoodId_Code, int IsColor_SkuPic);

        /// <summary>
        /// 按商品ID采集
        /// </summary>
        Dictionary<string, string> Get_ItemInfoByGoodID(string GoodID);

        /// <summary>
        /// 平台类目
        /// </summary>
        Model.Category_List Get_Category();
    }
}

namespace PTTools.Model
{
    /// <summary>
    /// 平台类目列表
    /// </summary>
    public class Category_List
    {
    }
}
