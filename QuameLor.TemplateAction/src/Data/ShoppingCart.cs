/*
 * Supplies shopping-cart data: a member's saved delivery addresses, a readable region name joined
 * from three region ids, and a fixed list of delivery-time choices.
 */
using System;

namespace QuameLor.TemplateAction.Data
{
    using QuameLor.Common;
    using QuameLor.Model.Shop;
    using QuameLor.BLL.Shop;
    using QuameLor.Model.SystemInfo;
    using QuameLor.BLL.SystemInfo;
    using QuameLor.BLL.Member;
    using System.Collections.Generic;
    using QuameLor.Model.Member;
    using System.Net.Mail;
    using QuameLor.Web.UI;

    /// <summary>
    /// 购物车资料库
    /// </summary>
    public class ShoppingCart
    {

        /// <summary>
        /// 读取收货人地址
        /// </summary>
        public List<QuameLor.Model.Member.ReceAddress> GetReceAddress(int MemeberId)
        {           
            // The member id is appended to a " uid=" condition string that is passed to GetAll.
            return new QuameLor.BLL.Member.ReceAddress().GetAll(" uid=" + MemeberId.ToString());
        }

        /// <summary>
        /// 配送到指定地址
        /// </summary>
        /// <param name="province">省份</param>
        /// <param name="city">城市</param>
        /// <param name="area">地区</param>
        /// <param name="separater">分隔符</param>
        /// <returns></returns>
        public string GetAddress(string province, string city, string area,string separater)
        {
            // All three ids must be non-empty, or an empty string is returned. Each must parse as
            // Int32, otherwise Convert throws FormatException.
            if (!string.IsNullOrEmpty(province) && !string.IsNullOrEmpty(city) && !string.IsNullOrEmpty(area))
            {
                string Dstination = string.Empty;
                QuameLor.BLL.SystemInfo.Provinces provinces = new QuameLor.BLL.SystemInfo.Provinces();
                QuameLor.Model.SystemInfo.Provinces model= new QuameLor.Model.SystemInfo.Provinces();
                model = provinces.GetModel(Convert.ToInt32(province));
                     
                if (model!=null)
                {
                    // Each region found adds its CityName. A missing record is skipped along with
                    // its separator, so ids for A, missing, C with "-" give "A-C".
                    Dstination = Dstination + model.CityName + separater;
                }
                model = provinces.GetModel(Convert.ToInt32(city));
                if (model != null)
                {
                    Dstination= Dstination + model.CityName + separater;
                }
                model = provinces.GetModel(Convert.ToInt32(area));
                if (model != null)
                {
                    // The area name gets no trailing separator; if the area record is missing, the
                    // result ends with one, e.g. "A-B-".
                    Dstination = Dstination + model.CityName;
                }
                return Dstination;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Static, so every caller shares this one array of four fixed delivery-time option texts.
        /// </summary>
        public static string[] DeliverTime =new string[] {"工作日、双休日与假日均可送货","只有双休日、假日送货（工作日不用送货）","只有工作日送货（双休日、假日不用送）    写字楼/商用地址客户选择","学校地址（该地址白天没人，请尽量安排其他时间送货）    特别安排可能超出预计送货天数"};

    }
}
