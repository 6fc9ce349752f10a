// Stand-in for the host program's plug-in SDK, which is not available here; written from what the plug-in calls.
using System;
using System.Collections.Generic;

namespace AutoMate.Plugins
{
	/// <summary>
	/// A plug-in, as the host lists it.
	/// </summary>
	public abstract class PluginInfo
	{
		public abstract string Group { get; }
	}

	/// <summary>
	/// An action: its kinds of step and the errors it can raise.
	/// </summary>
	public abstract class ActionInfo
	{
		/// <summary>
		/// Adds the errors the action can raise; the base adds none.
		/// </summary>
		public virtual void DeclareExceptions(IList<AutoMateException> exceptions)
		{
		}

		/// <summary>
		/// The action's activity types, in the order they are offered.
		/// </summary>
		protected abstract Type[] GetActivityOrder();

		/// <summary>
		/// Lets the host read <see cref="GetActivityOrder"/>.
		/// </summary>
		public Type[] ActivityOrder => GetActivityOrder();
	}

	/// <summary>
	/// One kind of step of an action.
	/// </summary>
	public abstract class ActivityInfo
	{
		/// <summary>
		/// A readable description of a saved step.
		/// </summary>
		public abstract string GetStepDescription(AmlParam p);
	}

	/// <summary>
	/// The context in which a plug-in runs.
	/// </summary>
	public interface IContext
	{
	}
}
