// Stand-in for TelerikUpload and TelerikFileSelect of Telerik UI for Blazor. The upload posts each chosen file to
// SaveUrl as a multipart form (the RequestData fields, then the file under SaveField) and raises its events; the file
// select reads the chosen files into memory and passes them to OnSelect. Both refuse files whose extension is not
// allowed or that are larger than MaxFileSize.
using System.Globalization;
using System.Net.Http;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor.Components.Common.Upload;
using Telerik.Blazor.Components.Upload;
using Telerik.Blazor.Services;

namespace Telerik.Blazor.Components;

internal static class FileRules
{
    public static string? Refusal(IBrowserFile file, IEnumerable<string>? allowedExtensions, int? maxFileSize)
    {
        var extension = Path.GetExtension(file.Name);
        if (allowedExtensions != null && allowedExtensions.Any() &&
            !allowedExtensions.Any(allowed => string.Equals(allowed, extension, StringComparison.OrdinalIgnoreCase)))
        {
            return "File type not allowed.";
        }
        return maxFileSize.HasValue && file.Size > maxFileSize.Value ? "File size too large." : null;
    }

    public static void RenderPicker(RenderTreeBuilder builder, object receiver, bool multiple, string? accept, string label,
        Func<InputFileChangeEventArgs, Task> changed)
    {
        builder.OpenElement(0, "label");
        builder.AddAttribute(1, "class", "k-button k-upload-button");
        builder.AddContent(2, label);
        builder.OpenComponent<InputFile>(3);
        builder.AddAttribute(4, "multiple", multiple);
        builder.AddAttribute(5, "accept", accept);
        builder.AddAttribute(6, "style", "display:none;");
        builder.AddAttribute(7, "OnChange", EventCallback.Factory.Create(receiver, changed));
        builder.CloseComponent();
        builder.CloseElement();
    }
}

public class TelerikUpload : ComponentBase
{
    [Inject] private IServiceProvider Services { get; set; } = default!;
    [Inject] private NavigationManager Navigation { get; set; } = default!;

    [Parameter] public string? SaveUrl { get; set; }
    [Parameter] public string SaveField { get; set; } = "files";
    [Parameter] public bool Multiple { get; set; } = true;
    /// <summary>
    /// Only an upper size limit is enforced. Telerik's upload also takes a MinFileSize, which this
    /// stub does not have.
    /// </summary>
    [Parameter] public int? MaxFileSize { get; set; }
    [Parameter] public List<string>? AllowedExtensions { get; set; }
    [Parameter] public EventCallback<UploadSelectEventArgs> OnSelect { get; set; }
    [Parameter] public EventCallback<UploadEventArgs> OnUpload { get; set; }
    [Parameter] public EventCallback<UploadSuccessEventArgs> OnSuccess { get; set; }
    [Parameter] public EventCallback<UploadErrorEventArgs> OnError { get; set; }
    [Parameter] public EventCallback<UploadCancelEventArgs> OnCancel { get; set; }
    [Parameter] public EventCallback<UploadEventArgs> OnRemove { get; set; }

    private sealed class Entry
    {
        public UploadFileInfo Info { get; init; } = default!;
        public string Status { get; set; } = string.Empty;
        public CancellationTokenSource? Cancellation { get; set; }
    }

    private readonly List<Entry> _entries = new();

    private async Task ChosenAsync(InputFileChangeEventArgs e)
    {
        var files = e.GetMultipleFiles(Multiple ? int.MaxValue : 1);
        var accepted = new List<(IBrowserFile File, UploadFileInfo Info)>();
        foreach (var file in files)
        {
            var info = new UploadFileInfo { Name = file.Name, Size = file.Size };
            var refusal = FileRules.Refusal(file, AllowedExtensions, MaxFileSize);
            if (refusal != null) _entries.Add(new Entry { Info = info, Status = refusal });
            else accepted.Add((file, info));
        }
        if (accepted.Count == 0) return;
        var select = new UploadSelectEventArgs { Files = accepted.Select(a => a.Info).ToList() };
        await OnSelect.InvokeAsync(select);
        if (select.IsCancelled) return;
        foreach (var (file, info) in accepted)
        {
            var entry = new Entry { Info = info, Status = "Uploading..." };
            _entries.Add(entry);
            StateHasChanged();
            await UploadAsync(file, entry);
        }
    }

    private async Task UploadAsync(IBrowserFile file, Entry entry)
    {
        var files = new List<UploadFileInfo> { entry.Info };
        var upload = new UploadEventArgs { Files = files };
        await OnUpload.InvokeAsync(upload);
        if (upload.IsCancelled)
        {
            _entries.Remove(entry);
            return;
        }
        entry.Cancellation = new CancellationTokenSource();
        var request = new UploadHttpRequest();
        try
        {
            using var content = new MultipartFormDataContent();
            foreach (var field in upload.RequestData)
            {
                content.Add(new StringContent(Convert.ToString(field.Value, CultureInfo.InvariantCulture) ?? string.Empty), field.Key);
            }
            var stream = file.OpenReadStream(MaxFileSize ?? long.MaxValue, entry.Cancellation.Token);
            content.Add(new StreamContent(stream), SaveField, file.Name);
            using var http = new HttpClient();
            // No OnProgress event is raised during the post, unlike Telerik's upload, so the entry
            // reads "Uploading..." until the response arrives or the post fails.
            using var response = await http.PostAsync(Navigation.ToAbsoluteUri(SaveUrl ?? string.Empty), content, entry.Cancellation.Token);
            request.Status = (int)response.StatusCode;
            request.StatusText = response.ReasonPhrase ?? response.StatusCode.ToString();
            request.ResponseText = await response.Content.ReadAsStringAsync();
        }
        catch (OperationCanceledException)
        {
            return;
        }
        catch (Exception ex)
        {
            request.StatusText = ex.Message;
        }
        entry.Cancellation = null;
        if (request.Status >= 200 && request.Status < 300)
        {
            entry.Status = "Done";
            await OnSuccess.InvokeAsync(new UploadSuccessEventArgs { Files = files, Operation = UploadOperationType.Upload, Request = request });
        }
        else
        {
            entry.Status = "Failed";
            await OnError.InvokeAsync(new UploadErrorEventArgs { Files = files, Operation = UploadOperationType.Upload, Request = request });
        }
    }

    private async Task CancelOrRemoveAsync(Entry entry)
    {
        var files = new List<UploadFileInfo> { entry.Info };
        if (entry.Cancellation != null)
        {
            var cancel = new UploadCancelEventArgs { Files = files };
            await OnCancel.InvokeAsync(cancel);
            if (cancel.IsCancelled) return;
            entry.Cancellation.Cancel();
            _entries.Remove(entry);
            return;
        }
        // Removing a finished or refused file only raises OnRemove and drops the entry from the
        // list. Telerik's upload also posts the removal to RemoveUrl under RemoveField, and this
        // stub takes neither parameter.
        var remove = new UploadEventArgs { Files = files };
        await OnRemove.InvokeAsync(remove);
        if (!remove.IsCancelled) _entries.Remove(entry);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var localizer = Services.GetService(typeof(ITelerikStringLocalizer)) as ITelerikStringLocalizer;
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "k-upload");
        builder.OpenRegion(2);
        FileRules.RenderPicker(builder, this, Multiple, AllowedExtensions == null ? null : string.Join(',', AllowedExtensions), localizer.Text("Upload_Select"), ChosenAsync);
        builder.CloseRegion();
        builder.OpenElement(3, "ul");
        builder.AddAttribute(4, "class", "k-upload-files");
        foreach (var entry in _entries)
        {
            builder.OpenElement(5, "li");
            builder.AddAttribute(6, "class", "k-file");
            builder.AddContent(7, $"{entry.Info.Name} ({entry.Info.Size.ToString("N0", CultureInfo.CurrentCulture)} B) {entry.Status} ");
            builder.OpenElement(8, "button");
            builder.AddAttribute(9, "type", "button");
            builder.AddAttribute(10, "class", "k-button k-upload-action");
            builder.AddAttribute(11, "onclick", EventCallback.Factory.Create(this, () => CancelOrRemoveAsync(entry)));
            builder.AddContent(12, "\u00d7");
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
    }
}

/// <summary>A file chosen in a file select: its name, size and content (read into memory).</summary>
public class FileSelectFileInfo
{
    public string Name { get; set; } = string.Empty;
    public long Size { get; set; }
    public Stream Stream { get; set; } = Stream.Null;
}

public class FileSelectEventArgs
{
    public List<FileSelectFileInfo> Files { get; set; } = new();
}

public class TelerikFileSelect : ComponentBase
{
    [Inject] private IServiceProvider Services { get; set; } = default!;

    [Parameter] public bool Multiple { get; set; } = true;
    [Parameter] public string? Accept { get; set; }
    [Parameter] public List<string>? AllowedExtensions { get; set; }
    [Parameter] public int? MaxFileSize { get; set; }
    [Parameter] public EventCallback<FileSelectEventArgs> OnSelect { get; set; }
    [Parameter] public EventCallback<FileSelectEventArgs> OnRemove { get; set; }

    private readonly List<(FileSelectFileInfo Info, string Status)> _files = new();

    private async Task ChosenAsync(InputFileChangeEventArgs e)
    {
        if (!Multiple) _files.Clear();
        var chosen = new List<FileSelectFileInfo>();
        foreach (var file in e.GetMultipleFiles(Multiple ? int.MaxValue : 1))
        {
            var info = new FileSelectFileInfo { Name = file.Name, Size = file.Size };
            var refusal = FileRules.Refusal(file, AllowedExtensions, MaxFileSize);
            if (refusal != null)
            {
                _files.Add((info, refusal));
                continue;
            }
            // Each accepted file is copied whole into memory before OnSelect runs. Telerik's
            // FileSelect instead hands over a stream that reads the file from the browser as it is
            // consumed.
            var memory = new MemoryStream();
            await using (var stream = file.OpenReadStream(MaxFileSize ?? long.MaxValue))
            {
                await stream.CopyToAsync(memory);
            }
            memory.Position = 0;
            info.Stream = memory;
            chosen.Add(info);
            _files.Add((info, string.Empty));
        }
        await OnSelect.InvokeAsync(new FileSelectEventArgs { Files = chosen });
    }

    private async Task RemoveAsync((FileSelectFileInfo Info, string Status) file)
    {
        _files.Remove(file);
        await OnRemove.InvokeAsync(new FileSelectEventArgs { Files = new List<FileSelectFileInfo> { file.Info } });
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var localizer = Services.GetService(typeof(ITelerikStringLocalizer)) as ITelerikStringLocalizer;
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "k-upload k-file-select");
        builder.OpenRegion(2);
        FileRules.RenderPicker(builder, this, Multiple, Accept, localizer.Text("Upload_Select"), ChosenAsync);
        builder.CloseRegion();
        builder.OpenElement(3, "ul");
        builder.AddAttribute(4, "class", "k-upload-files");
        foreach (var file in _files.ToList())
        {
            builder.OpenElement(5, "li");
            builder.AddAttribute(6, "class", "k-file");
            builder.AddContent(7, $"{file.Info.Name} ({file.Info.Size.ToString("N0", CultureInfo.CurrentCulture)} B) {file.Status} ");
            builder.OpenElement(8, "button");
            builder.AddAttribute(9, "type", "button");
            builder.AddAttribute(10, "class", "k-button k-upload-action");
            builder.AddAttribute(11, "onclick", EventCallback.Factory.Create(this, () => RemoveAsync(file)));
            builder.AddContent(12, "\u00d7");
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
    }
}
