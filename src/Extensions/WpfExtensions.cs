using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

namespace Agilent.Ccl.Wsl.UI.Extensions
{
  public static class WpfExtensions
  {
    /// <summary>
    /// Shared across all dumps, so a style keeps the same id for the life of the process and
    /// BasedOn references line up with the ids printed for their base styles.
    /// </summary>
    private static ObjectIDGenerator ObjIdGenerator = new ObjectIDGenerator();

    /// <summary>
    /// To be used exactly how it shows, ex. myGrid.GetElements<UIElement>(0,0)
    /// </summary>
    /// <typeparam name="TElement">The type of UIElement to return in the collection - these will all be UIElement sub-types.</typeparam>
    /// <param name="grid">The grid to find the elements in.</param>
    /// <param name="row">The row to look for the elements in.</param>
    /// <param name="column">The column to look for the elements in.</param>
    /// <returns>An Collection&lt;TElement&gt; of all the elements found in the grid.</returns>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "CodeAnalysis doesn't fully get Code Contracts yet.")]
    public static Collection<TElement> GetElements<TElement>(this Grid grid, Int32 row, Int32 column) where TElement : UIElement
    {
      // Avoid "Contract.Requires" because we want a particular type of exception thrown here.
      if (grid == null) throw new ArgumentNullException("grid");
      // Checked against the declared definitions; a grid with none has WPF's implicit single row
      // or column, so 0 is valid there.
      var rowCount = Math.Max(1, grid.RowDefinitions.Count);
      var columnCount = Math.Max(1, grid.ColumnDefinitions.Count);
      if ((row < 0) || row >= rowCount)
        throw new ArgumentOutOfRangeException("row", row, "Must be >= 0 and < " + rowCount);
      if ((column < 0) || column >= columnCount)
        throw new ArgumentOutOfRangeException("column", column, "Must be >= 0 and < " + columnCount);
      // Only direct children of the grid are searched, and an element's default row and column of
      // 0 count as a match for (0,0).
      var grabList = from element in grid.Children.Cast<UIElement>()
                     where element is TElement
                           && Grid.GetRow(element) == row
                           && Grid.GetColumn(element) == column
                     select element as TElement;

      // The query is copied into a list here, so later changes to the grid's children do not alter
      // the returned collection.
      return new Collection<TElement>(grabList.ToList<TElement>());
    }

    /// <summary>
    /// Find a descendant of the specified type in the visual tree.
    /// </summary>
    /// <typeparam name="T">The type of descendant to find.</typeparam>
    /// <param name="obj">The object to search from.</param>
    /// <returns>First descendant matching the requested type, if any, 
    /// otherwise null.</returns>
    /// Buried in: http://www.codeproject.com/Articles/31592/Getting-Controls-by-parsing-Visual-Tree-WPF
    /// Source mentioned here: http://codereview.stackexchange.com/questions/20136/uicollection-to-list-with-an-extension-method
    internal static T FindDescendant<T>(this DependencyObject obj) where T : DependencyObject
    {
      // Check obj[ect] input first to avoid unnecessary recursion cycles.
      if (obj == null) throw new ArgumentNullException("obj");
      // Arg can't be null here so if this is an instance of T we can return it.
      if (obj is T) return (T)obj;

      // Look for a match by checking each child in the visual tree recursively.
      for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); ++i)
      {
        // The search is depth-first, so the first match in child order wins over a shallower match
        // in a later branch.
        var child = VisualTreeHelper.GetChild(obj, i);
        if (child != null)
        {
          var match = FindDescendant<T>(child);
          if (match != null) return match;
        }
      }

      // Reached when neither the object nor any of its visual descendants is a T.
      return null;
    }

    /// <summary>
    /// Dumps the given resource dictionary hierarchy to the clipboard. Useful for debugging and
    /// diagnosing issues with resource lookup.
    /// </summary>
    /// <param name="resourceDictionary">the resource dictionary.</param>
    public static void DumpResources(this ResourceDictionary resourceDictionary)
    {
      using (var writer = new StringWriter())
      {
        resourceDictionary.DumpResources(writer);
        // Replaces whatever text is on the clipboard; this needs a thread that can use the
        // clipboard, normally the UI thread.
        Clipboard.SetText(writer.ToString());
      }
    }

    /// <summary>
    /// Dumps the resources.
    /// </summary>
    /// <param name="resourceDictionary">The resource dictionary.</param>
    /// <param name="textWriter">The text writer.</param>
    public static void DumpResources(this ResourceDictionary resourceDictionary, TextWriter textWriter)
    {
      if (resourceDictionary == null) throw new ArgumentNullException("resourceDictionary");
      if (textWriter == null) throw new ArgumentNullException("textWriter");

      // Level 0 prints no prefix; each merged dictionary adds one more "+-", e.g. level 2 prefixes
      // lines with "+-+-".
      DumpResourcesRecursive(resourceDictionary, textWriter, 0);
    }

    private static void DumpResourcesRecursive(ResourceDictionary resourceDictionary, TextWriter textWriter, Int32 level)
    {
      StringBuilder levelMarker = new StringBuilder();
      for (int i = 0; i < level; ++i)
      {
        levelMarker.Append("+-");
      }
      string indent = levelMarker.ToString();

      textWriter.Write(indent);
      textWriter.WriteLine("ResourceDictionary: #keys={0}, #merged={1}, source={2}",
          resourceDictionary.Count, resourceDictionary.MergedDictionaries.Count, resourceDictionary.Source ?? ((IUriContext)resourceDictionary).BaseUri);

      foreach (var key in resourceDictionary.Keys)
      {
        var resource = resourceDictionary[key];
        textWriter.Write(indent);
        if (resource != null)
        {
          textWriter.WriteLine("+-Key={0}, Type={1}, Value={2}", key, resource.GetType().Name, FormatResourceDictionaryObject(resource));
        }
        else
        {
          textWriter.WriteLine("+-Key={0}, Type=<unknown>, Value=<null>", key);
        }
      }

      // Merged dictionaries are listed after this dictionary's own keys, mirroring that local keys
      // win during lookup.
      foreach (var mergedResourceDictionary in resourceDictionary.MergedDictionaries)
      {
        DumpResourcesRecursive(mergedResourceDictionary, textWriter, level + 1);
      }
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "I think there will be other types added later in else if blocks")]
    private static String FormatResourceDictionaryObject(object obj)
    {
      if (obj is Style)
      {
        var style = (Style)obj;
        bool firstTime;
        var styleId = ObjIdGenerator.GetId(style, out firstTime);
        // Only plain Setters are inspected; a Template set through another setter kind is not
        // reported.
        var definesTemplate = style.Setters.OfType<Setter>().Count(setter => setter.Property.Name == "Template") > 0;
        var templateInfo = definesTemplate ? ", DEFINES TEMPLATE" : "";

        if (style.BasedOn != null)
        {
          var basedOnId = ObjIdGenerator.GetId(style.BasedOn, out firstTime);
          // X3 pads ids to at least three hex digits, e.g. id 10 prints as 0x00A.
          return String.Format("{{Id=0x{0:X3}, TargetType={1}, BasedOn=0x{2:X3}{3}}}", styleId, style.TargetType.Name, basedOnId, templateInfo);
        }
        else
        {
          return String.Format("{{Id=0x{0:X3}, TargetType={1}{2}}}", styleId, style.TargetType.Name, templateInfo);
        }
      }
      else if (obj is LinearGradientBrush)
      {
        var gb = (LinearGradientBrush)obj;
        var sb = new StringBuilder();
        sb.Append("{");
        for (var i = 0; i < gb.GradientStops.Count; ++i)
        {
          var gradientStop = gb.GradientStops[i];
          if (i > 0) sb.Append("; ");
          sb.AppendFormat("{0:F2},{1}", gradientStop.Offset, gradientStop.Color);
        }
        sb.Append("}");
        return sb.ToString();
      }
      else
      {
        var s = obj.ToString();
        // Types that do not override ToString return their full name, which is shortened to the
        // simple name to keep lines readable.
        if (s == obj.GetType().FullName)
        {
          s = obj.GetType().Name;
        }
        return s;
      }
    }
  }
}
