using System;
using System.IO;
using System.IO.Pipes;
using ElroVia;
using LibFileUtils;

// One short example per library part, on data it makes itself.
static class Program
{
	static void Main()
	{
		LibFileUtilsExample();
		AlignmentsExample.Run();
		GridsExample.Run();
		BimExample.Run();
		ImagingAExample.Run();
		ImagingBExample.Run();
		ClothSimulationFilterExample.Run();
		ElroViaExample();
		LibE57Example.Run();
		ReCapLibExample.Run();
		RDBLibExample.Run();
	}

	// 001 LibFileUtils: can a file be opened for reading or writing?
	static void LibFileUtilsExample()
	{
		string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Console.WriteLine("LibFileUtils: missing file, read: {0}, write: {1}", FileUtils.CanOpen(path), FileUtils.CanOpen(path, true));
		File.WriteAllText(path, "data");
		Console.WriteLine("LibFileUtils: existing file, read: {0}, write: {1}", FileUtils.CanOpen(path), FileUtils.CanOpen(path, true));
		File.Delete(path);
	}

	// 016 ElroVia: a FaroMessage sent and received over a pipe pair
	static void ElroViaExample()
	{
		using (var server = new AnonymousPipeServerStream(PipeDirection.Out))
		using (var client = new AnonymousPipeClientStream(PipeDirection.In, server.ClientSafePipeHandle))
		{
			var message = new FaroMessage { QueryText = "BeginReading", QueryArg1 = "scan.ptx" };
			FaroMessage.SendMessage(server, message);
			var received = new FaroMessage();
			FaroMessage.ReceiveMessage(client, ref received);
			Console.WriteLine("ElroVia: received {0}({1})", received.QueryText, received.QueryArg1);
		}
	}
}
