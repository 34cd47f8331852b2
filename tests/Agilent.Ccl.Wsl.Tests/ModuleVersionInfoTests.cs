/*
 * Checks the text forms of ModuleVersionInfo. The constructor takes path before timestamp, but the
 * tab-separated row and the readable form both list timestamp before path, following GetTsvHeader.
 * Null fields become empty columns, and the four-argument overload leaves the assembly-version
 * column empty.
 */
using Agilent.Ccl.Wsl.UI.Dialogs;
using Xunit;

namespace Agilent.Ccl.Wsl.Tests
{
    public class ModuleVersionInfoTests
    {
        [Fact]
        public void TextFormsListTheFieldsInHeaderOrder()
        {
            var info = new ModuleVersionInfo("a.dll", "1.2", "1.0.0.0", @"C:\a.dll", "2026-12-14 10:00:00 AM");

            Assert.Equal("Name\tFileVersion\tAssemblyVersion\tTimestamp\tPath", ModuleVersionInfo.GetTsvHeader());
            // The path and timestamp arguments come out swapped relative to the constructor order,
            // matching the header.
            Assert.Equal("a.dll\t1.2\t1.0.0.0\t2026-12-14 10:00:00 AM\tC:\\a.dll", info.ToString(true));
            Assert.Equal(@"Name: a.dll, FileVer: 1.2, AsmVer: 1.0.0.0, Timestamp: 2026-12-14 10:00:00 AM, Path: C:\a.dll", info.ToString(false));
            // The parameterless ToString returns the readable form, the same as ToString(false).
            Assert.Equal(info.ToString(false), info.ToString());
        }

        [Fact]
        public void NullFieldsAndTheShortOverloadGiveEmptyColumns()
        {
            // Five empty fields give four tabs and nothing else.
            Assert.Equal("\t\t\t\t", new ModuleVersionInfo(null, null, null, null, null).ToString(true));
            // The four-argument overload takes name, file version, path and timestamp, so the
            // third column is empty, "now" is the timestamp and "p" is the path.
            Assert.Equal("a.dll\t1.2\t\tnow\tp", new ModuleVersionInfo("a.dll", "1.2", "p", "now").ToString(true));
        }
    }
}
