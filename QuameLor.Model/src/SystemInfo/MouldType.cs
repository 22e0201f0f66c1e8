/*
 * Plain data holder for a model category with an id, a name, a description and an add time.
 */
using System;

namespace QuameLor.Model.SystemInfo
{
    /// <summary>
    /// 模型类别
    /// </summary>
    public class MouldType
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public DateTime AddTime { get; set; }
    }
}
