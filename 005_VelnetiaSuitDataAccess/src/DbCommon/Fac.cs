/*
 * Holds fixed SQL select statements keyed by name, read by DataAccessBase.GetList through
 * GetSqlStr. The template, template-item, colour and category statements select columns named like
 * the properties of WatermarkTemplate, WatermarkTemplateItem, WatermarkColorSystem and
 * WatermarkCategory, so DbFactory.ToEntity can fill them.
 */
using System.Collections.Generic;

namespace Velnetia.Suit.DbCommon
{
    /// <summary>
    /// 按键保存的SQL语句
    /// </summary>
    public static class Fac
    {
        /// <summary>
        /// The template and item statements order by ID, so their rows come back in a stable order;
        /// the other three have no order by.
        /// </summary>
        private static readonly Dictionary<string, string> statements = new Dictionary<string, string>
        {
            { "watermark_list", "select refid, name, userid, displayindex, categoryid, templateid, visible, activityimgitem, activitytextitem, activityposition from tb_WatermarkRef" },
            { "watermarktemplate_list", "select ID, Color, BaseTemplateId from tb_WatermarkTemplate order by ID" },
            { "watermarktemplateitem_list", "select ID, TemplateID, BaseItemID, Content from tb_WatermarkTemplateItem order by ID" },
            { "watermarkcolor_list", "select ID from tb_WatermarkColor" },
            { "watermarkcategory_list", "select ID from tb_WatermarkCategory" }
        };

        /// <summary>
        /// 获取指定键的语句
        /// </summary>
        public static string GetSqlStr(string key)
        {
            // Keys must match exactly, case included; an unknown key throws KeyNotFoundException.
            return statements[key];
        }
    }
}
