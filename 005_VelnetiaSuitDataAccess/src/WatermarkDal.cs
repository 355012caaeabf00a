/*
 * Builds a user's watermark template data from several lookup tables, which are loaded in a fixed
 * order. Template items are read first and linked to their base items. Templates are read next and
 * given a color system, their base template's items and their own items, and categories are read
 * separately. The main list query then turns each row into a WatermarkRef that points at these
 * shared objects and sorts it into the system or the user list. Each call of loadWatermarkData
 * runs every loader again.
 */
using System.Collections.Generic;
using System.Data;
using Velnetia.Suit.Utilities;
using Velnetia.Suit.Entity;
using System.Data.Common;
using Velnetia.Suit.DbCommon;
using ResourceStrings;

namespace Velnetia.Suit.DataAccess
{
    /// <summary>
    /// 水印模版数据访问类
    /// </summary>
    public class WatermarkDal : DataAccessBase
    {
        #region 查询
        /// <summary>
        /// 查询用户的水印局部模版数据
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        public WatermarkData loadWatermarkData(int userID) {
            // Rows with UserId 1 and rows of userID are collected; every row is still resolved, so a
            // bad category or template id on any row throws even if that row is not kept.
            WatermarkData data = new WatermarkData();

            //1、加载水印公共信息
            //1.1、加载水印模版素材
            Dictionary<int, WatermarkTemplateItem> dicItems = loadWatermarkTemplateItems();
            //1.2、加载水印局部模版索引
            Dictionary<int, WatermarkTemplate> dicTemplates = loadWatermarkTemplates(dicItems);
            //1.3、加载水印局部模版类目
            Dictionary<int, WatermarkCategory> dicCategorys = loadWatermarkCategorys();

            //2、加载用户局部模版数据
            string cmdText = Fac.GetSqlStr("watermark_list");
            // The query gets no parameters, so the rows of every user are read and the filtering
            // happens in the loop below. Only the first result table is used.
            DataTable dt = this.Query(cmdText, new DbParameter[0]).Tables[0];
            foreach (DataRow row in dt.Rows) {
                WatermarkRef item = new WatermarkRef();
                item.RefID = GetIntValue(row, "refid");
                item.Name = GetStringValue(row, "name");
                item.UserId = GetIntValue(row, "userid");
                item.DisplayIndex = GetIntValue(row, "displayindex");

                int categoryID = GetIntValue(row, "categoryid");
                // Category and Template are the instances held in the maps, so several refs with
                // the same id point at one shared object.
                item.Category = dicCategorys[categoryID];

                int tempId = GetIntValue(row, "templateid");
                item.Template = dicTemplates[tempId];

                item.Visible = GetBoolValue(row, "visible");

                //活动图标素材和文本素材更新
                int tid = GetIntValue(row, "activityimgitem");
                // A missing activity item is tolerated, unlike a missing category or template. The
                // property keeps whatever the WatermarkRef constructor gave it, for example when
                // activityimgitem is 0 and no item has that ID.
                if (dicItems.ContainsKey(tid)) {
                    item.ActivityImgItem = dicItems[tid];
                }
                tid = GetIntValue(row, "activitytextitem");
                if (dicItems.ContainsKey(tid)) {
                    item.ActivityTextItem = dicItems[tid];
                }
                item.ActivityPosition = GetIntValue(row, "activityposition");

                // UserId 1 marks a system-provided template; rows of userID are the user's own, and
                // rows of other users are read but not returned.
                if (item.UserId == 1) {
                    data.SystemTemplates.Add(item);
                } else if (item.UserId == userID) {
                    data.UserTemplates.Add(item);
                }
            }

            return data;
        }

        /// <summary>
        /// 加载水印局部模版列表
        /// </summary>
        /// <returns></returns>
        private Dictionary<int, WatermarkTemplate> loadWatermarkTemplates(Dictionary<int, WatermarkTemplateItem> dicItems) {
            // The items must already be loaded and linked, because each template collects them
            // below. The returned map is keyed by template ID, and a later row with a repeated ID
            // replaces the earlier one.
            List<WatermarkTemplate> list = GetList<WatermarkTemplate>(1, null, null, "watermarktemplate_list", StringTable.Get(13128));
            Dictionary<int, WatermarkTemplate> dicTemplates = new Dictionary<int, WatermarkTemplate>();
            Dictionary<int, WatermarkColorSystem> dicColorSystems = loadWatermarkColorSystems();
            for (int i = 0; i < list.Count; i++) {
                WatermarkTemplate item = list[i];
                dicTemplates[item.ID] = item;

                //颜色索引更新
                if (dicColorSystems.ContainsKey(item.Color)) {
                    item.ColorData = dicColorSystems[item.Color];
                }

                //基础模版素材更新
                if (item.BaseTemplateId > 0 && dicTemplates.ContainsKey(item.BaseTemplateId)) {
                    WatermarkTemplate baseTemplate = dicTemplates[item.BaseTemplateId];
                    // Inherited items are added before the template's own items, so Items lists
                    // the base's entries first.
                    item.Items.AddRange(baseTemplate.Items);
                }

                //模版素材更新
                foreach (int tid in dicItems.Keys) {
                    WatermarkTemplateItem wtiItem = dicItems[tid];
                    if (wtiItem.TemplateID == item.ID) {
                        item.Items.Add(wtiItem);
                    }
                }
            }
            return dicTemplates;
        }

        /// <summary>
        /// 加载水印局部素材列表
        /// </summary>
        private Dictionary<int, WatermarkTemplateItem> loadWatermarkTemplateItems()
        {
            List<WatermarkTemplateItem> list = GetList<WatermarkTemplateItem>(1, null, null, "watermarktemplateitem_list", StringTable.Get(13236));
            Dictionary<int, WatermarkTemplateItem> dicItems = new Dictionary<int, WatermarkTemplateItem>();
            for (int i = 0; i < list.Count; i++)
            {
                WatermarkTemplateItem item = list[i];
                // A repeated item ID keeps the last row in the map.
                dicItems[list[i].ID] = item;

                //基础素材更新
                if (item.BaseItemID > 0 && dicItems.ContainsKey(item.BaseItemID)) {
                    WatermarkTemplateItem baseItem = dicItems[item.BaseItemID];
                    item.Supply(baseItem);
                }
            }
            return dicItems;
        }

        /// <summary>
        /// 加载水印局部模版颜色系统列表
        /// </summary>
        private Dictionary<int, WatermarkColorSystem> loadWatermarkColorSystems() {
            List<WatermarkColorSystem> list = GetList<WatermarkColorSystem>(1, null, null, "watermarkcolor_list", StringTable.Get(13344));
            Dictionary<int, WatermarkColorSystem> dic = new Dictionary<int, WatermarkColorSystem>();
            foreach (WatermarkColorSystem item in list) {
                // A repeated color system ID keeps the last row.
                dic[item.ID] = item;
            }
            return dic;
        }

        /// <summary>
        /// 加载水印局部模版类目列表
        /// </summary>
        private Dictionary<int, WatermarkCategory> loadWatermarkCategorys()
        {
            List<WatermarkCategory> list = GetList<WatermarkCategory>(1, null, null, "watermarkcategory_list", StringTable.Get(13444));
            Dictionary<int, WatermarkCategory> dic = new Dictionary<int, WatermarkCategory>();
            foreach (WatermarkCategory item in list)
            {
                // A repeated category ID keeps the last row.
                dic[item.ID] = item;
            }
            return dic;
        }
        #endregion
    }
}
