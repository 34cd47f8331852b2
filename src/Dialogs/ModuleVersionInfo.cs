/*
 * Holds one module's name, versions, timestamp and path as non-null strings, and formats them
 * either as a readable line or as a tab-separated row.
 */
namespace Agilent.Ccl.Wsl.UI.Dialogs
{
	public class ModuleVersionInfo
	{
		/// <summary>
		/// The four-argument form leaves AssemblyVersion empty.
		/// </summary>
		public ModuleVersionInfo(string name, string fileVersion, string path, string timestamp) : this(name, fileVersion, string.Empty, path, timestamp) { }
		public ModuleVersionInfo(string name, string fileVersion, string assemblyVersion, string path, string timestamp)
		{
			Name = name ?? string.Empty;
			AssemblyVersion = assemblyVersion ?? string.Empty;
			FileVersion = fileVersion ?? string.Empty;
			Path = path ?? string.Empty;
			Timestamp = timestamp ?? string.Empty;
		}
		public string Name { get; private set; }
		public string FileVersion { get; private set; }
		public string AssemblyVersion { get; private set; }
		public string Timestamp { get; private set; }
		public string Path { get; private set; }

		/// <summary>
		/// Column order matches ToString(true), so the header and the rows line up.
		/// </summary>
		internal static string GetTsvHeader() => "Name\tFileVersion\tAssemblyVersion\tTimestamp\tPath";

		internal string ToString(bool tabSeparatedValueFormat)
		{
			// An empty field still yields its tab, so a row always has five columns.
			return (tabSeparatedValueFormat)
				? string.Format("{0}\t{1}\t{2}\t{3}\t{4}", Name, FileVersion, AssemblyVersion, Timestamp, Path)
				: ToString();
		}
		public override string ToString()
		{
			return string.Format("Name: {0}, FileVer: {1}, AsmVer: {2}, Timestamp: {3}, Path: {4}",
											Name, FileVersion, AssemblyVersion, Timestamp, Path);
		}
	}
}
