// Stand-in for the Wellemex editor shell (Wellemex.App.Editor): command-line options.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Wellemex.App.Editor
{
	// An option given as -Flag or --Option; hasValue: the next argument is its value, else (a switch) it reads
	// "true" when given.
	public class CliOption
	{
		public CliOption(string flag, string option, bool hasValue, bool isSwitch = false)
		{
			Flag = flag;
			Option = option;
			HasValue = hasValue;
		}

		public string Flag { get; }

		public string Option { get; }

		public bool HasValue { get; }
	}
}

namespace Wellemex.App.Editor.Args
{
	// The options every editor reads; an editor adds its own to Args.
	public static class EditorArgs
	{
		public static readonly IList<CliOption> Args = new List<CliOption>();

		// The value of each option of Args, at the option's position: null when not given.
		// An unknown argument or a value missing after its option throws ArgumentException.
		public static string[] Parse(string[] arguments)
		{
			var values = new string[Args.Count];
			for (int a = 0; a < arguments.Length; a++)
			{
				string argument = arguments[a];
				int position = Args.IndexOf(Args.FirstOrDefault(o => argument == "-" + o.Flag || argument == "--" + o.Option));
				if (position < 0)
				{
					throw new ArgumentException("Unknown argument: " + argument);
				}
				if (!Args[position].HasValue)
				{
					values[position] = "true";
				}
				else if (++a < arguments.Length)
				{
					values[position] = arguments[a];
				}
				else
				{
					throw new ArgumentException("Missing value of " + argument);
				}
			}
			return values;
		}
	}
}
