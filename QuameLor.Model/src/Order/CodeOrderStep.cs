/*
 * Pairs an order step code with its descriptive text.
 */
using System;

namespace QuameLor.Model.Order
{
    /// <summary>
    /// 订单步骤说明
    /// </summary>
    public class CodeOrderStep
    {
        public string Code { get; set; }
        public string Content { get; set; }
    }
}
