// Stand-in for the host program's plug-in SDK, which is not available here; written from what the plug-in calls.
using System;
using System.Reflection;
using AutoMate.Utilities.UI.Attributes;

namespace AutoMate.Plugins
{
	/// <summary>
	/// Reads the EnumMarkup of enum members.
	/// </summary>
	public static class EnumExtensions
	{
		/// <summary>
		/// The string that the member's EnumMarkup label names in its resource class; where no
		/// label is named, the member's name.
		/// </summary>
		public static string GetLabel(this Enum value)
		{
			EnumMarkupAttribute markup = GetMarkup(value);
			if (markup?.LabelResource == null)
				return value.ToString();
			return (string)markup.ResourceClass.GetProperty(markup.LabelResource, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		}

		/// <summary>
		/// The member numbered <paramref name="n"/>; a number with no member is an error.
		/// </summary>
		public static T GetFromOrdinal<T>(int n) where T : struct, Enum
		{
			T member = (T)Enum.ToObject(typeof(T), n);
			if (!Enum.IsDefined(member))
				throw new ArgumentOutOfRangeException(nameof(n), n, $"{typeof(T).Name} has no member numbered {n}.");
			return member;
		}

		internal static EnumMarkupAttribute GetMarkup(Enum value)
		{
			return value.GetType().GetField(value.ToString())?.GetCustomAttribute<EnumMarkupAttribute>();
		}
	}
}
