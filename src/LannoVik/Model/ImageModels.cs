namespace LannoVik.Model.MoGuJie
{
    /// <summary>
    /// 图片上传接口返回
    /// </summary>
    public class BaseImgModel
    {
        public ImgResult result { get; set; }

        public class ImgResult
        {
            public string data { get; set; }
        }
    }

    /// <summary>
    /// 服务器令牌接口返回
    /// </summary>
    public class GetToken_model
    {
        public string state { get; set; }
        public string data { get; set; }
        public string msg { get; set; }
    }

    /// <summary>
    /// shopee 图片上传返回（image/upload）
    /// </summary>
    public class shopeeimginfo
    {
        public class Rootobject
        {
            public Image[] images { get; set; }
            public string request_id { get; set; }
        }

        public class Image
        {
            public string image_url { get; set; }
            public string shopee_image_url { get; set; }
        }
    }
}
