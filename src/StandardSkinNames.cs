namespace Agilent.Ccl.Wsl.UI
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// A helper class holding standard skin names.  Useful for specifying default skins.
    /// </summary>
    public static class StandardSkinNames
    {
        /// <summary>
        /// Designated name for the Microsoft's system skin.
        /// </summary>
        public const string System = "System";

        /// <summary>
        /// Designated name for in-house skin at Agilent title's "Alva" with a newer PC look.
        /// </summary>
        public const string Alva = "Alva";

        /// <summary>
        /// Designated name for in-house skin at Agilent with an elderly O/S look.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Bistra")]
        public const string Bistra = "Bistra";
    }
}
