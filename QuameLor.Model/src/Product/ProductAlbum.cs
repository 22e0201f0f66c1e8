/*
 * Holds one album picture for product Productid, with a name, a description, and the stored
 * addresses of the original image and its thumbnail.
 */
using System;

namespace QuameLor.Model.Product
{
    /// <summary>
    /// 商品相册图片
    /// </summary>
    public class ProductAlbum
    {
        public int ID { get; set; }
        public int Productid { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string OriginalAddress { get; set; }
        public string ThumbnailAddress { get; set; }
    }
}
