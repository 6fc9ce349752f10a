// Plays the host program's part, which is not available here: it loads the plug-in's classes,
// lists them, and describes and saves one step given as an XML element.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using AutoMate.Plugins;
using AutoMate.Plugins.Dialogs;
using AutoMate.Plugins.Dialogs.Actions;

namespace StepHost
{
	/// <summary>
	/// Runs in one of two modes chosen by the argument count. With no arguments it lists the
	/// action's group, tag, kinds and errors. With arguments it parses the first as a step element,
	/// finds its activity, prints the activity's title and description, and prints the step as the
	/// activity's binder saves it.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			ShowAction action = new ShowAction();
			// Both modes read this attribute: the listing prints its Tag, and step handling
			// compares tags with it and may fall back to its DefaultActivity.
			ActionAttribute actionInfo = typeof(ShowAction).GetCustomAttribute<ActionAttribute>();
			if (args.Length == 0)
			{
				ActionMetadataAttribute meta = typeof(ShowAction).GetCustomAttribute<ActionMetadataAttribute>();
				Console.WriteLine($"Group: {new DialogsPlugin().Group}");
				// Resource finds a public static property by name through reflection, so a title
				// resource that is absent from its class makes this line throw.
				Console.WriteLine($"Action: {actionInfo.Tag} ({Resource(meta.ResourceClass, meta.TitleResource)})");
				Console.WriteLine("Kinds:");
				// ActivityOrder calls GetActivityOrder again on each read, and kinds are listed in
				// the order that array gives.
				foreach (Type type in action.ActivityOrder)
					Console.WriteLine($"  {type.GetCustomAttribute<ActivityAttribute>().Id}: {Title(type)}");
				List<AutoMateException> errors = new List<AutoMateException>();
				// The action adds its errors to the list it is given; a plain ActionInfo would add
				// none and leave the Errors heading empty.
				action.DeclareExceptions(errors);
				Console.WriteLine("Errors:");
				foreach (AutoMateException error in errors)
					Console.WriteLine($"  {error.Number} {error.Name}: {error.Message}");
				return 0;
			}

			// XElement.Parse throws on text that is not a single well-formed element. Only the
			// first argument is read, and any further arguments are ignored.
			XElement step = XElement.Parse(args[0]);
			string tag = step.Name.LocalName;
			// XML names are case-sensitive, so the ACTIVITY attribute is found through Is to
			// accept any case, such as "Activity".
			XAttribute idAttribute = step.Attributes().FirstOrDefault(a => Is(a.Name.LocalName, "ACTIVITY"));
			Type activity;
			// A step under the action's own tag is matched by its ACTIVITY id, such as "select",
			// or gets DefaultActivity when it has none. Any other tag is matched against each
			// kind's LegacyActivity tag, and there ACTIVITY plays no part. The ?. skips kinds
			// without that attribute, while the first lookup needs every kind to carry an
			// ActivityAttribute.
			if (Is(tag, actionInfo.Tag))
				activity = idAttribute == null ? actionInfo.DefaultActivity
					: action.ActivityOrder.FirstOrDefault(t => Is(t.GetCustomAttribute<ActivityAttribute>().Id, idAttribute.Value));
			else
				activity = action.ActivityOrder.FirstOrDefault(t => Is(t.GetCustomAttribute<LegacyActivityAttribute>()?.ActionTag, tag));
			// This is null when no id or legacy tag matches, or when the attribute names no
			// DefaultActivity.
			if (activity == null)
			{
				Console.Error.WriteLine($"No activity for <{tag}{(idAttribute == null ? "" : $" ACTIVITY=\"{idAttribute.Value}\"")}>.");
				return 1;
			}
			ActivityAttribute activityInfo = activity.GetCustomAttribute<ActivityAttribute>();

			// Older parameter names are read under the names the action maps them to.
			ParameterMapAttribute[] maps = typeof(ShowAction).GetCustomAttributes<ParameterMapAttribute>().ToArray();
			AmlParam p = new AmlParam();
			// The ACTIVITY attribute is excluded by reference, so it never becomes a parameter,
			// even in the legacy branch.
			foreach (XAttribute attribute in step.Attributes().Where(a => a != idAttribute))
			{
				string name = attribute.Name.LocalName;
				// An attribute named in a map's From, in any case, is stored under that map's To.
				// Empty values are kept because writeEmpty is true. Names are compared without
				// case, so a later attribute that maps to the same name overwrites an earlier one.
				p.Set(maps.FirstOrDefault(m => Is(m.From, name))?.To ?? name, attribute.Value, true);
			}
			// The element's text fills DefaultAttribute. Because this runs after the attributes,
			// it overwrites an attribute of the same name.
			if (activityInfo.DefaultAttribute != null && step.Value != "")
				p.Set(activityInfo.DefaultAttribute, step.Value, true);

			Console.WriteLine(Title(activity));
			// The activity type needs a public parameterless constructor. It describes the
			// parameters as read, before any binder has seen them.
			Console.WriteLine(((ActivityInfo)Activator.CreateInstance(activity)).GetStepDescription(p));

			GenericBinder binder = (GenericBinder)Activator.CreateInstance(activityInfo.BinderType);
			binder.Load(p);
			AmlParam saved = new AmlParam();
			// Saving into a new AmlParam means the output holds only what the binder writes, so
			// values it leaves out as defaults vanish from the printed step.
			binder.Save(saved, null);
			// Output always uses the action's own tag and the resolved id, so a legacy step is
			// printed in the current form.
			XElement result = new XElement(actionInfo.Tag, new XAttribute("ACTIVITY", activityInfo.Id));
			foreach (KeyValuePair<string, string> entry in saved)
			{
				// With UseCDATA, the DefaultAttribute value becomes CDATA text inside the element
				// rather than an attribute. Is returns false when DefaultAttribute is null.
				if (activityInfo.UseCDATA && Is(entry.Key, activityInfo.DefaultAttribute))
					result.Add(new XCData(entry.Value));
				else
					result.Add(new XAttribute(entry.Key, entry.Value));
			}
			Console.WriteLine(result);
			return 0;
		}

		/// <summary>
		/// The comparison is ordinal and ignores case; null equals only null.
		/// </summary>
		private static bool Is(string a, string b)
		{
			return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
		}

		private static string Title(Type activity)
		{
			ActivityMetadataAttribute meta = activity.GetCustomAttribute<ActivityMetadataAttribute>();
			return Resource(meta.ResourceClass, meta.TitleResource);
		}

		/// <summary>
		/// Only public static properties are searched. A missing name gives null from GetProperty
		/// and a NullReferenceException here.
		/// </summary>
		private static string Resource(Type resourceClass, string name)
		{
			return (string)resourceClass.GetProperty(name, BindingFlags.Public | BindingFlags.Static).GetValue(null);
		}
	}
}
