// Stand-in for the Wellemex editor shell (Wellemex.App.Editor): command-line options.
using System;
using System.Collections.Generic;

namespace Wellemex.App.Editor
{
	// An option given as -Flag or --Option; hasValue: the next argument is its value; isSwitch: it takes none and
	// reads "true" when given, "false" when not.
	public class CliOption
	{
		public CliOption(string flag, string option, bool hasValue, bool isSwitch = false)
		{
			Flag = flag;
			Option = option;
			HasValue = hasValue;
			IsSwitch = isSwitch;
		}

		public string Flag { get; }

		public string Option { get; }

		public bool HasValue { get; }

		public bool IsSwitch { get; }

		public bool Matches(string argument)
		{
			return argument == "-" + Flag || argument == "--" + Option;
		}
	}
}

namespace Wellemex.App.Editor.Args
{
	// The options every editor reads; an editor adds its own to Args.
	public static class EditorArgs
	{
		public static readonly IList<CliOption> Args = new List<CliOption>();

		// The value of each option of Args, at the option's position: null when not given (a switch: "false").
		// An unknown argument or a value missing after its option throws ArgumentException.
		public static string[] Parse(string[] arguments)
		{
			var values = new string[Args.Count];
			for (int i = 0; i < Args.Count; i++)
			{
				values[i] = Args[i].IsSwitch ? "false" : null;
			}
			for (int a = 0; a < arguments.Length; a++)
			{
				int position = -1;
				for (int i = 0; i < Args.Count && position < 0; i++)
				{
					if (Args[i].Matches(arguments[a])) position = i;
				}
				if (position < 0)
				{
					throw new ArgumentException("Unknown argument: " + arguments[a]);
				}
				if (Args[position].IsSwitch || !Args[position].HasValue)
				{
					values[position] = "true";
				}
				else if (a + 1 < arguments.Length)
				{
					values[position] = arguments[++a];
				}
				else
				{
					throw new ArgumentException("Missing value of " + arguments[a]);
				}
			}
			return values;
		}
	}
}
