/*
 * Describes one delivery method with a name, a description, its carriage charge and an integer
 * in-use flag.
 */
using System;

namespace QuameLor.Model.Product
{
    /// <summary>
    /// 配送方式
    /// </summary>
    public class Deliver
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>运费</summary>
        public decimal InceptPrice { get; set; }
        public int IsUsed { get; set; }
    }
}
