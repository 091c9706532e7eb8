/*
 * Tests access to a path by actually opening and closing it; any exception, such as a lock or
 * denied access, makes the result false.
 */
using System;
using System.IO;

namespace LibFileUtils
{
	public static class FileUtils
	{
		public static bool CanOpen(string filePath, bool forWriting = false)
		{
			bool retVal = false;
			try
			{
				if (File.Exists(filePath))
				{
					if (forWriting)
					{
						File.Open(filePath, FileMode.Open, FileAccess.ReadWrite).Close();
					}
					else
					{
						File.Open(filePath, FileMode.Open, FileAccess.Read).Close();
					}
					retVal = true;
				}
				else if (forWriting)
				{
					// A missing file is created to prove write access and then deleted; when not
					// writing, a missing file stays false.
					File.Open(filePath, FileMode.OpenOrCreate, FileAccess.Write).Close();
					File.Delete(filePath);
					retVal = true;
				}
			}
			catch (Exception)
			{
				retVal = false;
			}
			return retVal;
		}
	}
}
