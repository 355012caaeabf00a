/*
 * Refills the watermark tables with fixed rows, then checks what WatermarkDal.loadWatermarkData
 * returns. Fill replaces a table's contents, FillTemplates fills the category, color, template and
 * item tables, and each test fills tb_WatermarkRef after that. The tests share one database, so
 * each test reloads every table it reads.
 */
using System.Collections.Generic;
using System.Linq;
using Velnetia.Suit.DataAccess;
using Velnetia.Suit.DbCommon;
using Velnetia.Suit.Entity;
using Xunit;

namespace VelnetiaSuit.Tests
{
    /// <summary>
    /// Runs against the database that stubs/start-database.sh starts; the watermark tables are refilled here.
    /// </summary>
    public class WatermarkTests
    {
        private static void Fill(string table, string columns, params object[][] rows)
        {
            using (var db = new DbFactory(DbFactory.DefaultConnectionName))
            {
                db.ExecuteNonQuery("delete from " + table, null);
                string[] names = columns.Split(',');
                foreach (object[] row in rows)
                {
                    db.ExecuteNonQuery(string.Format("insert into {0} ({1}) values (@{2})", table, columns, string.Join(",@", names)),
                        names.Select((name, i) => db.CreateDbParameter(name, row[i])).ToArray());
                }
            }
        }

        /// <summary>
        /// Order must match the positions in Refs rows.
        /// </summary>
        private const string RefColumns = "refid,name,userid,displayindex,categoryid,templateid,visible,activityimgitem,activitytextitem,activityposition";

        /// <summary>
        /// Refs 1 and 3 belong to user 1 and ref 2 to user 2; ref 3 is not visible.
        /// </summary>
        private static readonly object[][] Refs =
        {
            new object[] { 1, "a", 1, 5, 1, 2, true, 103, 0, 2 },
            new object[] { 2, "other", 2, 1, 2, 1, true, 0, 0, 0 },
            new object[] { 3, "c", 1, 6, 2, 3, false, 0, 105, 0 },
        };

        private static void FillTemplates()
        {
            Fill("tb_WatermarkCategory", "ID", new object[] { 1 }, new object[] { 2 });
            Fill("tb_WatermarkColor", "ID", new object[] { 10 });
            // Template 2 points at color 99, which has no row, and template 3 uses template 4 as
            // its base.
            Fill("tb_WatermarkTemplate", "ID,Color,BaseTemplateId",
                new object[] { 1, 10, 0 }, new object[] { 2, 99, 1 }, new object[] { 3, 10, 4 }, new object[] { 4, 0, 0 });
            // Items 103 and 105 have TemplateID 0 and are reached only through a ref's activity
            // columns.
            Fill("tb_WatermarkTemplateItem", "ID,TemplateID,BaseItemID,Content",
                new object[] { 100, 1, 0, "base" }, new object[] { 101, 2, 100, null }, new object[] { 102, 2, 0, "own" },
                new object[] { 103, 0, 999, "act" }, new object[] { 104, 1, 105, null }, new object[] { 105, 0, 0, "later" });
        }

        [Fact]
        public void LoadWatermarkData_ReturnsTheSystemRefsAndTheUsersOwnWithTheirTemplates()
        {
            FillTemplates();
            Fill("tb_WatermarkRef", RefColumns, Refs);

            List<WatermarkRef> refs = new WatermarkDal().loadWatermarkData(1).SystemTemplates;
            Assert.Equal(new[] { 1, 3 }, refs.Select(r => r.RefID).ToArray());
            WatermarkRef first = refs[0], second = refs[1];
            Assert.Equal(new object[] { "a", 1, 5, 1, 2, true, 2 },
                new object[] { first.Name, first.UserId, first.DisplayIndex, first.Category.ID, first.Template.ID, first.Visible, first.ActivityPosition });
            // Template 2's items come after its base template 1's items. Item 101 takes "base"
            // from item 100, while item 104 keeps a null content.
            Assert.Equal(new[] { 100, 104, 101, 102 }, first.Template.Items.Select(i => i.ID).ToArray());
            Assert.Equal(new[] { "base", null, "base", "own" }, first.Template.Items.Select(i => i.Content).ToArray());
            Assert.Null(first.Template.ColorData);
            Assert.Equal(103, first.ActivityImgItem.ID);
            Assert.Null(first.ActivityTextItem);

            // Template 3 gets color 10 but no items, since its base template 4 has none.
            Assert.Equal(new object[] { 2, 3, false, 10 }, new object[] { second.Category.ID, second.Template.ID, second.Visible, second.Template.ColorData.ID });
            Assert.Empty(second.Template.Items);
            Assert.Null(second.ActivityImgItem);
            Assert.Equal("later", second.ActivityTextItem.Content);

            // User 2 still sees refs 1 and 3 as system templates, and its own ref 2 appears only
            // under UserTemplates.
            WatermarkData own = new WatermarkDal().loadWatermarkData(2);
            Assert.Equal(new[] { 1, 3 }, own.SystemTemplates.Select(r => r.RefID).ToArray());
            Assert.Equal("other", own.UserTemplates.Single().Name);
        }

        [Fact]
        public void LoadWatermarkData_RefusesARefWhoseCategoryIsMissing()
        {
            FillTemplates();
            // Category 77 has no row, so loading fails even for user 1, who does not own this ref.
            Fill("tb_WatermarkRef", RefColumns, Refs[0], new object[] { 4, "x", 2, 0, 77, 1, true, 0, 0, 0 });
            Assert.Throws<KeyNotFoundException>(() => new WatermarkDal().loadWatermarkData(1));
        }
    }
}
