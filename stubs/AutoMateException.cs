// Stand-in for the host program's plug-in SDK, which is not available here; written from what the plug-in calls.
using System;

namespace AutoMate.Plugins
{
	/// <summary>
	/// An error a step can raise, with its number and name.
	/// </summary>
	public class AutoMateException : Exception
	{
		public AutoMateException(int number, string name, string message) : base(message)
		{
			Number = number;
			Name = name;
		}

		public int Number { get; }
		public string Name { get; }
	}

	/// <summary>
	/// An error of an activity, numbered and named by its code.
	/// </summary>
	public class ActivityException : AutoMateException
	{
		public ActivityException(Enum code, string message) : base(Convert.ToInt32(code), code.ToString(), message)
		{
		}
	}
}
