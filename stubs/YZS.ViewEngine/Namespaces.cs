// Stand-in for the template engine YZS.ViewEngine, written for this project (QuameLor).
// The site imports these two namespaces but uses nothing from them; each holds one placeholder type
// whose name collides with no type the site uses.

namespace YZS.ViewEngine.Framework
{
    /// <summary>
    ///     占位类型：命名空间 YZS.ViewEngine.Framework 只被 using 引用。
    /// </summary>
    public static class YzsFrameworkPlaceholder
    {
    }
}

namespace YZS.Common
{
    /// <summary>
    ///     占位类型：命名空间 YZS.Common 只被 using 引用。
    /// </summary>
    public static class YzsCommonPlaceholder
    {
    }
}
