using System;
using System.Linq;
using System.Reflection;
using AutoMate.Plugins;

namespace AutoMate.Plugins.Dialogs.Tests
{
	/// <summary>
	/// Joins a saved step to an activity and its binder as the host does.
	/// </summary>
	internal static class Steps
	{
		/// <summary>
		/// A saved step from name and value pairs.
		/// </summary>
		public static AmlParam Of(params string[] pairs)
		{
			AmlParam p = new AmlParam();
			for (int i = 0; i < pairs.Length; i += 2)
				p.Set(pairs[i], pairs[i + 1], true);
			return p;
		}

		public static string Describe<TActivity>(AmlParam p) where TActivity : ActivityInfo, new()
		{
			return new TActivity().GetStepDescription(p);
		}

		/// <summary>
		/// Loads the step into a new binder of the activity's BinderType.
		/// </summary>
		public static TBinder Load<TActivity, TBinder>(AmlParam p) where TBinder : GenericBinder
		{
			TBinder binder = (TBinder)Activator.CreateInstance(typeof(TActivity).GetCustomAttribute<ActivityAttribute>().BinderType);
			binder.Load(p);
			return binder;
		}

		/// <summary>
		/// The parameters a binder saves, sorted by name, as NAME=value lines.
		/// </summary>
		public static string Saved(GenericBinder binder)
		{
			AmlParam p = new AmlParam();
			binder.Save(p, null);
			return Text(p);
		}

		public static string Text(AmlParam p)
		{
			return string.Join("\n", p.OrderBy(e => e.Key, StringComparer.OrdinalIgnoreCase).Select(e => e.Key.ToUpperInvariant() + "=" + e.Value));
		}
	}
}
