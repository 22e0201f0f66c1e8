/*
 * Describes a free label by its type, name, style content, description, creation time, label type
 * and class, with SQL text held in LabelSql. The nested FreeLablelDBInfo carries a name, text and
 * data type for a table or column.
 */
using System;

namespace QuameLor.Model.Templates
{
    /// <summary>
    /// 自由标签
    /// </summary>
    public class FreeLabel
    {
        public int Id { get; set; }
        public int TypeId { get; set; }
        public string LabelName { get; set; }
        public string StyleContent { get; set; }
        public string Description { get; set; }
        public DateTime CreateTime { get; set; }
        public int LabelType { get; set; }
        public int LabelClass { get; set; }
        public string LabelSql { get; set; }

        /// <summary>
        /// 数据库表或字段
        /// </summary>
        public class FreeLablelDBInfo
        {
            public FreeLablelDBInfo()
            {
            }

            /// <summary>
            /// Copies the three arguments into the properties in order; the parameterless
            /// constructor leaves all three null.
            /// </summary>
            public FreeLablelDBInfo(string name, string text, string dataType)
            {
                Name = name;
                Text = text;
                DataType = dataType;
            }

            public string Name { get; set; }
            public string Text { get; set; }
            public string DataType { get; set; }
        }
    }
}
