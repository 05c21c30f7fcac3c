// Stand-in for ComboBoxReadEventArgs of Telerik UI for Blazor (namespace Telerik.Blazor.Components.Common, which
// part 004 imports): the request a combo box passes to OnRead, and the items the handler gives back.
using System.Collections;
using Telerik.DataSource;

namespace Telerik.Blazor.Components.Common;

public class ComboBoxReadEventArgs
{
    public ComboBoxReadEventArgs(DataSourceRequest request) => Request = request;

    /// <summary>Holds a filter on the text field while the user types.</summary>
    public DataSourceRequest Request { get; }

    /// <summary>The items to show; set by the handler.</summary>
    public IEnumerable? Data { get; set; }
}
