// Stand-in for the host program's plug-in SDK, which is not available here; written from what the plug-in calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace AutoMate.Plugins
{
	/// <summary>
	/// The parameters of one saved step, in the order they were set. Names are compared without
	/// regard to case.
	/// </summary>
	public class AmlParam : IEnumerable<KeyValuePair<string, string>>
	{
		private readonly OrderedDictionary<string, string> mValues = new OrderedDictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		/// <summary>
		/// Whether the parameter is present, even with an empty value.
		/// </summary>
		public bool Has(string name)
		{
			return mValues.ContainsKey(name);
		}

		/// <summary>
		/// The value, or "" when absent.
		/// </summary>
		public string GetString(string name)
		{
			return GetString(name, "");
		}

		/// <summary>
		/// The value, or <paramref name="defaultValue"/> when absent.
		/// </summary>
		public string GetString(string name, string defaultValue)
		{
			return mValues.TryGetValue(name, out string value) ? value : defaultValue;
		}

		/// <summary>
		/// "true" or "false" in any case; absent or other text gives <paramref name="defaultValue"/>.
		/// </summary>
		public bool GetBoolean(string name, bool defaultValue = false)
		{
			return bool.TryParse(GetString(name, null), out bool value) ? value : defaultValue;
		}

		/// <summary>
		/// The whole number, or <paramref name="defaultValue"/> when absent or not a number.
		/// </summary>
		public int GetInt(string name, int defaultValue)
		{
			return int.TryParse(GetString(name, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out int value) ? value : defaultValue;
		}

		/// <summary>
		/// The member whose EnumMarkup Parameter text is the value; absent gives the zero member.
		/// </summary>
		public T GetEnum<T>(string name, bool throwOnUnknown = true) where T : struct, Enum
		{
			return GetEnum(name, default(T), throwOnUnknown);
		}

		/// <summary>
		/// The member whose EnumMarkup Parameter text is the value, in any case; absent gives
		/// <paramref name="defaultValue"/>, and so does unknown text unless <paramref name="throwOnUnknown"/>.
		/// </summary>
		public T GetEnum<T>(string name, T defaultValue, bool throwOnUnknown = true) where T : struct, Enum
		{
			if (!mValues.TryGetValue(name, out string text))
				return defaultValue;
			foreach (T member in Enum.GetValues<T>())
				if (string.Equals(EnumExtensions.GetMarkup(member)?.Parameter, text, StringComparison.OrdinalIgnoreCase))
					return member;
			if (throwOnUnknown)
				throw new FormatException($"Parameter {name}: \"{text}\" names no {typeof(T).Name}.");
			return defaultValue;
		}

		/// <summary>
		/// Writes a text value; a null or empty one is left out unless <paramref name="writeEmpty"/>.
		/// </summary>
		public void Set(string name, string value, bool writeEmpty = false)
		{
			if (writeEmpty || !string.IsNullOrEmpty(value))
				mValues[name] = value ?? "";
		}

		/// <summary>
		/// Writes "true" or "false", leaving it out when it equals <paramref name="defaultValue"/>.
		/// </summary>
		public void Set(string name, bool value, bool defaultValue = false)
		{
			if (value != defaultValue)
				mValues[name] = value ? "true" : "false";
		}

		/// <summary>
		/// Writes a whole number.
		/// </summary>
		public void Set(string name, int value)
		{
			mValues[name] = value.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Writes the member's EnumMarkup Parameter text, leaving out the zero member unless
		/// <paramref name="writeDefault"/>.
		/// </summary>
		public void Set<T>(string name, T value, bool writeDefault = false) where T : struct, Enum
		{
			if (writeDefault || !value.Equals(default(T)))
				Set(name, EnumExtensions.GetMarkup(value)?.Parameter);
		}

		public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
		{
			return mValues.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
