// Stand-in for the host program's plug-in SDK, which is not available here; written from what the plug-in calls.
using System;

namespace AutoMate.Utilities.UI.Attributes
{
	/// <summary>
	/// Gives an enum member its label resource and the text stored for it in step parameters.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class EnumMarkupAttribute : Attribute
	{
		public EnumMarkupAttribute(Type resourceClass, string labelResource = null)
		{
			ResourceClass = resourceClass;
			LabelResource = labelResource;
		}

		public Type ResourceClass { get; }
		public string LabelResource { get; }
		public string Parameter { get; set; }
	}
}
