/*
 * Holds one survey question in unchecked properties.
 */
using System;

namespace QuameLor.Model.Accessories
{
    /// <summary>
    /// 调查问题
    /// </summary>
    public class Question
    {
        public int Id { get; set; }
        public int QuestionId { get; set; }
        public string QuestionContent { get; set; }
        public int QuestionType { get; set; }
        /// <summary>
        /// The only property here with an initializer, so it starts as an empty string while the
        /// other strings start as null.
        /// </summary>
        public string QuestionDiscription { get; set; } = string.Empty;
        public int Necessarily { get; set; }
        /// <summary>
        /// Both dates are non-nullable and default to DateTime.MinValue; the type does not check
        /// that the end follows the start.
        /// </summary>
        public DateTime InvestigateStateDate { get; set; }
        public DateTime InvestigateEndDate { get; set; }
        public string Result { get; set; }
        public string QuestionArea { get; set; }
    }
}
