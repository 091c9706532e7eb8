/*
 * Checks that ReCap project and scan readers and a scan writer that were never opened answer with
 * their not-open values, and that they can be closed and then disposed.
 */
using ReCapLib;
using Xunit;

public class ReCapLibTests
{
	[Fact]
	public void ReadersAndWriterNotOpenAnswerNotOpenValuesAndCloseSafely()
	{
		var project = new ManagedProjectReader();
		Assert.False(project.LoadNextScan());
		// -1 marks that no project is open.
		Assert.Equal(-1, project.TotalScans());
		Assert.Equal(-1, project.CurrentScan());
		Assert.Equal(-1, project.TotalPoints());
		Assert.Equal(-1, project.CurrentPoint());
		Assert.False(project.HasColor() || project.HasIntensity() || project.HasTimeStamp());
		project.Close();
		project.Dispose();

		var scan = new ManagedScanReader();
		Assert.Equal(-1, scan.TotalPoints());
		Assert.Equal(-1, scan.CurrentPoint());
		Assert.False(scan.HasColor() || scan.HasIntensity() || scan.HasTimeStamp());
		scan.Close();
		scan.Dispose();

		var writer = new ManagedScanWriter();
		// Close on a writer that never opened is expected not to throw.
		writer.Close();
		writer.Dispose();
	}
}
