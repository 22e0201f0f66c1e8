/*
 * Holds a label category's ID, name, description and creation time as settable properties, with no
 * logic.
 */
using System;

namespace QuameLor.Model.Templates
{
    /// <summary>
    /// 标签类别
    /// </summary>
    public class LabelType
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public DateTime CreatTime { get; set; }
    }
}
