/*
 * Holds the editing state of a document dialog. Name, description, category, year and month read
 * and write straight through to the wrapped Attachment and Document2. Assignments are kept in a
 * private list that is a copy of the given sequence. After each change, that list is turned into
 * display labels that are sorted by name, with the company entry first. New assignments get
 * decreasing negative ids, and the caller reads the results back through GetDocument,
 * GetAttachment and GetAssignments.
 */
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.Docs;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Views.Components.Documents.DocumentsManagement.DocumentEdit;

public class DocumentEditDialogModel
{
    #region Atributos privados

    private readonly Document2 _document;
    private readonly Attachment _attachment;

    #endregion

    #region Atributos internos

    private readonly List<DocumentAssigned2> _assignments;
    private readonly IEnumerable<LongValueLabel> _documentCategories;
    private readonly IEnumerable<LongValueLabel> _users;
    private readonly IEnumerable<LongValueLabel> _employees;

    /// <summary>
    /// Counts down from zero, so new assignments get ids -1, -2 and so on; these are never reused
    /// after a removal.
    /// </summary>
    private int _lastNewDocumentAssignedId;

    #endregion

    #region Constructores

    /// <summary>
    /// Empty model with no assignments and empty lookup lists; AssignmentLabels stays empty.
    /// </summary>
    public DocumentEditDialogModel()
    {
        _document = new Document2();
        _assignments = new List<DocumentAssigned2>();
        _attachment = new Attachment();
        _documentCategories = Enumerable.Empty<LongValueLabel>();
        _users = Enumerable.Empty<LongValueLabel>();
        _employees = Enumerable.Empty<LongValueLabel>();
        AssignableItems = Enumerable.Empty<LongValueLabel>();
    }

    public DocumentEditDialogModel(Document2 Document, Attachment attachment, IEnumerable<DocumentAssigned2> assignments,
        IEnumerable<LongValueLabel> employees, IEnumerable<LongValueLabel> users, IEnumerable<LongValueLabel> documentCategories)
    {
        _document = Document;
        _attachment = attachment;
        // Copied, so adding and removing assignments never touches the caller's sequence.
        _assignments = assignments.ToList();
        _users = users;
        _employees = employees;
        _documentCategories = documentCategories;

        // Copied before the company entry (value -2) is inserted at the front, so _employees
        // itself is left unchanged.
        var assignableItems = employees.ToList();
        assignableItems.Insert(0, new LongValueLabel(-2, $"({DataStrings.Company.ToUpper()})"));
        AssignableItems = assignableItems;

        UpdateAssignmentsLabels();
    }

    #endregion

    #region Propiedades

    public IEnumerable<LongValueLabel> AssignableItems { get; init; }
    public long? IdAssignableItemSelected { get; set; }

    public IEnumerable<ValueLabelItem> AssignmentLabels { get; private set; } = Enumerable.Empty<ValueLabelItem>();

    public string? Name
    {
        get => _attachment.Name;
        set => _attachment.Name = value;
    }

    public string? Description
    {
        get => _attachment.Description;
        set => _attachment.Description = value;
    }

    public long? IdDocumentCategory
    {
        get => _document.IdDocumentCategory;
        set => _document.IdDocumentCategory = value;
    }

    public int Year
    {
        get => _document.Year;
        set => _document.Year = value;
    }

    public int Month
    {
        get => _document.Month;
        set => _document.Month = value;
    }

    public string? FileOrigin => _attachment.SourceFileName;

    /// <summary>
    /// For example, a size of 2048 gives the binary size description followed by " (2,048 bytes)";
    /// sizes of 1024 or less show only the description.
    /// </summary>
    public string SizeDescription
    {
        get
        {
            string result = UtilFormat.BinarySizeDescription(_attachment.Size, true);
            if (_attachment.Size > 1024)
            {
                result += $" ({_attachment.Size:n0} bytes)";
            }

            return result;
        }
    }

    public string Created => UtilFormat.DateWithTime(_attachment.Created);
    /// <summary>
    /// Returns an empty string when the creator id is not positive or matches no user;
    /// SingleOrDefault throws if two users share the id.
    /// </summary>
    public string UserCreated
    {
        get
        {
            if (_attachment.IdUserCreated > 0)
            {
                LongValueLabel? user = _users
                    .Where(o => o.Value == _attachment.IdUserCreated)
                    .SingleOrDefault();
                if (user is not null)
                {
                    return user.Label;
                }
            }

            return string.Empty;
        }
    }


    internal IEnumerable<LongValueLabel> DocumentCategories => _documentCategories;

    #endregion

    #region Métodos internos

    /// <summary>
    /// Rebuilds all labels from scratch. Single throws if an assigned employee is missing from
    /// _employees, and SingleOrDefault throws if more than one assignment has no employee.
    /// </summary>
    private void UpdateAssignmentsLabels()
    {
        var labels = new List<ValueLabelItem>();
        foreach (DocumentAssigned2 assignment in _assignments)
        {
            if (assignment.IdEmployee is not null)
            {
                string label = _employees
                    .Where(o => o.Value == assignment.IdEmployee)
                    .Single()
                    .Label;

                if (!UtilDateTime.IsEmptyDate(assignment.Viewed))
                {
                    label += $" (visto: {UtilFormat.DateWithTime(assignment.Viewed!.Value)})";
                }

                labels.Add(new ValueLabelItem(assignment.Id, label));
            }
        }

        labels = labels.OrderBy(o => o.Label).ToList();

        DocumentAssigned2? companyAssigned = _assignments
            .Where(o => o.IdEmployee is null)
            .SingleOrDefault();
        if (companyAssigned is not null)
        {
            labels.Insert(0, new ValueLabelItem(companyAssigned.Id, $"({DataStrings.Company.ToUpper()})"));
        }

        AssignmentLabels = labels;
    }

    /// <summary>
    /// The duplicate check compares IdEmployee, so a null id is also added at most once.
    /// </summary>
    internal void AddAssignment(long? idToAssign)
    {
        if (_assignments.Any(o => o.IdEmployee == idToAssign))
        {
            return;
        }

        _lastNewDocumentAssignedId--;
        var assignment = new DocumentAssigned2
        {
            Id = _lastNewDocumentAssignedId,
            IdDocument = _document.Id,
            IdEmployee = idToAssign
        };
        _assignments.Add(assignment);

        UpdateAssignmentsLabels();
    }

    /// <summary>
    /// Collects the ids of the active labels into an array before removing anything; Single throws
    /// if a label has no matching assignment.
    /// </summary>
    internal void RemoveSelectedAssignments()
    {
        long[] ids = AssignmentLabels
            .Where(o => o.Active)
            .Select(o => o.ValueAsLong)
            .ToArray();
        for (int i = 0; i < ids.Length; i++)
        {
            long id = ids[i];

            DocumentAssigned2 assignment = _assignments.Single(o => o.Id == id);
            _assignments.Remove(assignment);
        }

        UpdateAssignmentsLabels();
    }

    #endregion

    #region Métodos públicos

    /// <summary>
    /// Returns the same instance that the properties write to, so all edits made through this model
    /// are included.
    /// </summary>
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

    #endregion
}
