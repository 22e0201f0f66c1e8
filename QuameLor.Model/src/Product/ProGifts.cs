/*
 * Carries only an integer state for a gift.
 */
using System;

namespace QuameLor.Model.Product
{
    /// <summary>
    /// 赠品
    /// </summary>
    public class ProGifts
    {
        public int State { get; set; }
    }
}
