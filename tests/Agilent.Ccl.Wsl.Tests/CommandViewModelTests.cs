/*
 * Checks CommandViewModel's handling of tool tips and arguments. Tool tips that are blank or
 * whitespace are stored as null, both in the constructor and in the setter. PropertyChanged fires
 * only when the stored, normalized value actually changes. Null display names or commands are
 * rejected with the parameter named.
 */
using System;
using System.Collections.Generic;
using Agilent.Ccl.Wsl.UI;
using Xunit;

namespace Agilent.Ccl.Wsl.Tests
{
    public class CommandViewModelTests
    {
        /// <summary>
        /// A shared command with an empty execute delegate, because these tests only need some
        /// non-null command.
        /// </summary>
        private static readonly DelegateCommand<object> Command = new DelegateCommand<object>(p => { });

        [Fact]
        public void ABlankToolTipBecomesNull()
        {
            // A tool tip made only of spaces is stored as null.
            var viewModel = new CommandViewModel("Open", "  ", Command);
            Assert.Equal("Open", viewModel.DisplayName);
            Assert.Null(viewModel.ToolTipText);

            viewModel.ToolTipText = "Opens a file";
            // The setter applies the same rule as the constructor, so a lone tab also ends up as
            // null.
            viewModel.ToolTipText = "\t";
            Assert.Null(viewModel.ToolTipText);
        }

        [Fact]
        public void ToolTipTextNotifiesOnlyWhenTheStoredValueChanges()
        {
            var viewModel = new CommandViewModel("Open", Command);
            var changed = new List<string>();
            viewModel.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            viewModel.ToolTipText = "Opens a file";
            viewModel.ToolTipText = "Opens a file";
            // " " is stored as null, which differs from "Opens a file", so it raises the second
            // event. "" then also becomes null, so nothing changes and no event fires, leaving
            // exactly two entries.
            viewModel.ToolTipText = " ";
            viewModel.ToolTipText = "";

            Assert.Equal(new[] { "ToolTipText", "ToolTipText" }, changed);
        }

        [Fact]
        public void NullArgumentsAreRejected()
        {
            // Checks ParamName as well as the exception type, so each null argument is reported
            // under its own parameter name.
            Assert.Equal("displayName", Assert.Throws<ArgumentNullException>(() => new CommandViewModel(null, Command)).ParamName);
            Assert.Equal("command", Assert.Throws<ArgumentNullException>(() => new CommandViewModel("Open", "tip", null)).ParamName);
        }
    }
}
