/*
 * Plain data holder for one model entry: int Id, MouldType and Stat, plus name, description and
 * web page path strings.
 */
using System;

namespace QuameLor.Model.SystemInfo
{
    /// <summary>
    /// 模型信息
    /// </summary>
    public class MouldInfo
    {
        public int Id { get; set; }
        public int MouldType { get; set; }
        public string Name { get; set; }
        public int Stat { get; set; }
        public string Description { get; set; }
        public string WebPagePath { get; set; }
    }
}
