/*
 * Describes one shop style with plain properties: id, name, sample picture path, an int IsDefault,
 * version text, CrateTime and a template path.
 */
using System;

namespace QuameLor.Model.SystemInfo
{
    /// <summary>
    /// 商城风格
    /// </summary>
    public class ShopStyle
    {
        public int id { get; set; }
        public string Name { get; set; }
        public string SampleMapPath { get; set; }
        public int IsDefault { get; set; }
        public string Version { get; set; }
        public DateTime CrateTime { get; set; }
        public string TemplatePath { get; set; }
    }
}
