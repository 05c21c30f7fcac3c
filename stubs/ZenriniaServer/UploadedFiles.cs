// Stand-in for the Zenrinia back-end server's file store (not part of this code): takes the files the client posts
// to the upload address the server handed out, keeps them in memory (lost when it stops) and gives them back at their
// download address.

using System.Collections.Concurrent;
using Microsoft.AspNetCore.StaticFiles;

namespace ZenriniaServer;

/// <summary>
/// The posted files, by the key the server handed out with the upload address: the form field or request header
/// "key" (form fields for posts like S3's, headers for the app's JS uploader), else the posted file's name.
/// </summary>
public sealed class UploadedFiles
{
    /// <summary>The address, on the server itself, that files are posted to; a file is downloaded at Path/key.</summary>
    public const string Path = "/uploads";

    public const string KeyName = "key";

    private readonly ConcurrentDictionary<string, UploadedFile> _files = new(StringComparer.Ordinal);

    public sealed record UploadedFile(string FileName, byte[] Content);

    public UploadedFile? Find(string key) => _files.GetValueOrDefault(key);

    public void Map(WebApplication app)
    {
        app.MapPost(Path, async (HttpContext http) =>
        {
            if (!http.Request.HasFormContentType)
                return Results.BadRequest("A multipart form with a file is expected");
            var form = await http.Request.ReadFormAsync();
            if (form.Files.FirstOrDefault() is not { } file)
                return Results.BadRequest("The form holds no file");
            var key = form[KeyName].FirstOrDefault() ?? http.Request.Headers[KeyName].FirstOrDefault() ?? file.FileName;
            using var content = new MemoryStream();
            await file.CopyToAsync(content);
            _files[key] = new UploadedFile(file.FileName, content.ToArray());
            return Results.NoContent();
        }).DisableAntiforgery();
        app.MapGet(Path + "/{key}", (string key) =>
        {
            if (Find(key) is not { } file)
                return Results.NotFound();
            if (!new FileExtensionContentTypeProvider().TryGetContentType(file.FileName, out var contentType))
                contentType = "application/octet-stream";
            return Results.File(file.Content, contentType, file.FileName);
        });
    }
}
