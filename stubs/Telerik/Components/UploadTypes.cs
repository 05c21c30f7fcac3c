// Stand-in for the upload file and request types of Telerik UI for Blazor (namespace Telerik.Blazor.Components.Upload,
// which part 004 imports).
namespace Telerik.Blazor.Components.Upload;

public class UploadFileInfo
{
    public string Name { get; set; } = string.Empty;
    public long Size { get; set; }
}

/// <summary>The answer to an upload request.</summary>
public class UploadHttpRequest
{
    public int Status { get; set; }
    public string StatusText { get; set; } = string.Empty;
    public string ResponseText { get; set; } = string.Empty;
}
