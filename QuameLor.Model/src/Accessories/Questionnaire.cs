/*
 * Holds one questionnaire's settings; all fields are plain get/set properties with default values
 * until set.
 */
using System;

namespace QuameLor.Model.Accessories
{
    /// <summary>
    /// 调查问卷
    /// </summary>
    public class Questionnaire
    {
        public int Questid { get; set; }
        public string Questname { get; set; }
        public string Questdescribe { get; set; }
        public int Questiphand { get; set; }
        public int Questvote { get; set; }
        /// <summary>
        /// Questpwd is a plain string with no hashing or checks in this type.
        /// </summary>
        public string Questpwd { get; set; }
        public int Questway { get; set; }
        /// <summary>
        /// Questendtime is non-nullable, so an unset value reads as DateTime.MinValue rather than
        /// null.
        /// </summary>
        public DateTime Questendtime { get; set; }
        public string Questrowform { get; set; }
        public int Questappearance { get; set; }
    }
}
