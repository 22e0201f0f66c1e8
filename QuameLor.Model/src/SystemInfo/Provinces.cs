/*
 * Holds a single city name string and has no other data or logic.
 */
using System;

namespace QuameLor.Model.SystemInfo
{
    /// <summary>
    /// 省市地区
    /// </summary>
    public class Provinces
    {
        public string CityName { get; set; }
    }
}
