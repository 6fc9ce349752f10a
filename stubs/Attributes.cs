// Stand-in for the host program's plug-in SDK, which is not available here; written from what the plug-in calls.
using System;

namespace AutoMate.Plugins
{
	public enum ActionCategory
	{
		Dialogs
	}

	public enum ActivityTrait
	{
		IsAdvanced
	}

	/// <summary>
	/// Reads an older parameter name as a newer one.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class ParameterMapAttribute : Attribute
	{
		public string From { get; set; }
		public string To { get; set; }
	}

	/// <summary>
	/// How the host lists an action: its resources, help and category.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ActionMetadataAttribute : Attribute
	{
		public Type ResourceClass { get; set; }
		public int HelpId { get; set; }
		public string TitleResource { get; set; }
		public string DescriptionResource { get; set; }
		public string LicenseId { get; set; }
		public ActionCategory Category { get; set; }
		public string KeywordsResource { get; set; }
	}

	/// <summary>
	/// The tag under which an action's steps are saved, and its default activity.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ActionAttribute : Attribute
	{
		public string Tag { get; set; }
		public Type DefaultActivity { get; set; }
	}

	/// <summary>
	/// How the host lists an activity: its resources, help and traits.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ActivityMetadataAttribute : Attribute
	{
		public Type ResourceClass { get; set; }
		public string LabelResource { get; set; }
		public string TitleResource { get; set; }
		public string CategoryResource { get; set; }
		public string KeywordsResource { get; set; }
		public int HelpId { get; set; }
		public ActivityTrait Traits { get; set; }
	}

	/// <summary>
	/// An activity's id within its action, its binder, and the parameter its step text holds.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Id { get; set; }
		public Type BelongsTo { get; set; }
		public string DefaultAttribute { get; set; }
		public Type BinderType { get; set; }
		public bool UseCDATA { get; set; }
	}

	/// <summary>
	/// The tag of an older action whose steps this activity reads.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class LegacyActivityAttribute : Attribute
	{
		public string ActionTag { get; set; }
	}
}
