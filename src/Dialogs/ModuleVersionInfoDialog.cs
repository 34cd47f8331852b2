/*
 * Lists the images loaded into the current process and the modules of the assemblies loaded in the
 * current AppDomain. It runs in a modal window whose DataContext is this object. The window is
 * created in the constructor, and its Loaded event queues the gathering work on the UI
 * synchronization context, so the observable collection and the cursor change on the UI thread.
 * Native process modules are collected first and indexed by path. The pass over assemblies then
 * either replaces a matching native entry with one that also carries the assembly version, or adds
 * a new entry. The result is sorted by name, then by file version. A command copies the collection
 * to the clipboard as a tab-separated header followed by one row per entry.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Agilent.Ccl.Wsl.UI.Dialogs
{
    /// <summary>
    /// Diagnostic dialog that shows the modules loaded in the current AppDomain.
    /// </summary>
    public class ModuleVersionInfoDialog
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ModuleVersionInfoDialog" /> class.
        /// </summary>
        /// <param name="applicationName">The name of the application.</param>
        public ModuleVersionInfoDialog(string applicationName)
        {
            // Checked first, so no window is created for an invalid call.
            if (applicationName == null) throw new ArgumentNullException("applicationName");

            // Created before the window, so bindings find a non-null collection as soon as
            // DataContext is set.
            this.ModuleVersionInfoCollection = new ObservableCollection<ModuleVersionInfo>();
        
            this.ApplicationName = applicationName;
            this._view = new ModuleVersionInfoWindow();
            // Gathering is started by Loaded, so it only begins once ShowModal has displayed the
            // window.
            this._view.Loaded += _view_Loaded;
        }

        /// <summary>
        /// Gets the name of the application.
        /// </summary>
        /// <value>
        /// The name of the application.
        /// </value>
        public string ApplicationName { get; private set; }

        /// <summary>
        /// Gets a collection of <see cref="ModuleVersionInfo" />.
        /// </summary>
        /// <value>
        /// A collection of <see cref="ModuleVersionInfo" />.
        /// </value>
        public ObservableCollection<ModuleVersionInfo> ModuleVersionInfoCollection { get; private set; }

        /// <summary>
        /// Gets a command that copies the module info to the clipboard.
        /// </summary>
        /// <value>
        /// A command that copies the module info to the clipboard.
        /// </value>
        public System.Windows.Input.ICommand CopyToClipboardCommand
        {
            // Each read of the property returns a new command instance. The command's parameter is
            // ignored.
            get { return new DelegateCommand<object>(CopyModuleInfoToClipboard); }
        }

        /// <summary>
        /// Shows this dialog in a modal fashion.
        /// </summary>
        /// <param name="owner">The window that owns this dialog.</param>
        public void ShowModal(Window owner)
        {
            this._view.Owner = owner;
            // DataContext is set here rather than in the constructor, so bindings resolve only
            // when the dialog is actually shown.
            this._view.DataContext = this;
            // Blocks until the window closes. Loaded, and with it the gathering, happens during
            // this call.
            this._view.ShowDialog();
        }

        // Gathers the module information on the UI thread once the window has loaded.
        private void _view_Loaded(object sender, RoutedEventArgs e)
        {
            // Captures the dispatcher context of the Loaded handler, so the task runs later on the
            // UI thread, after this handler returns, rather than on a pool thread.
            TaskScheduler scheduler = TaskScheduler.FromCurrentSynchronizationContext();
            Task.Factory.StartNew(this.GetModuleVersionInformation, CancellationToken.None, TaskCreationOptions.None, scheduler);
        }

        [ 
            System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design","CA1031:DoNotCatchGeneralExceptionTypes", 
                Justification = "This is for diagnostics, not worth crashing the hosting app pluse we log the exception.")
        ]
        private void GetModuleVersionInformation()
        {
            // Saved so that the finally block restores it even when gathering throws.
            Cursor previousCursor = this._view.Cursor;
            try
            {
                this._view.Cursor = Cursors.Wait;
                // Cleared so that a repeated Loaded does not duplicate the entries.
                this.ModuleVersionInfoCollection.Clear();

                List<ModuleVersionInfo> moduleVersionInfos = new List<ModuleVersionInfo>();
                // Keys are file paths compared without regard to case, so a managed module path
                // matches its process-module entry even if the letter case differs.
                Dictionary<string, ModuleVersionInfo> processModulePaths = new Dictionary<string, ModuleVersionInfo>(StringComparer.OrdinalIgnoreCase);
                // Must run before the assembly pass, which looks up and replaces the entries this
                // step records.
                AddProcessModuleVersionInformation(moduleVersionInfos, processModulePaths);

                AddCurrentAppDomainAssembliesModuleVersionInformation(moduleVersionInfos, processModulePaths);

                // Sorting happens here, so the remove-and-append done during merging has no effect
                // on the displayed order.
                var orderedByNameContainers = moduleVersionInfos
                                        .OrderBy(item => item.Name)
                                        .ThenBy(item => item.FileVersion);

                foreach (ModuleVersionInfo container in orderedByNameContainers)
                {
                    // Items are added one at a time, so each raises its own collection-changed
                    // notification to the bound view.
                    this.ModuleVersionInfoCollection.Add(container);
                }
            }
            catch (Exception ex)
            {
                // A failure is only traced. The dialog shows whatever was added before the
                // failure.
                string message = "Unexpected exception: " + ex.ToString();
                Trace.WriteLine(message);
            }
            finally
            {
                this._view.Cursor = previousCursor;
            }
        }

        [
            System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design","CA1031:DoNotCatchGeneralExceptionTypes", 
                Justification = "This is for diagnostics, not worth crashing the hosting app pluse we log the exception.")
        ]
        private static void AddProcessModuleVersionInformation(List<ModuleVersionInfo> moduleVersionInfos, Dictionary<string, ModuleVersionInfo> processModulePaths)
        {
            try
            {
                var modules = Process.GetCurrentProcess().Modules;
                foreach (ProcessModule processModule in modules)
                {
                    if (processModule != null)
                    {
                        // Stays empty when the file's write time cannot be read.
                        string timestamp = String.Empty;
                        try
                        {
                            var lastWriteTime = File.GetLastWriteTime(processModule.FileName);
                            timestamp = FormatFileTimestamp(lastWriteTime);
                        }
                        catch (UnauthorizedAccessException ex)
                        {
                            // Only an access failure is handled per module. Any other exception
                            // goes to the outer catch and ends the enumeration of the remaining
                            // modules.
                            string message = String.Format("Can't access {0} - ex: {1}", processModule.FileName, ex.ToString());
                            Trace.WriteLine(message);
                        }
#pragma warning disable 618
                        // This entry has no assembly version; one is added later only if a managed
                        // module has the same path.
                        ModuleVersionInfo moduleVersionInfo = new ModuleVersionInfo(processModule.ModuleName, processModule.FileVersionInfo.FileVersion, processModule.FileName, timestamp);
#pragma warning restore 618

                        moduleVersionInfos.Add(moduleVersionInfo);
                        // Dictionary.Add throws on a duplicate path, which the outer catch handles
                        // by stopping the loop.
                        processModulePaths.Add(processModule.FileName, moduleVersionInfo);
                    }
                }
            }
            catch (Exception ex)
            {
                string message = "Unexpected exception: " + ex.ToString();
                Trace.WriteLine(message);
            }
        }

        [
            System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design","CA1031:DoNotCatchGeneralExceptionTypes", 
                Justification = "This is for diagnostics, not worth crashing the hosting app pluse we log the exception.")
        ]
        private static void AddCurrentAppDomainAssembliesModuleVersionInformation(List<ModuleVersionInfo> moduleVersionInfos, Dictionary<string, ModuleVersionInfo> processModulePaths)
        {
            try
            {
                Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
                foreach (Assembly assembly in assemblies)
                {
                    // Dynamic and reflection-only assemblies are skipped before their modules are
                    // read.
                    if (assembly.IsDynamic || assembly.ReflectionOnly) continue;

                    const bool getResourceModules = false;
                    // false leaves out resource modules, so only code modules are listed.
                    Module[] modules = assembly.GetModules(getResourceModules);
                    foreach (Module module in modules)
                    {
                        if (module == null) continue;
                        string assemblyVersion = module.Assembly.GetName().Version.ToString();

                        // A path already seen among the process modules is merged rather than
                        // listed twice.
                        if (processModulePaths.ContainsKey(module.FullyQualifiedName))
                        {
                            ModuleVersionInfo foundContainer = processModulePaths[module.FullyQualifiedName];

#pragma warning disable 618
                            // Keeps the process module's name, file version, path and timestamp,
                            // and adds the assembly version.
                            ModuleVersionInfo newContainer = new ModuleVersionInfo(foundContainer.Name, foundContainer.FileVersion, assemblyVersion, foundContainer.Path, foundContainer.Timestamp);
#pragma warning restore 618
                            int indexOfFoundModule = moduleVersionInfos.IndexOf(foundContainer);
                            // IndexOf returns -1 when the entry is no longer in the list; the new
                            // entry is then only appended.
                            if (indexOfFoundModule >= 0)
                            {
                                moduleVersionInfos.RemoveAt(indexOfFoundModule);
                            }
                            moduleVersionInfos.Add(newContainer);
                        }
                        else if (module.FullyQualifiedName != null && File.Exists(module.FullyQualifiedName))
                        {
                            var lastWriteTime = File.GetLastWriteTime(module.FullyQualifiedName);
                            string timestamp = FormatFileTimestamp(lastWriteTime);

                            FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(module.FullyQualifiedName);
                            // FileVersion is null when the file has no version resource; an empty
                            // string is stored instead.
                            string fileVersion = fileVersionInfo.FileVersion ?? string.Empty;

#pragma warning disable 618
                            ModuleVersionInfo moduleVersionInfo = new ModuleVersionInfo(module.Name, fileVersion, assemblyVersion, module.FullyQualifiedName, timestamp);
#pragma warning restore 618

                            moduleVersionInfos.Add(moduleVersionInfo);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string message = "Unexpected exception: " + ex.ToString();
                Trace.WriteLine(message);
            }
        }

        private static string FormatFileTimestamp(DateTime lastWriteDate)
        {
            // Uses the local last-write time. HH is a 24-hour hour and tt adds the culture's AM/PM
            // designator, so in an English culture 14:05:09 becomes "14:05:09 PM".
            return lastWriteDate.ToString(DATE_FORMAT);
        }

        [
            System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design","CA1031:DoNotCatchGeneralExceptionTypes", 
                Justification = "This is for diagnostics, not worth crashing the hosting app pluse we log the exception.")
        ]
        private void CopyModuleInfoToClipboard(object notUsed)
        {
            // 2048 is only an initial capacity; the builder grows as needed.
            StringBuilder sb = new StringBuilder(2048);
            sb.AppendLine(ModuleVersionInfo.GetTsvHeader());
            foreach (ModuleVersionInfo info in this.ModuleVersionInfoCollection)
            {
                // Rows follow the collection order, so they match the sorted list shown in the
                // window.
                sb.AppendLine(info.ToString(true));
            }

            try
            {
                // Clipboard.SetText can throw when another process holds the clipboard. The
                // failure is traced and nothing is copied.
                Clipboard.SetText(sb.ToString());
            }
            catch (Exception ex)
            {
                string message = "Unexpected exception: " + ex.ToString();
                Trace.WriteLine(message);
            }
        }

        private const string DATE_FORMAT = "yyyy-MM-dd HH:mm:ss tt";

        /// <summary>
        /// A single window is created per dialog object and shown by ShowModal.
        /// </summary>
        private ModuleVersionInfoWindow _view;
    }
}
