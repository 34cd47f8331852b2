/*
 * Checks that setting CultureManager.Instance.CurrentUICulture to a new culture raises
 * CurrentUICultureChanged once, with the old and new cultures, and also changes the thread's
 * CultureInfo.CurrentUICulture. The manager is a shared singleton, so the finally block
 * unsubscribes and restores the original culture so other tests see the state they started with.
 */
using System.Collections.Generic;
using System.Globalization;
using Agilent.Ccl.Wsl.UI.Managers;
using Xunit;

namespace Agilent.Ccl.Wsl.Tests
{
    public class CultureManagerTests
    {
        [Fact]
        public void ChangingTheUICultureRaisesTheEventOnce()
        {
            var manager = CultureManager.Instance;
            var original = manager.CurrentUICulture;
            // Picks fr-FR when the current culture is already de-DE, so the first assignment is
            // always a real change.
            var target = original.Name == "de-DE" ? new CultureInfo("fr-FR") : new CultureInfo("de-DE");
            var events = new List<CultureChangedEventArgs>();
            System.EventHandler<CultureChangedEventArgs> handler = (s, e) => events.Add(e);
            manager.CurrentUICultureChanged += handler;
            try
            {
                manager.CurrentUICulture = target;
                // Setting the same culture again must not raise the event, which is why exactly
                // one event is expected below.
                manager.CurrentUICulture = target;

                var e = Assert.Single(events);
                Assert.Equal(original, e.OldCulture);
                Assert.Equal(target, e.NewCulture);
                Assert.Equal(target, CultureInfo.CurrentUICulture);
            }
            finally
            {
                // Unsubscribes before restoring, so the change back to the original culture is not
                // recorded.
                manager.CurrentUICultureChanged -= handler;
                manager.CurrentUICulture = original;
            }
        }
    }
}
