/*
 * Runs the FARO service's Main on a background thread with a unique pipe name and talks to it as a
 * client. It begins reading a PTX file, loads each scan, and reads the columns as posed points
 * with colours and intensities, watching progress and the finished flag until it ends. A refused
 * licence makes BeginReading answer "Error", and a message argument of an unsupported type is
 * refused on receipt.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Reflection;
using System.Threading;
using ElroVia;
using IQOPENLib;
using Xunit;

// Drives FARO-Service's Main through its named pipe, as a client does.
public class FaroServiceTests
{
	// Scan 0: turned 90 degrees about z, at (10, 20, 30), 2 columns x 2 rows, coloured.
	// Scan 1: not turned, at (0, 0, 5), 1 column x 2 rows, no colour.
	const string TwoScanPtx =
		"2\n2\n10 20 30\n0 1 0\n-1 0 0\n0 0 1\n0 1 0 0\n-1 0 0 0\n0 0 1 0\n10 20 30 1\n" +
		"1 0 0 0.5 255 0 0\n" +
		"0 1 0 0.25 0 255 0\n" +
		"0 0 1 0.75 0 0 255\n" +
		"1 1 1 1 10 20 30\n" +
		"1\n2\n0 0 5\n1 0 0\n0 1 0\n0 0 1\n1 0 0 0\n0 1 0 0\n0 0 1 0\n0 0 5 1\n" +
		"1 2 3 0.1\n" +
		"4 5 6 0.2\n";

	/// <summary>
	/// A background thread cannot keep the test process alive if the service never returns; the
	/// pipe name is Main's only argument.
	/// </summary>
	static Thread StartService(string pipeName)
	{
		MethodInfo main = Assembly.Load("FARO-Service").EntryPoint;
		var thread = new Thread(() => main.Invoke(null, new object[] { new[] { pipeName } }));
		thread.IsBackground = true;
		thread.Start();
		return thread;
	}

	static VelnonorMessage Ask(PipeStream pipe, string query, object arg = null)
	{
		// Each query is sent and its reply received in turn, and both steps must succeed.
		Assert.True(VelnonorMessage.SendMessage(pipe, query, arg));
		VelnonorMessage reply;
		Assert.True(VelnonorMessage.ReceiveMessage(pipe, out reply));
		return reply;
	}

	static string WritePtx()
	{
		string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".ptx");
		File.WriteAllText(path, TwoScanPtx);
		return path;
	}

	[Fact]
	public void ServesEveryScanMovedByItsPoseWithColoursAndIntensities()
	{
		// The licence check answers from this flag.
		iQLibIf.LicensedForTests = true;
		string pipeName = "faro-test-" + Guid.NewGuid().ToString("N");
		string ptx = WritePtx();
		Thread service = StartService(pipeName);
		using (var pipe = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut))
		{
			pipe.Connect(20000);
			Assert.Equal("Ok", Ask(pipe, "BeginReading", ptx).ReplyText);

			Assert.Equal("Ok", Ask(pipe, "LoadNextScan").ReplyText);
			// The translation is the fourth matrix row of the scan's header.
			Assert.Equal(new[] { 10.0, 20.0, 30.0 }, (double[])Ask(pipe, "GetScanTranslation").ReplyArg1);
			double[] rotation = (double[])Ask(pipe, "GetScanRotation").ReplyArg1;
			// The header lists the rotation as row vectors; the reply is its transpose, a
			// row-major matrix for column vectors that maps x to y and y to -x.
			double[] expectedRotation = { 0, -1, 0, 1, 0, 0, 0, 0, 1 };
			for (int i = 0; i < 9; i++)
				Assert.Equal(expectedRotation[i], rotation[i], 9);

			VelnonorMessage column = Ask(pipe, "ReadNextColumn");
			Assert.Equal("Ok", column.ReplyText);
			// Points run column by column: (1, 0, 0) turns to (0, 1, 0) and moves to (10, 21, 30),
			// and (0, 1, 0) turns to (-1, 0, 0) and moves to (9, 20, 30).
			AssertPoints(new[] { 10.0, 21, 30, 9, 20, 30 }, (double[])column.ReplyArg1);
			// Colours come as three bytes per point, and intensities as one double per point.
			Assert.Equal(new byte[] { 255, 0, 0, 0, 255, 0 }, (byte[])column.ReplyArg2);
			Assert.Equal(new[] { 0.5, 0.25 }, (double[])column.ReplyArg3);
			// One of the first scan's two columns has been read, of two scans, which gives 0.25.
			Assert.Equal(0.25, (double)Ask(pipe, "GetProgress").ReplyArg1, 9);

			column = Ask(pipe, "ReadNextColumn");
			AssertPoints(new[] { 10.0, 20, 31, 9, 21, 31 }, (double[])column.ReplyArg1);
			Assert.Equal(new byte[] { 0, 0, 255, 10, 20, 30 }, (byte[])column.ReplyArg2);
			Assert.Equal(new[] { 0.75, 1.0 }, (double[])column.ReplyArg3);
			// Scan 1 is still to come.
			Assert.False((bool)Ask(pipe, "HasFinished").ReplyArg1);

			Assert.Equal("Ok", Ask(pipe, "LoadNextScan").ReplyText);
			Assert.Equal(new[] { 0.0, 0.0, 5.0 }, (double[])Ask(pipe, "GetScanTranslation").ReplyArg1);
			column = Ask(pipe, "ReadNextColumn");
			// Scan 1 is not turned, so its points just gain 5 in z; it has no colours, so only
			// intensities are checked.
			AssertPoints(new[] { 1.0, 2, 8, 4, 5, 11 }, (double[])column.ReplyArg1);
			Assert.Equal(new[] { 0.1, 0.2 }, (double[])column.ReplyArg3);
			Assert.True((bool)Ask(pipe, "HasFinished").ReplyArg1);

			// EndReading gets no reply; Main then returns and the thread ends.
			Assert.True(VelnonorMessage.SendMessage(pipe, "EndReading"));
		}
		Assert.True(service.Join(20000));
		File.Delete(ptx);
	}

	[Fact]
	public void BeginReadingAnswersErrorWhileTheLicenceIsRefused()
	{
		iQLibIf.LicensedForTests = false;
		string pipeName = "faro-test-" + Guid.NewGuid().ToString("N");
		string ptx = WritePtx();
		Thread service = StartService(pipeName);
		using (var pipe = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut))
		{
			pipe.Connect(20000);
			// With the licence refused the service still answers, and it ends on EndReading.
			Assert.Equal("Error", Ask(pipe, "BeginReading", ptx).ReplyText);
			Assert.True(VelnonorMessage.SendMessage(pipe, "EndReading"));
		}
		Assert.True(service.Join(20000));
		File.Delete(ptx);
	}

	[Fact]
	public void AMessageCarryingAnotherTypeIsRefused()
	{
		string pipeName = "faro-test-" + Guid.NewGuid().ToString("N");
		using (var server = new NamedPipeServerStream(pipeName, PipeDirection.InOut))
		using (var client = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut))
		{
			// Both ends here are local streams, with no service involved.
			var connected = server.WaitForConnectionAsync();
			client.Connect(20000);
			connected.Wait();
			VelnonorMessage received;
			Assert.True(VelnonorMessage.SendMessage(client, "BeginReading", new Version(1, 2)));
			// Sending a Version succeeds, but the receiving side refuses the message.
			Assert.False(VelnonorMessage.ReceiveMessage(server, out received));
		}
	}

	static void AssertPoints(double[] expected, double[] actual)
	{
		Assert.Equal(expected.Length, actual.Length);
		for (int i = 0; i < expected.Length; i++)
			Assert.Equal(expected[i], actual[i], 9);
	}
}
