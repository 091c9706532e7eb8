/*
 * Checks FileUtils.CanOpen, with and without the second argument, on an existing file, a missing
 * one, and one in a missing folder, all inside a new temporary folder.
 */
using System.IO;
using LibFileUtils;
using Xunit;

public class FileUtilsTests
{
	[Fact]
	public void CanOpenAnswersForExistingMissingAndUnwritablePaths()
	{
		string dir = Path.Combine(Path.GetTempPath(), "fileutils-" + Path.GetRandomFileName());
		Directory.CreateDirectory(dir);
		string existing = Path.Combine(dir, "existing.txt");
		File.WriteAllText(existing, "x");
		string missing = Path.Combine(dir, "missing.txt");

		Assert.True(FileUtils.CanOpen(existing));
		Assert.True(FileUtils.CanOpen(existing, true));
		Assert.False(FileUtils.CanOpen(missing));
		// With true, a missing file in an existing folder counts as openable, and the check leaves
		// no file behind.
		Assert.True(FileUtils.CanOpen(missing, true));
		Assert.False(File.Exists(missing));
		// A missing folder fails even with true.
		Assert.False(FileUtils.CanOpen(Path.Combine(dir, "no-such-folder", "file.txt"), true));

		Directory.Delete(dir, true);
	}
}
