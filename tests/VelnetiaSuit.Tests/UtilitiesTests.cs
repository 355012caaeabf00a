/*
 * Unit tests for the utility helpers: text-to-value conversion, JSON and XML readers, collection
 * helpers, DynamicItemList, the XML cache files, XML serialization into typed mappings, the
 * Converter family and the email pattern. Nothing here touches the database. Files go under fresh
 * temp folders from TempPath, or under random bare names in the working directory that the
 * creating test deletes again. Many helpers are expected to return a default, null or false
 * instead of throwing, and the tests pin down which cases do throw GJException and with what type
 * or message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using Velnetia.Suit.Common;
using Velnetia.Suit.Utilities;
using Velnetia.Suit.Utilities.Converts;
using Velnetia.Suit.Utilities.Entities;
using Velnetia.Suit.Utilities.Exceptions;
using Velnetia.Suit.Utilities.Helpers;
using Velnetia.Suit.Utilities.Mappings;
using Velnetia.Suit.Utilities.Regulars;
using Xunit;

namespace VelnetiaSuit.Tests
{
    public class UtilitiesTests
    {
        private static string TempPath(string name)
        {
            // The random folder and "sub" are both new, so any helper that saves to this path has
            // to create two missing directories.
            return Path.Combine(Path.GetTempPath(), "velnetia-" + Guid.NewGuid().ToString("N"), "sub", name);
        }

        [Fact]
        public void StringHelper_TurnsTextIntoTypedValues()
        {
            int i;
            Assert.True(StringHelper.TryGetValue("42", out i));
            Assert.Equal(42, i);
            Assert.Equal(1.5m, StringHelper.GetValue("1.5", 0m));
            Assert.True(StringHelper.GetValue("True", false));
            Assert.Equal(2.5f, StringHelper.GetValue("2.5", 0f));
            Assert.Equal(3.25d, StringHelper.GetValue("3.25", 0d));
            // The text uses a space between date and time, and it must parse to exactly this
            // value.
            Assert.Equal(new DateTime(2020, 1, 2, 3, 4, 5), StringHelper.GetValue("2020-01-02 03:04:05", DateTime.MinValue));
            Assert.Equal("abc", StringHelper.GetValue("abc", "x"));
            Assert.Equal(7, StringHelper.GetValue<JObject>("{\"a\":7}", null).Value<int>("a"));
            // A failed parse falls through to JSON, which refuses it, so the default comes back.
            Assert.Equal(-1, StringHelper.GetValue("abc", -1));
            // Whitespace-only text gives the default without any parse being attempted.
            Assert.Equal("x", StringHelper.GetValue("  ", "x"));
            Assert.Equal(5, StringHelper.GetObjectValue(5, 0));
            // GetObjectValue returns a value already of the target type as is and converts a
            // string such as "6".
            Assert.Equal(6, StringHelper.GetObjectValue("6", 0));
            Assert.Equal(9, StringHelper.GetObjectValue<int>(null, 9));
            // Empty and unparsable parts are dropped instead of failing the whole list: "1,,x,2"
            // gives 1 and 2.
            Assert.Equal(new List<int> { 1, 2 }, StringHelper.ToList<int>("1,,x,2", ','));
            Assert.Equal("1-2", StringHelper.Join("-", new List<int> { 1, 2 }));
            Assert.Equal("a-b", StringHelper.Join("-", new List<string> { "a", "b" }));
            Assert.True(StringHelper.IsEmpty(null));
            Assert.False(StringHelper.IsEmpty(" a "));
            Assert.True(StringHelper.EqualsIgnoreCase("ABC", "abc"));
            // Two nulls count as equal, but null against text does not.
            Assert.True(StringHelper.EqualsIgnoreCase(null, null));
            Assert.False(StringHelper.EqualsIgnoreCase("a", null));
        }

        [Fact]
        public void StringHelper_GetTimeConsuming_WritesTheDuration()
        {
            var start = new DateTime(2020, 1, 1);
            // 400 days plus 2h3m4s reads as 1 year of 365 days and 35 days, then hours, minutes
            // and seconds. Units that are zero, such as milliseconds here, are left out.
            Assert.Equal("1年35天2小时3分4秒", StringHelper.GetTimeConsuming(start, start.AddDays(400).AddHours(2).AddMinutes(3).AddSeconds(4)));
            // The 3120 ms split into 3 seconds and 120 milliseconds, again with no zero units.
            Assert.Equal("3秒120毫秒", StringHelper.GetTimeConsuming(start, start.AddMilliseconds(3120)));
            // A negative span gives a fixed text instead of a duration.
            Assert.Equal("不可能呀,须测天堑逆时空", StringHelper.GetTimeConsuming(start, start.AddSeconds(-1)));
        }

        [Fact]
        public void JsonHelper_ReadsObjectsArraysAndValues()
        {
            JObject jobj = JsonHelper.GetJObject("{\"n\":3,\"s\":\"x\"}");
            Assert.Equal(3, JsonHelper.GetValue(jobj, "n", 0));
            Assert.Equal(0, JsonHelper.GetValue(jobj, "missing", 0));
            // A missing key and a value that cannot become an int both give the default.
            Assert.Equal(-1, JsonHelper.GetValue(jobj, "s", -1));
            string s;
            Assert.True(JsonHelper.TryGetValue(jobj, "s", out s));
            Assert.Equal("x", s);
            Assert.Equal(2, JsonHelper.GetJArray("[1,2]").Count);
            JObject o;
            JArray a;
            Assert.True(JsonHelper.TryGetJObject("{}", out o));
            // The Try methods return false on a wrong JSON kind or broken text and set the out
            // value to null, while GetJObject on an array throws.
            Assert.False(JsonHelper.TryGetJObject("[1]", out o));
            Assert.Null(o);
            Assert.True(JsonHelper.TryGetJArray("[1]", out a));
            Assert.False(JsonHelper.TryGetJArray("{", out a));
            Assert.ThrowsAny<Exception>(() => JsonHelper.GetJObject("[1]"));
        }

        [Fact]
        public void XmlElementHelper_ReadsKeyValuesAndChildren()
        {
            var element = XmlElementHelper.GetXmlElement("<r id=\"1\" ID=\"2\"><id>3</id><name>n</name><Name>m</Name><box><x/></box></r>");
            var values = XmlElementHelper.GetKeyValues(element);
            // Attributes and leaf child elements are gathered, and a key differing only in case
            // counts once. The attribute id="1" wins over the child value 3, and box has a child
            // element, so it is not included.
            Assert.Equal(new[] { "id", "name" }, values.Keys.ToArray());
            Assert.Equal("1", values["id"]);
            Assert.Equal("n", values["name"]);
            // With false only one entry is expected.
            Assert.Single(XmlElementHelper.GetKeyValues(element, false));
            // The child name is matched without regard to case.
            Assert.Equal("box", XmlElementHelper.FirstOrDefaultChild(element, "BOX").Name);
            Assert.Null(XmlElementHelper.FirstOrDefaultChild(element, "none"));
            // Unclosed XML gives null instead of throwing, and the Try form reports it as false.
            Assert.Null(XmlElementHelper.GetXmlElement("<r>"));
            System.Xml.XmlElement parsed;
            Assert.True(XmlElementHelper.TryGetXmlElement("<a/>", out parsed));
            Assert.False(XmlElementHelper.TryGetXmlElement("", out parsed));
            Assert.False(XmlElementHelper.TryGetXmlElement("<a>", out parsed));
        }

        [Fact]
        public void CollectionHelper_SortsCountsAndLooksUp()
        {
            // Both sorts keep duplicates.
            Assert.Equal(new List<int> { 1, 2, 2, 3 }, CollectionHelper.SortAsc(new List<int> { 3, 2, 1, 2 }));
            Assert.Equal(new List<int> { 3, 2, 2, 1 }, CollectionHelper.SortDesc(new List<int> { 2, 3, 1, 2 }));
            Assert.Equal(2, CollectionHelper.Count(new ArrayList { "a", "b", "a" }, "a"));
            // Items of another type are skipped rather than causing an exception.
            Assert.Equal(new ArrayList { "a", "b" }, CollectionHelper.Cast<string>(new ArrayList { "a", 1, "b" }));
            Assert.Equal("a", CollectionHelper.FirstOrDefault<string>(new ArrayList { "a", "b" }));
            Assert.Null(CollectionHelper.FirstOrDefault<string>(null));
            // The function is called with 4, and its result of 5 comes back.
            Assert.Equal(5, CollectionHelper.SingleOrDefault<int>(new Func<int, int>(x => x + 1), 4));
            var dic = new Dictionary<string, int> { { "One", 1 }, { "Two", 1 } };
            Assert.Equal(new List<string> { "One", "Two" }, CollectionHelper.ToKeyList<string>(dic));
            Assert.Equal(new List<int> { 1, 1 }, CollectionHelper.ToValueList<int>(dic));
            // With true, each repeated value is kept only once.
            Assert.Equal(new List<int> { 1 }, CollectionHelper.ToValueList<int>(dic, true));
            Assert.True(CollectionHelper.ContainsKeyIgnoreCase(dic, "one"));
            Assert.False(CollectionHelper.ContainsKeyIgnoreCase(dic, "three"));
            Assert.True(CollectionHelper.ContainsIgnoreCase(new[] { "A", "b" }, "a"));
            Assert.False(CollectionHelper.ContainsIgnoreCase(new[] { "A" }, "c"));
        }

        [Fact]
        public void CollectionHelper_SortsListsLongerThanAShortIndex()
        {
            // 40002 items is more than a short can index (32767). Skip(39999) leaves the last
            // three, which must be 0, 1 and 2 once the 2 and 1 are sorted in.
            var source = Enumerable.Repeat(0, 40000).ToList();
            source.Add(2);
            source.Add(1);
            var asc = CollectionHelper.SortAsc(source);
            Assert.Equal(new[] { 0, 1, 2 }, asc.Skip(39999).ToArray());
            var desc = CollectionHelper.SortDesc(Enumerable.Range(0, 40000).Concat(new[] { -1 }).ToList());
            Assert.Equal(new[] { 39999, -1 }, new[] { desc.First(), desc.Last() });
        }

        [Fact]
        public void CollectionHelper_AggregatesAndRefusesMissingOrInvalidInput()
        {
            // The non-numeric "x" is skipped, so "2" and "4" give an average of 3, a max of 4 and
            // a min of 2.
            Assert.Equal(3d, CollectionHelper.Average(new ArrayList { "2", "x", "4" }));
            Assert.Equal(4d, CollectionHelper.Max(new ArrayList { "2", "x", "4" }));
            Assert.Equal(2d, CollectionHelper.Min(new ArrayList { "2", "x", "4" }));
            // With the true flag, a single value, null or an empty list are accepted, and the
            // empty cases give 0.
            Assert.Equal(7d, CollectionHelper.Max(new ArrayList { "7" }, true));
            Assert.Equal(0d, CollectionHelper.Min(null, true));
            Assert.Equal(new[] { 0d, 0d, 0d }, new[] { CollectionHelper.Average(new ArrayList(), true), CollectionHelper.Max(new ArrayList(), true), CollectionHelper.Min(new ArrayList(), true) });
            // Without the flag, a single value or null throws MissingParameter. With the flag, a
            // list with no numbers throws ErrorParameter.
            var missing = Assert.Throws<GJException>(() => CollectionHelper.Average(new ArrayList { "1" }));
            Assert.Equal(GJExceptionType.ResultCode_MissingParameter, missing.ExceptionType);
            Assert.Equal(GJExceptionType.ResultCode_MissingParameter, Assert.Throws<GJException>(() => CollectionHelper.Min(null)).ExceptionType);
            var invalid = Assert.Throws<GJException>(() => CollectionHelper.Average(new ArrayList { "x" }, true));
            Assert.Equal(GJExceptionType.ResultCode_ErrorParameter, invalid.ExceptionType);
            // Max and Min refuse the same input with different message texts.
            Assert.Equal("hasInvalidParam", Assert.Throws<GJException>(() => CollectionHelper.Max(new ArrayList { "x", "1" })).Message);
            Assert.Equal("paramInvalid", Assert.Throws<GJException>(() => CollectionHelper.Min(new ArrayList { "x", "1" })).Message);
        }

        /// <summary>
        /// The list holds a comment node, two items sharing id 1, and a capitalised Item whose
        /// extra attribute no other item has.
        /// </summary>
        private const string ListXml = "<data><list><item id=\"1\" name=\"a\"/><!--c--><item id=\"2\" name=\"b\"/><item id=\"1\" name=\"c\"/><Item id=\"3\" extra=\"x\"/></list></data>";

        [Fact]
        public void DynamicItemList_ReadsItemsAndWritesThemBack()
        {
            var root = XmlElementHelper.GetXmlElement(ListXml);
            // A backslash path is accepted like a slash. Items sharing the key id keep only the
            // first, the capitalised Item is matched, and its missing name reads as an empty
            // string.
            var list = new DynamicItemList(root, "list\\item", new List<string> { "id" });
            Assert.Equal(new[] { "a", "b", "" }, list.Select(i => i.GetStringValue("name")).ToArray());
            // Properties is the union of attribute names in first-seen order.
            Assert.Equal(new[] { "id", "name", "extra" }, list.Properties.ToArray());

            var reversed = new DynamicItemList(root, "list/item", new List<string> { "id" }, true);
            // Reversing happens before the duplicates are removed: the reversed order is 3, 1(c),
            // 2, 1(a), so the later id 1 with name c is kept.
            Assert.Equal(new[] { "3", "1", "2" }, reversed.Select(i => i.GetStringValue("id")).ToArray());
            Assert.Equal("c", reversed[1].GetStringValue("name"));

            // With no key list, nothing is removed and all four items stay.
            var all = new DynamicItemList(root, "list/item");
            Assert.Equal(4, all.Count);
            // Append reads items from another element with the same path and adds them at the end,
            // at index 4.
            all.Append(XmlElementHelper.GetXmlElement("<data><list><item id=\"9\"/></list></data>"), "list/item");
            Assert.Equal("9", all[4].GetStringValue("id"));

            var written = list.CreateXmlElement();
            // Writing rebuilds the path under a new root element. Each item keeps only the
            // attributes it has, so item 3 has no empty name.
            Assert.Equal("<root><list><item id=\"1\" name=\"a\" /><item id=\"2\" name=\"b\" /><item id=\"3\" extra=\"x\" /></list></root>", written.OuterXml);
            Assert.Equal(3, new DynamicItemList(written, "list/item").Count);

            var quoted = new DynamicItemList(XmlElementHelper.GetXmlElement("<data><rows><item id=\"1\" name=\"A &amp; B\" /><item id=\"2\" note=\"say &quot;hi&quot;\" /></rows></data>"), "rows/item");
            // The round trip must escape and unescape the ampersand and the quotes, and a missing
            // attribute still reads as an empty string.
            var reread = new DynamicItemList(quoted.CreateXmlElement(), "rows/item");
            Assert.Equal(new[] { "A & B", "" }, reread.Select(i => i.GetStringValue("name")).ToArray());
            Assert.Equal(new[] { "", "say \"hi\"" }, reread.Select(i => i.GetStringValue("note")).ToArray());
        }

        [Fact]
        public void DynamicItemList_RefusesBadPathsAndEmptyLists()
        {
            var root = XmlElementHelper.GetXmlElement(ListXml);
            Assert.Equal("dynamicDataItemPathError[none/item]", Assert.Throws<GJException>(() => new DynamicItemList(root, "none/item")).Message);
            Assert.Equal("dataItemPathIsNull", Assert.Throws<GJException>(() => new DynamicItemList(root, null)).Message);
            Assert.Equal("InputXmlElementIsNull", Assert.Throws<GJException>(() => new DynamicItemList(null, "list/item")).Message);
            // A one-step path with no matching element also throws.
            Assert.Throws<GJException>(() => new DynamicItemList(XmlElementHelper.GetXmlElement("<data/>"), "item"));
            // An empty list built with no path fails on write with a path error, while a path
            // matching nothing fails with the empty-list message.
            Assert.Equal("DynamicDataItemPathError", Assert.Throws<GJException>(() => new DynamicItemList().CreateXmlElement()).Message);
            Assert.Equal("DynamicListISNullOrEmpty", Assert.Throws<GJException>(() => new DynamicItemList(root, "list/none").CreateXmlElement()).Message);
        }

        [Fact]
        public void FileHelper_KeepsXmlEncryptedInTheCache()
        {
            var element = XmlElementHelper.GetXmlElement("<cache a=\"1\"><v>值</v></cache>");
            string path = TempPath("cache.dat");
            Assert.True(FileHelper.SaveXmlElementFileToCache(element, path));
            // Saving twice to the same path overwrites the file, and both saves report true.
            Assert.True(FileHelper.SaveXmlElementFileToCache(element, path));
            // The file must not hold the XML text in the clear, yet it must load back to the same
            // OuterXml.
            Assert.DoesNotContain("<cache", File.ReadAllText(path));
            Assert.Equal(element.OuterXml, FileHelper.LoadXmlElementFromCacheFile(path).OuterXml);
            string saved = FileHelper.GetCacheStringForSave(element);
            // The string form equals the file contents, so saving the same element twice gives the
            // same text each time.
            Assert.Equal(File.ReadAllText(path), saved);
            Assert.Equal(element.OuterXml, FileHelper.LoadXmlElementFromCacheString(saved).OuterXml);
            Assert.False(FileHelper.SaveXmlElementFileToCache(null, path));
            string bareName = "velnetia-" + Guid.NewGuid().ToString("N") + ".dat";
            // A bare file name is saved relative to the working directory and is removed again
            // below.
            Assert.True(FileHelper.SaveXmlElementFileToCache(element, bareName));
            Assert.Equal(element.OuterXml, FileHelper.LoadXmlElementFromCacheFile(bareName).OuterXml);
            Assert.True(FileHelper.DeleteFile(bareName));
            Assert.True(FileHelper.DeleteFile(path));
            // Deleting a file that is already gone returns false instead of throwing, and loading
            // it gives null.
            Assert.False(FileHelper.DeleteFile(path));
            Assert.Null(FileHelper.LoadXmlElementFromCacheFile(path));
            File.WriteAllText(path, "<cache/>");
            // Plain XML that was not written in the cache format also loads as null.
            Assert.Null(FileHelper.LoadXmlElementFromCacheFile(path));
        }

        [Fact]
        public void SerializerHelper_RoundTripsTextFilesAndBinary()
        {
            var detail = new ProductGaoYongDetail { code = "编码1", tp = 2 };
            string xml = SerializerHelper.Serialize<ProductGaoYongDetail>(detail);
            Assert.Equal("编码1", SerializerHelper.Deserialize<ProductGaoYongDetail>(xml).code);
            string text;
            Assert.True(SerializerHelper.Serialize(detail, out text));
            Assert.False(SerializerHelper.Serialize(null, out text));
            // An object of another type gives an empty string instead of throwing.
            Assert.Equal("", SerializerHelper.Serialize<ProductGaoYongDetail>(new object()));
            // Broken XML gives null on deserialize.
            Assert.Null(SerializerHelper.Deserialize<ProductGaoYongDetail>("<x"));
            string path = TempPath("detail.xml");
            Assert.True(SerializerHelper.SerializeToFile(detail, path));
            Assert.Equal("编码1", SerializerHelper.DeserializeFromFile<ProductGaoYongDetail>(path).code);
            string bareName = "velnetia-" + Guid.NewGuid().ToString("N") + ".xml";
            Assert.True(SerializerHelper.SerializeToFile(detail, bareName));
            Assert.Equal(2, SerializerHelper.DeserializeFromFile<ProductGaoYongDetail>(bareName).tp);
            File.Delete(bareName);
            Assert.Null(SerializerHelper.DeserializeFromFile<ProductGaoYongDetail>(path + ".missing"));
            // An empty path makes SerializeToFile return false.
            Assert.False(SerializerHelper.SerializeToFile(detail, ""));
            // The binary form is BinaryFormatter output wrapped in Base64, so it reads back with a
            // plain BinaryFormatter.
            var bytes = Convert.FromBase64String(SerializerHelper.BinarySerialize(new List<int> { 4 }));
            Assert.Equal(new List<int> { 4 }, new BinaryFormatter().Deserialize(new MemoryStream(bytes)));
        }

        [Fact]
        public void SerializerHelper_ReadsManifestsScriptsAndProductDetails()
        {
            var update = SerializerHelper.Deserialize<UpdateRootMapping>(
                "<updateroot productname=\"p\"><update remark=\"r\"><isupdateclientservice>true</isupdateclientservice><version>1.2</version><md5>m</md5></update><update/></updateroot>");
            Assert.Equal("p", update.ProductName);
            Assert.Equal(2, update.UpdateList.Count);
            Assert.True(update.UpdateList[0].IsUpdateClientService);
            Assert.Equal("1.2", update.UpdateList[0].Version.Value);
            Assert.Equal("m", update.UpdateList[0].Md5.Value);
            Assert.Null(update.UpdateList[1].Version);

            var script = SerializerHelper.Deserialize<ScriptRootMapping>(
                "<scriptroot scriptname=\"s\"><group><script remark=\"one\">select 1</script><script>select 2</script>" +
                "<copyscript table=\"t\" minidfrom=\"5\" delbeforecopy=\"true\">a,b</copyscript></group><group/></scriptroot>");
            Assert.Equal(2, script.Groups.Count);
            Assert.Equal(new[] { "select 1", "select 2" }, script.Groups[0].Scripts.Select(s => s.Script).ToArray());
            Assert.Equal("one", script.Groups[0].Scripts[0].Remark);
            var copy = script.Groups[0].CopyScripts.Single();
            Assert.Equal(5, copy.MinIdFrom);
            Assert.True(copy.DelBeforeCopy);
            Assert.Equal("a,b", copy.Fields);
            Assert.Empty(script.Groups[1].Scripts);

            var detail = SerializerHelper.Deserialize<ProductGaoYongDetail>("<GaoYongDetail code=\"c\" tp=\"3\" start=\"2020-05-06T00:00:00\"/>");
            Assert.Equal("c", detail.code);
            Assert.Equal(3, detail.tp);
            Assert.Equal(new DateTime(2020, 5, 6), detail.start);
            // A tp value that is not a number makes the whole result null.
            Assert.Null(SerializerHelper.Deserialize<ProductGaoYongDetail>("<GaoYongDetail tp=\"x\"/>"));
        }

        [Fact]
        public void Converter_ConvertsEnumsConvertiblesAndConstructedValues()
        {
            Converter enumConverter = Converter.GetConverter(typeof(DayOfWeek));
            Assert.IsType<EnumConverter>(enumConverter);
            Assert.Equal(DayOfWeek.Friday, enumConverter.ConvertFrom("Friday"));
            Assert.Equal("Friday", enumConverter.ConvertTo(DayOfWeek.Friday));
            // Empty text gives the enum's zero value, Sunday, and null gives 0 for int.
            Assert.Equal(DayOfWeek.Sunday, enumConverter.ConvertFrom(""));

            Converter intConverter = Converter.GetConverter(typeof(int));
            Assert.IsType<ConvertibleConverter>(intConverter);
            Assert.Equal(42, intConverter.ConvertFrom("42"));
            Assert.Equal("42", intConverter.ConvertTo(42));
            Assert.Equal(0, intConverter.ConvertFrom(null));

            Converter versionConverter = Converter.GetConverter(typeof(Version));
            Assert.IsType<ConstructorConverter>(versionConverter);
            var version = (Version)versionConverter.ConvertFrom("1.2.3");
            Assert.Equal(new Version(1, 2, 3), version);
            Assert.Equal("1.2.3", versionConverter.ConvertTo(version));
            // ConvertTo(null) followed by ConvertFrom gives null again for a constructed type.
            Assert.Null(versionConverter.ConvertFrom(versionConverter.ConvertTo(null)));
        }

        [Fact]
        public void EmailValidateExpression_AcceptsAndRefusesAsDocumented()
        {
            // Dotted and hyphenated local parts, subdomains and a bracketed IP address are
            // accepted.
            foreach (var ok in new[] { "a.b-c@mail.example.com", "x@[127.0.0.1]", "x@host.cn" })
            {
                Assert.Matches(ValidateExpression.EmailValidateExpression, ok);
            }
            // Refused are a domain with no dot, a space, an empty local part, and one-letter or
            // five-letter top-level parts. The two- and three-letter parts above are accepted.
            foreach (var bad in new[] { "a@b", "a@b.abcde", "a b@c.com", "@c.com", "a@b.c" })
            {
                Assert.DoesNotMatch(ValidateExpression.EmailValidateExpression, bad);
            }
        }
    }
}
