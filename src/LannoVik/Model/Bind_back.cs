namespace LannoVik.Model
{
    /// <summary>
    /// 绑定接口返回
    /// </summary>
    public class Bind_back
    {
        public string state { get; set; }
        public string msg { get; set; }
    }
}

namespace Tjj.Model
{
    /// <summary>
    /// 试用接口返回
    /// </summary>
    public class shiyongmodel
    {
        public int state { get; set; }
        public string msg { get; set; }
    }
}
