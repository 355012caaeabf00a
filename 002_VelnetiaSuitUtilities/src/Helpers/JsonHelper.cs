using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace Velnetia.Suit.Utilities.Helpers
{
	/// <summary>
	/// Json帮助类
	/// </summary>
	public static class JsonHelper
	{
		/// <summary>
		/// 获取属性的值
		/// </summary>
		/// <typeparam name="T">值类型</typeparam>
		/// <param name="jobj">JObject</param>
		/// <param name="propertyName">查询的属性名称</param>
		/// <param name="defaultValue">获取值失败时候的默认值</param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static T GetValue<T>(JObject jobj, string propertyName, T defaultValue)
		{
			// The out argument of TryGetValue resets value, so the default is assigned again on
			// failure.
			T value = defaultValue;
			if (!TryGetValue<T>(jobj, propertyName, out value))
			{
				value = defaultValue;
			}
			return value;
		}

		/// <summary>
		/// 获取属性的值
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="jobj"></param>
		/// <param name="propertyName"></param>
		/// <param name="t"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool TryGetValue<T>(JObject jobj, string propertyName, out T t)
		{
			t = default(T);
			JToken value = null;
			// A null jobj throws here, since only the property lookup is guarded.
			if (jobj.TryGetValue(propertyName, out value))
			{
				// The token's ToString text is parsed by StringHelper, so nested objects or arrays
				// are converted from their JSON text.
				return StringHelper.TryGetValue<T>(value.ToString(), out t);
			}
			return false;
		}

		/// <summary>
		/// 获取JObject对象
		/// </summary>
		/// <param name="jsonData"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JObject GetJObject(string jsonData)
		{
			// Valid JSON whose root is not an object makes this cast throw, and so does invalid
			// JSON.
			return (JObject)JsonConvert.DeserializeObject(jsonData);
		}

		/// <summary>
		/// 获取JArray 对象
		/// </summary>
		/// <param name="jsonData"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JArray GetJArray(string jsonData)
		{
			return (JArray)JsonConvert.DeserializeObject(jsonData);
		}

		/// <summary>
		/// 尝试获取JArray 对象
		/// </summary>
		/// <param name="jsonData"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool TryGetJArray(string jsonData, out JArray value)
		{
			value = null;
			try
			{
				// A non-array root or invalid JSON both land in the catch, and empty text or a null
				// literal gives null; each returns false with value null.
				value = (JArray)JsonConvert.DeserializeObject(jsonData);
				return value != null;
			}
			catch { }
			return false;
		}


		/// <summary>
		/// 尝试获取JObject 对象
		/// </summary>
		/// <param name="jsonData"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool TryGetJObject(string jsonData, out JObject value)
		{
			value = null;
			try
			{
				// A non-object root or invalid JSON both land in the catch, and empty text or a null
				// literal gives null; each returns false with value null.
				value = (JObject)JsonConvert.DeserializeObject(jsonData);
				return value != null;
			}
			catch { }
			return false;
		}
	}
}
