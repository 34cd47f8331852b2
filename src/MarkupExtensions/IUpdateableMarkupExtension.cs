namespace Agilent.Ccl.Wsl.UI.MarkupExtensions
{
    using System.Windows;

    /// <summary>
    /// This interface defines the behavior expected from a markup extension that holds onto a target (actual object).
    /// </summary>
    public interface IUpdateableMarkupExtension
    {
        /// <summary>
        /// Invokes the markup extension that update the target to its correct value.
        /// </summary>
        void UpdateTarget();

        /// <summary>
        /// Determines whether or not the target is still alive (a.k.a not garbage collected), this can be useful
        /// for caller that like to remove their extension when their target is not longer available.
        /// </summary>
        bool IsTargetAlive { get; }
    }
}
