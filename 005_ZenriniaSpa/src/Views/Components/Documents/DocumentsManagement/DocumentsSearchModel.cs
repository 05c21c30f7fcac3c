/*
 * Holds the documents search form state: selected year and month, selected category and assignment
 * ids, and the option lists for both dropdowns. Null ids mean no filter and negative constants
 * mark special choices, which every option list places ahead of the real ids the view model
 * supplies.
 */
using Gallerio.Zenrinia.Data;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.Documents.DocumentsManagement;

public class DocumentsSearchModel
{
    public IEnumerable<LongValueLabel> Assignments { get; private set; } = Enumerable.Empty<LongValueLabel>();
    public IEnumerable<LongValueLabel> DocumentCategories { get; private set; } = Enumerable.Empty<LongValueLabel>();

    public int Year
    {
        get { return _Year; }
        set { _Year = value; }
    }
    /// <summary>
    /// Year and month start from UtilDateTime.Today at construction, so a new form searches the
    /// current month.
    /// </summary>
    private int _Year = UtilDateTime.Today.Year;

    public int Month
    {
        get { return this._month; }
        set { this._month = value; }
    }
    private int _month = UtilDateTime.Today.Month;

    public long? IdDocumentCategory { get; set; } = DocumentsSearchModel.IdDocumentCategory_AllCategories;
    public const long IdDocumentCategory_WithoutCategory = -1;
    public static readonly long? IdDocumentCategory_AllCategories = null;

    /// <summary>
    /// Starts null, which equals IdAssigned_All, meaning no assignment filter.
    /// </summary>
    public long? IdAssignment { get; set; }
    public const long IdAssigned_NotAssigned = -1;
    public const long IdAssigned_CompanyAssigned = -2;
    public static readonly long? IdAssigned_All = null;

    /// <summary>
    /// Seeding empty lists still adds the special entries, so dropdowns show them before any data
    /// loads.
    /// </summary>
    public DocumentsSearchModel()
    {
        SetAssignaments(Enumerable.Empty<LongValueLabel>());
        SetDocumentCategories(Enumerable.Empty<LongValueLabel>());

    }

    /// <summary>
    /// Builds a fresh list on each call, -1 not assigned, then -2 shown as the uppercased company
    /// label in parentheses, then the employees, and replaces the previous list; the null "all"
    /// choice is not in it.
    /// </summary>
    public void SetAssignaments(IEnumerable<LongValueLabel> employees)
    {
        var listEmployees = new List<LongValueLabel> {
            new LongValueLabel(IdAssigned_NotAssigned, AppStrings.DocumentsSearch_NotAssigned),
            new LongValueLabel(IdAssigned_CompanyAssigned, "(" + DataStrings.Company.ToUpper() + ")")
            };
        listEmployees.AddRange(employees);
        Assignments = listEmployees;
    }
    public void SetDocumentCategories(IEnumerable<LongValueLabel> documentCategories)
    {
        // Same pattern for categories: -1 "without category" first, then the given categories.
        var listEmployees = new List<LongValueLabel> {
            new LongValueLabel(IdDocumentCategory_WithoutCategory, AppStrings.DocumentsSearch_WithoutCategory)
            };
        listEmployees.AddRange(documentCategories);
        DocumentCategories = listEmployees;
    }

}
