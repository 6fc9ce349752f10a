/*
 * Checks the action through reflection and its static helpers. It checks that each resource named
 * by an attribute exists, the order and default of the kinds, the nine declared errors, and the
 * escaping rules shared by ExpandString and ContractString.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AutoMate.Plugins.Dialogs.Actions;
using AutoMate.Plugins.Dialogs.Actions.Show;
using AutoMate.Plugins.Dialogs.Activities.Show;
using AutoMate.Resources.Plugins.Dialogs;
using AutoMate.Utilities.UI.Attributes;
using Xunit;

namespace AutoMate.Plugins.Dialogs.Tests
{
	public class ShowActionTests
	{
		[Fact]
		public void EveryResourceNamedByTheAttributesIsInItsResourceClass()
		{
			// Each entry pairs a resource class with a property name. Action metadata names are
			// taken without a null filter, so a null title, description or keywords name fails the
			// check below.
			List<(Type, string)> named = new List<(Type, string)>();
			foreach (Type type in typeof(ShowAction).Assembly.GetTypes())
			{
				foreach (ActionMetadataAttribute a in type.GetCustomAttributes<ActionMetadataAttribute>())
					named.AddRange(new[] { a.TitleResource, a.DescriptionResource, a.KeywordsResource }.Select(n => (a.ResourceClass, n)));
				foreach (ActivityMetadataAttribute a in type.GetCustomAttributes<ActivityMetadataAttribute>())
					named.AddRange(new[] { a.LabelResource, a.TitleResource, a.KeywordsResource, a.CategoryResource }.Where(n => n != null).Select(n => (a.ResourceClass, n)));
				if (type.IsEnum)
					foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Static))
						foreach (EnumMarkupAttribute a in field.GetCustomAttributes<EnumMarkupAttribute>().Where(a => a.LabelResource != null))
							named.Add((a.ResourceClass, a.LabelResource));
			}

			// The count guards against a scan that finds no attributes and so passes without
			// checking anything.
			Assert.True(named.Count > 60);
			foreach ((Type resourceClass, string name) in named)
				Assert.False(string.IsNullOrEmpty(resourceClass.GetProperty(name, BindingFlags.Public | BindingFlags.Static)?.GetValue(null) as string), name);
		}

		[Fact]
		public void TheKindsComeInOrderWithTheMessageBoxFirstAndDefault()
		{
			Type[] order = new ShowAction().ActivityOrder;

			// Ids come from each kind's ActivityAttribute, and the first kind must be the action's
			// default one.
			Assert.Equal(new[] { "message", "input", "select", "custom", "open", "save", "folder" },
				order.Select(t => t.GetCustomAttribute<ActivityAttribute>().Id));
			Assert.Equal(typeof(ShowAction).GetCustomAttribute<ActionAttribute>().DefaultActivity, order[0]);
		}

		[Fact]
		public void DeclareExceptionsListsTheNineErrors()
		{
			List<AutoMateException> errors = new List<AutoMateException>();
			new ShowAction().DeclareExceptions(errors);

			// Error numbers run from 32090 to 32098, and their names follow ShowError's member
			// order.
			Assert.Equal(Enumerable.Range(32090, 9), errors.Select(e => e.Number));
			Assert.Equal(Enum.GetNames<ShowError>(), errors.Select(e => e.Name));
			// The third and seventh errors share the cancellation message.
			Assert.Equal(R.ErrorCancelled, errors[2].Message);
			Assert.Equal(R.ErrorCancelled, errors[6].Message);
			Assert.Equal(R.ErrorCommonDialogFilterNotValid, errors[8].Message);
			Assert.All(errors, e => Assert.False(string.IsNullOrEmpty(e.Message)));
		}

		[Fact]
		public void ExpandStringReadsEscapedCommasPlaceholdersAndPercents()
		{
			// ",," is a literal comma. Commas inside a %...% placeholder do not split. "%%" is a
			// literal percent and opens no placeholder. Null or blank input gives no items.
			Assert.Equal(new[] { "a,b", "c" }, ShowAction.ExpandString("a,,b,c"));
			Assert.Equal(new[] { "a", "%x,y%b", "c" }, ShowAction.ExpandString("a,%x,y%b,c"));
			Assert.Equal(new[] { "%%a", "b%%" }, ShowAction.ExpandString("%%a,b%%"));
			Assert.Empty(ShowAction.ExpandString(null));
			Assert.Empty(ShowAction.ExpandString("  "));
		}

		[Fact]
		public void ContractStringIsUndoneByExpandString()
		{
			string[] items = { "a,", "%x,y%", "100%%", "b,c" };

			string contracted = ShowAction.ContractString(items);

			// Only commas outside placeholders are doubled, and items are joined with single
			// commas. So "a," becomes "a,,", the next comma separates items, "b,c" becomes "b,,c",
			// and "%x,y%" and "100%%" pass through unchanged.
			Assert.Equal("a,,,%x,y%,100%%,b,,c", contracted);
			Assert.Equal(items, ShowAction.ExpandString(contracted));
		}
	}
}
