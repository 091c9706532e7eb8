using System;
using Wellemex.Wrappers.Formats.AM3;

// 004 AM3: a new reader, which holds no file yet
static class Am3Example
{
	internal static void Run()
	{
		using (var reader = new Am3Reader())
			Console.WriteLine("AM3: new reader, {0} materials, {1} models, model 0 found: {2}", reader.MaterialCount(), reader.ModelCount(), reader.Model(0) != null);
	}
}
