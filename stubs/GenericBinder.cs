// Stand-in for the host program's plug-in SDK, which is not available here; written from what the plug-in calls.
using System;
using System.Globalization;
using AutoMate.Utilities.UI.ViewModels;

namespace AutoMate.Plugins
{
	/// <summary>
	/// Base of the settings binders that load a step's parameters and save them back.
	/// </summary>
	public class GenericBinder : ViewModelBase
	{
		/// <summary>
		/// Loads the parameters with no context.
		/// </summary>
		public void Load(AmlParam p)
		{
			Load(p, null);
		}

		/// <summary>
		/// Loads the parameters; the base has nothing of its own to read.
		/// </summary>
		public virtual void Load(AmlParam p, IContext context)
		{
		}

		/// <summary>
		/// Saves the parameters; the base has nothing of its own to write.
		/// </summary>
		public virtual void Save(AmlParam p, IContext context)
		{
		}

		/// <summary>
		/// Parses <paramref name="text"/> as a whole number; other text is an error naming the parameter.
		/// </summary>
		protected int GetInt(string parameterName, string text)
		{
			if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int value))
				return value;
			throw new FormatException($"Parameter {parameterName}: \"{text}\" is not a whole number.");
		}
	}
}
