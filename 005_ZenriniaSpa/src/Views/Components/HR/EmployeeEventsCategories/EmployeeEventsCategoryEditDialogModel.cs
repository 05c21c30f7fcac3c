/*
 * Pairs the category being edited, held by reference so edits change the caller's object, with the
 * per-user authorization rows the dialog builds; a category whose Id is 0 counts as new.
 */
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Spa.Model.HR.Dialogs.Data;

namespace Zenrinia.Spa.Views.Components.HR.EmployeeEventsCategories
{
    public class EmployeeEventsCategoryEditDialogModel
    {
        private readonly EmployeeEventsCategory2 _employeeEventsCategory;

        public EmployeeEventsCategoryEditDialogModel(EmployeeEventsCategory2 employeeEventsCategory)
        {
            _employeeEventsCategory = employeeEventsCategory;
        }

        public EmployeeEventsCategory2 EmployeeEventsCategory => _employeeEventsCategory;

        public IEnumerable<EventCategoryUserAuthorization> UserAuthorizations { get; set; } = Enumerable.Empty<EventCategoryUserAuthorization>();

        public bool IsNewEntity => _employeeEventsCategory.Id == 0;
    }
}
