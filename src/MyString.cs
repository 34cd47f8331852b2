namespace Agilent.Ccl.Wsl.UI
{
    /// <summary>
    /// String helpers shared by the library.
    /// </summary>
    public static class MyString
    {
        /// <summary>
        /// Returns true when the value is null, empty or only white space.
        /// </summary>
        public static bool IsNullOrWhiteSpace(string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }
    }
}
