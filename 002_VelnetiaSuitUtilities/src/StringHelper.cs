/*
 * Turns strings and objects into typed values and formats a few string results. TryGetValue is the
 * core: GetValue, ToList, TryGetObjectValue and JsonHelper.TryGetValue all route through it. It
 * parses int, decimal, bool, float, double and DateTime directly, passes strings through unchanged
 * and hands any other type to Json.NET. Blank input fails before any parsing happens.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
namespace Velnetia.Suit.Utilities
{
	/// <summary>
	/// 字符串帮助类
	/// </summary>
	public static class StringHelper
	{
		/// <summary>
		/// 比较两个字符串是否相等，忽略大小写
		/// </summary>
		/// <param name="str1"></param>
		/// <param name="str2"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool EqualsIgnoreCase(string str1, string str2)
		{
			// Two nulls, or the same instance, count as equal here before any null check.
			if (str1 == str2)
			{
				return true;
			}
			if (str1 == null || str2 == null)
			{
				return false;
			}
			// ToLower uses the current culture, so the comparison follows that culture's casing
			// rules.
			return str1.ToLower() == str2.ToLower();
		}

		/// <summary>
		/// 判断字符串是不是空字符串,将null,"",以及空格字符识别为一类
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsEmpty(string str)
		{
			if (string.IsNullOrEmpty(str))
			{
				return true;
			}
			// Whitespace-only text such as "   " also counts as empty.
			if (string.IsNullOrEmpty(str.Trim()))
			{
				return true;
			}
			return false;
		}


		/// <summary>
		/// 获取一个泛型值，如果转换失败则是默认值
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="str"></param>
		/// <param name="defaultValue"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static T GetValue<T>(string str, T defaultValue)
		{
			T value = defaultValue;
			// TryGetValue sets its out value to default(T) on failure, so defaultValue has to be
			// assigned back afterwards.
			if (!TryGetValue<T>(str, out value))
			{
				value = defaultValue;
			}
			return value;
		}

		/// <summary>
		/// 以指定的分隔符合并字符串集合。
		/// </summary>
		/// <param name="split"></param>
		/// <param name="values"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string Join(string split, List<int> values)
		{
			List<string> strs = new List<string>();
			// values must not be null; each int is converted with ToString, so [1, 2, 3] joined
			// with "," gives "1,2,3".
			foreach (int i in values)
			{
				strs.Add(i.ToString());
			}
			return string.Join(split, strs.ToArray());
		}
		/// <summary>
		/// 以指定的分隔符合并字符串集合。
		/// </summary>
		/// <param name="split"></param>
		/// <param name="values"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string Join(string split, List<string> values)
		{
			return string.Join(split, values.ToArray());
		}

		/// <summary>
		/// 字符串列表类型分割项的结果
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="source"></param>
		/// <param name="split"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<T> ToList<T>(string source, char split)
		{
			List<T> ts = new List<T>();
			// Empty entries are removed by the split and items that fail to parse are dropped, so
			// "1,,x,3" read as int gives [1, 3].
			foreach (string s in source.Split(new char[] { split }, StringSplitOptions.RemoveEmptyEntries))
			{
				T t = default(T);
				if (TryGetValue<T>(s, out t))
				{
					ts.Add(t);
				}
			}
			return ts;
		}

		/// <summary>
		/// 将一个对象转换成值，如果对象为空或者获取失败则使用默认值
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="obj"></param>
		/// <param name="t"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static T GetObjectValue<T>(object obj, T t)
		{
			T value = default(T);
			if (TryGetObjectValue<T>(obj, out value))
			{
				return value;
			}
			return t;
		}

		/// <summary>
		/// 将一个对象转换成值，如果对象为空或者获取失败则使用默认值
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="obj"></param>
		/// <param name="t"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool TryGetObjectValue<T>(object obj, out T t)
		{
			// An object already of type T is returned as is. Null becomes "" and then fails the
			// blank check, and any other object goes through its ToString text, so a long 5 is
			// read as int through "5".
			if (obj is T)
			{
				t = (T)obj;
				return true;
			}
			return TryGetValue<T>((obj ?? "").ToString(), out t);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool TryGetValue<T>(string str, out T t)
		{
			t = default(T);

			// Blank text fails even when T is string, so "  " never comes back as a value.
			if (StringHelper.IsEmpty(str))
			{
				return false;
			}
			Type tType = typeof(T);
			object obj = null;
			// Only exact types match: int? or long are not equal to int and fall through to the
			// Json.NET branch. The TryParse calls use the current culture.
			if (tType.Equals(typeof(int)))
			{
				int temp = 0;
				if (int.TryParse(str, out temp))
				{
					obj = temp;
					t = (T)obj;
					return true;
				}
			}
			else if (tType.Equals(typeof(decimal)))
			{
				decimal temp = new decimal();
				if (decimal.TryParse(str, out temp))
				{
					obj = temp;
					t = (T)obj;
					return true;
				}
			}
			else if (tType.Equals(typeof(bool)))
			{
				bool temp = false;
				if (bool.TryParse(str, out temp))
				{
					obj = temp;
					t = (T)obj;
					return true;
				}
			}
			else if (tType.Equals(typeof(float)))
			{
				float temp = 0;
				if (float.TryParse(str, out temp))
				{
					obj = temp;
					t = (T)obj;
					return true;
				}
			}
			else if (tType.Equals(typeof(double)))
			{
				double temp = 0;
				if (double.TryParse(str, out temp))
				{
					obj = temp;
					t = (T)obj;
					return true;
				}
			}
			else if (tType.Equals(typeof(DateTime)))
			{
				DateTime temp = DateTime.Now;
				if (DateTime.TryParse(str, out temp))
				{
					obj = temp;
					t = (T)obj;
					return true;
				}
			}
			else if (tType.Equals(typeof(string)))
			{
				obj = str;
				t = (T)obj;
				return true;
			}
			// Unlisted types and listed types whose parse failed both reach Json.NET: T long with
			// "42" yields 42, an int parse of "abc" ends in the catch and returns false, and the
			// text null gives a null reference with true.
			try
			{
				t = JsonConvert.DeserializeObject<T>(str);
				return true;
			}
			catch
			{
				return false;
			}
		}

		#region 扩展方法

		/// <summary>
		/// 获取时间间隔的差
		/// </summary>
		/// <param name="start">开始时间</param>
		/// <param name="end">结束时间</param>		
		/// <returns></returns>

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetTimeConsuming(DateTime start, DateTime end)
		{
			// Reversed times return a fixed message instead of a duration, and a span under one
			// millisecond returns an empty string.
			if (end < start)
			{
				return "不可能呀,须测天堑逆时空";
			}
			TimeSpan ts = end - start;
			string time = "";
			// Years are whole blocks of 365 days: 400 days, 3 hours and 5 seconds gives
			// "1年35天3小时5秒", and exactly 365 days gives "1年" with no day part.
			int Days = (int)ts.TotalDays;
			if (Days >= 365)
			{
				time += (Days / 365) + "年";
			}
			if (Days % 365 > 0)
			{
				time += (Days % 365) + "天";
			}
			if (ts.Hours > 0)
			{
				time += ts.Hours + "小时";
			}
			if (ts.Minutes > 0)
			{
				time += ts.Minutes + "分";
			}
			if (ts.Seconds > 0)
			{
				time += ts.Seconds + "秒";
			}
			// Milliseconds are appended only while the text is under five characters: 2.5 seconds
			// gives "2秒500毫秒" and "1分2秒" (4 characters) gets them too, but "10分20秒" (6) does not.
			if (time.Length < 5 && ts.Milliseconds > 0)
			{
				time += ts.Milliseconds + "毫秒";
			}
			return time;
		}

		#endregion
	}
}
