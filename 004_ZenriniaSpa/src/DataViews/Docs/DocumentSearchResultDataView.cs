using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.Docs;

namespace Zenrinia.Spa.DataViews.Docs;

/// <summary>
/// Grid row of a document search: the document, its file and its assignments. Category, creating
/// user and assignees are shown by their labels.
/// </summary>
public class DocumentSearchResultDataView
{
    private readonly Document2 _document;
    private readonly Attachment _attachment;
    private readonly DocumentAssigned2[] _assignments;

    public DocumentSearchResultDataView(Document2 document, Attachment attachment, IEnumerable<DocumentAssigned2> assignments)
    {
        _document = document;
        _attachment = attachment;
        _assignments = assignments.ToArray();
    }

    public static Dictionary<long, string> EmployeesLabels { get; set; } = new();

    public static Dictionary<long, string> DocumentCategoriesLabels { get; set; } = new();

    public static Dictionary<long, string> UsersLabels { get; set; } = new();

    public long Id => _document.Id;

    public int Year => _document.Year;

    public int Month => _document.Month;

    public string Name => _attachment.Name;

    public string Description => _attachment.Description;

    public string DocumentCategory => GetLabel(DocumentCategoriesLabels, _document.IdDocumentCategory);

    public string FileOrigin => _attachment.SourceFileName;

    public long Size => _attachment.Size;

    public DateTime Created => _attachment.Created;

    public string UserCreated => GetLabel(UsersLabels, _attachment.IdUserCreated);

    /// <summary>
    /// The assignees' labels, separated by commas; an assignment without employee is the company.
    /// </summary>
    public string Assignments => string.Join(", ", _assignments
        .Select(o => o.IdEmployee == null ? $"({DataStrings.Company.ToUpper()})" : GetLabel(EmployeesLabels, o.IdEmployee)));

    /// <summary>
    /// True once any assignee has opened the document.
    /// </summary>
    public bool Viewed => _assignments.Any(o => o.Viewed != null);

    public Document2 GetDocument()
    {
        return _document;
    }

    public Attachment GetAttachment()
    {
        return _attachment;
    }

    public IEnumerable<DocumentAssigned2> GetAssignments()
    {
        return _assignments;
    }

    private static string GetLabel(Dictionary<long, string> labels, long? id)
    {
        return id != null && labels.TryGetValue(id.Value, out var label) ? label : string.Empty;
    }
}
