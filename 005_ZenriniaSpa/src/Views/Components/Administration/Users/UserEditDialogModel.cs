/*
 * Holds the state of the user edit dialog: the user being edited, one assignment entry per
 * company, and the option lists for the category and employee pickers. The two regions follow the
 * same cycle: a company is picked, the option items are filtered for it, Load sets each item's
 * Active flag from that company's saved ids, and Save writes the Active ids back. Both regions
 * share UserAssignedCompanies through GetOrCreateUserAssignedCompany. Update must run before Load.
 * Save reads the current selection and items, so it has to run before the selected company
 * changes.
 */
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Model.Application;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Views.Bases.SimpleGrid;

namespace Zenrinia.Spa.Views.Components.Administration.Users;

public class UserEditDialogModel
{
    private readonly User2 _user;

    public UserEditDialogModel()
    {
        // A user built here has the default Id, so IsNewEntity starts true and the type is preset
        // to AppUser.
        _user = new User2
        {
            Type = UserType2.AppUser
        };
    }

    public UserEditDialogModel(User2 user)
    {
        _user = user;
    }

    public User2 User => _user;
    public bool IsNewEntity => _user.Id == 0;

    public string ResetPassword { get; set; }
    public List<UserAssignedCompany2> UserAssignedCompanies { get; } = new List<UserAssignedCompany2>();
    public IEnumerable<LongValueLabel> Companies = Enumerable.Empty<LongValueLabel>();

    public IEnumerable<LongValueLabel> SelectedCompanies { get; set; } = Enumerable.Empty<LongValueLabel>();
    public long? IdSelectedCompanyToAdd { get; set; }

    public IEnumerable<AsSimpleColumn> CompanyItemsGridColumns = new[]
    {
        new AsSimpleColumn(AppStrings.Commons_AssignedCompanies),
    };

    #region Assigned company info
    public LongValueLabel? SelectedAssignedCompany { get; set; }
    public IEnumerable<ValueLabelItem> AllEmployeesCategoriesItems { get; set; } = Enumerable.Empty<ValueLabelItem>();
    public IEnumerable<ValueLabelItem> EmployeesCategoriesItemsForSelectedCompany { get; set; } = Enumerable.Empty<ValueLabelItem>();
    public void UpdateEmployeeCategoriesItemsForSelectedCompany()
    {
        long? idCompany = SelectedAssignedCompany?.Value;
        // Items are matched through the EmployeeCategory2 tag each one carries. ToArray runs the
        // filter once, so later Active changes apply to a fixed list.
        EmployeesCategoriesItemsForSelectedCompany = AllEmployeesCategoriesItems
            .Where(o => o.GetTag<EmployeeCategory2>().IdCompany == idCompany)
            .ToArray()
        ;
    }

    public void SaveEmployeeCategoriesSelection()
    {
        // With no company selected, nothing is written.
        if (SelectedAssignedCompany == null) return;

        // The first Value unwraps the nullable selection and the second reads its company id.
        var userAssignedCompany = GetOrCreateUserAssignedCompany(SelectedAssignedCompany.Value.Value);
        // The category set for this company is replaced with the ids of the items marked Active.
        long[] idCategoriesForSave = EmployeesCategoriesItemsForSelectedCompany
            .Where(o => o.Active == true)
            .Select(o => o.ValueAsLong)
            .ToArray()
        ;
        userAssignedCompany.SetAssignedCategories(idCategoriesForSave);
    }

    public void LoadEmployeeCategoriesSelection()
    {
        // Every item is cleared first, so with no company selected all items show as unselected.
        foreach (var item in this.EmployeesCategoriesItemsForSelectedCompany)
            item.Active = false;

        long? idCompany = SelectedAssignedCompany?.Value;
        if (idCompany == null) return;

        // Loading for a company that has no entry yet also adds an empty entry to
        // UserAssignedCompanies.
        var userAssignedCompany = GetOrCreateUserAssignedCompany(idCompany.Value);
        var categoriesIds = userAssignedCompany.GetAssignedCategories();

        // Example: saved ids {3, 7} and items 3, 5, 7 leave items 3 and 7 Active and item 5
        // inactive.
        foreach (var item in this.EmployeesCategoriesItemsForSelectedCompany)
            item.Active = categoriesIds.Contains(item.ValueAsLong);
    }
    #endregion

    #region Assigned employees info
    public LongValueLabel? SelectedAssignedCompanyForEmployees { get; set; }
    public Dictionary<long, IEnumerable<ValueLabelItem>> EmployeesByIdCompany { get; set; } = new();
    public IEnumerable<ValueLabelItem> EmployeesItemsForSelectedCompany { get; set; } = Enumerable.Empty<ValueLabelItem>();
    public void UpdateEmployeesItemsForSelectedCompany()
    {
        long? idCompany = SelectedAssignedCompanyForEmployees?.Value;
        // A company must be selected here. If its id has no key in EmployeesByIdCompany, the
        // previous employee list stays as it was.
        if (EmployeesByIdCompany.ContainsKey(idCompany!.Value))
        {
            EmployeesItemsForSelectedCompany = EmployeesByIdCompany[idCompany.Value].ToArray();
        }
    }

    public void SaveEmployeesSelection()
    {
        if (SelectedAssignedCompanyForEmployees == null) return;

        var userAssignedCompany = GetOrCreateUserAssignedCompany(SelectedAssignedCompanyForEmployees.Value.Value);
        // The employee set for this company is replaced with the ids of the items marked Active.
        long[] idEmployeesForSave = EmployeesItemsForSelectedCompany
            .Where(o => o.Active == true)
            .Select(o => o.ValueAsLong)
            .ToArray()
        ;
        userAssignedCompany.SetAssignedEmployees(idEmployeesForSave);
    }

    public IEnumerable<UserAuthorization> UserAuthorizationsDenied { get; set; } = Enumerable.Empty<UserAuthorization>();

    public void LoadEmployeesSelection()
    {
        foreach (var item in this.EmployeesItemsForSelectedCompany)
            item.Active = false;

        long? idCompany = SelectedAssignedCompanyForEmployees?.Value;
        if (idCompany == null) return;

        var userAssignedCompany = GetOrCreateUserAssignedCompany(idCompany.Value);
        var employeesIds = userAssignedCompany.GetAssignedEmployees();

        foreach (var item in this.EmployeesItemsForSelectedCompany)
            item.Active = employeesIds.Contains(item.ValueAsLong);
    }
    #endregion

    /// <summary>
    /// A new entry is added to UserAssignedCompanies, so selections saved for a company not
    /// already in the list are kept. SingleOrDefault throws if the same
    /// company appears twice.
    /// </summary>
    private UserAssignedCompany2 GetOrCreateUserAssignedCompany(long idCompany)
    {
        var userAssignedCompany = UserAssignedCompanies.Where(o => o.IdCompany == idCompany).SingleOrDefault();

        if (userAssignedCompany == null)
        {
            userAssignedCompany = new UserAssignedCompany2
            {
                IdCompany = idCompany,
            };
            UserAssignedCompanies.Add(userAssignedCompany);
        }

        return userAssignedCompany;
    }
}
