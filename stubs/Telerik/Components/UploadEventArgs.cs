// Stand-in for the upload event types of Telerik UI for Blazor (namespace Telerik.Blazor.Components.Common.Upload,
// which part 004 imports).
using Telerik.Blazor.Components.Upload;

namespace Telerik.Blazor.Components.Common.Upload;

/// <summary>Files of an upload event; a handler sets IsCancelled to stop what the event announces.</summary>
public class UploadCancelableEventArgs
{
    public List<UploadFileInfo> Files { get; set; } = new();
    public bool IsCancelled { get; set; }
}

/// <summary>Raised when files are chosen, before they are uploaded.</summary>
public class UploadSelectEventArgs : UploadCancelableEventArgs
{
}

/// <summary>Raised when the user cancels an upload in progress.</summary>
public class UploadCancelEventArgs : UploadCancelableEventArgs
{
}

/// <summary>Raised before a file is posted (RequestData become form fields of the request) and when a file is removed.</summary>
public class UploadEventArgs : UploadCancelableEventArgs
{
    public Dictionary<string, object> RequestData { get; set; } = new();
}

public class UploadSuccessEventArgs
{
    public List<UploadFileInfo> Files { get; set; } = new();
    public UploadOperationType Operation { get; set; }
    public UploadHttpRequest Request { get; set; } = new();
}

public class UploadErrorEventArgs
{
    public List<UploadFileInfo> Files { get; set; } = new();
    public UploadOperationType Operation { get; set; }
    public UploadHttpRequest Request { get; set; } = new();
}
