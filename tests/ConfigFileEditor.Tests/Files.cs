using System.IO;
using Xunit;

// The tests create forms and share Mono's one Windows Forms driver, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ConfigFileEditor.Tests
{
	static class Files
	{
		/// <summary>
		/// Writes the text to a new file in a new folder and returns its path.
		/// </summary>
		public static string write(string text)
		{
			string path = newPath();
			File.WriteAllText(path, text);
			return path;
		}

		public static string newPath()
		{
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(folder);
			return Path.Combine(folder, "config.xml");
		}
	}
}
