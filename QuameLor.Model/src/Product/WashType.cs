/*
 * Holds one washing method with a name, icon path, remark, sort position and integer state.
 */
using System;

namespace QuameLor.Model.Product
{
    /// <summary>
    /// 洗涤方式
    /// </summary>
    public class WashType
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string IconPath { get; set; }
        public string Remark { get; set; }
        public int Sort { get; set; }
        public int State { get; set; }
    }
}
