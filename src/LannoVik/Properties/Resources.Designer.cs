namespace LannoVik.Properties
{
    /// <summary>
    /// 强类型资源类（三个窗口图标，均为空白占位图标）
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal Resources() { }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("LannoVik.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Icon bitbug_favicon => (System.Drawing.Icon)ResourceManager.GetObject("bitbug_favicon");
        internal static System.Drawing.Icon bitbug_favicon_xiaolongxia => (System.Drawing.Icon)ResourceManager.GetObject("bitbug_favicon_xiaolongxia");
        internal static System.Drawing.Icon bitbug_favicon_tjb => (System.Drawing.Icon)ResourceManager.GetObject("bitbug_favicon_tjb");
    }
}

namespace MoGuJie.Properties
{
    /// <summary>
    /// 旧命名空间下的同一资源类
    /// </summary>
    internal class Resources : LannoVik.Properties.Resources { }
}
