/*
 * Checks DelegateCommand: calls through ICommand reach the typed delegates, and a missing
 * canExecute delegate means always executable. A missing execute delegate is a no-op, but having
 * both missing throws. CanExecuteChanged handlers are called until removed and are held weakly, so
 * a handler with no other reference is collected and no longer called.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Agilent.Ccl.Wsl.UI;
using Xunit;

namespace Agilent.Ccl.Wsl.Tests
{
    public class DelegateCommandTests
    {
        [Fact]
        public void ExecuteAndCanExecuteRunTheDelegatesThroughICommand()
        {
            string executed = null;
            // Typed as ICommand so Execute and CanExecute go through the object-parameter
            // interface and reach the string delegates.
            ICommand command = new DelegateCommand<string>(p => executed = p, p => p == "yes");

            command.Execute("run");

            Assert.Equal("run", executed);
            Assert.True(command.CanExecute("yes"));
            Assert.False(command.CanExecute("no"));
        }

        [Fact]
        public void AMissingDelegateDefaultsToCanExecuteAndANoOpExecute()
        {
            Assert.True(new DelegateCommand<object>(p => { }).CanExecute(null));
            // A null execute delegate with a canExecute given must not throw when executed.
            new DelegateCommand<object>(null, p => true).Execute(null);
        }

        [Fact]
        public void BothDelegatesNullThrowsWithTheResourceMessage()
        {
            var ex = Assert.Throws<ArgumentNullException>(() => new DelegateCommand<object>(null, null));
            Assert.Equal("executeMethod", ex.ParamName);
            Assert.StartsWith("Command delegates can not be null.", ex.Message);
            // The one-argument constructor with null also throws, because it leaves both delegates
            // null.
            Assert.Throws<ArgumentNullException>(() => new DelegateCommand<object>(null));
        }

        [Fact]
        public void RaiseCanExecuteChangedCallsSubscribedHandlersUntilRemoved()
        {
            var command = new DelegateCommand<object>(p => { });
            int first = 0, second = 0;
            // Also checks that the sender passed to handlers is the command itself.
            EventHandler firstHandler = (s, e) => { Assert.Same(command, s); first++; };
            EventHandler secondHandler = (s, e) => second++;
            command.CanExecuteChanged += firstHandler;
            command.CanExecuteChanged += secondHandler;

            command.RaiseCanExecuteChanged();
            command.CanExecuteChanged -= firstHandler;
            // After firstHandler is removed, this second raise reaches only secondHandler, so the
            // counts become first 1 and second 2.
            command.RaiseCanExecuteChanged();

            Assert.Equal(1, first);
            Assert.Equal(2, second);
            // Handlers are held weakly, so this keeps secondHandler reachable until both raises
            // have run.
            GC.KeepAlive(secondHandler);
        }

        [Fact]
        public void HandlersAreHeldWeakly()
        {
            var command = new DelegateCommand<object>(p => { });
            var calls = new int[1];
            // Subscribing in a separate, non-inlined method leaves no local in this frame holding
            // the delegate, so the command's weak reference is the only one left.
            Subscribe(command, calls);

            GC.Collect();
            GC.WaitForPendingFinalizers();
            command.RaiseCanExecuteChanged();

            // The handler was collected before the raise, so it never ran.
            Assert.Equal(0, calls[0]);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Subscribe(DelegateCommand<object> command, int[] calls)
        {
            command.CanExecuteChanged += (s, e) => calls[0]++;
        }
    }
}
