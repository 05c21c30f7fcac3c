using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Spa.Model.HR.Dialogs.Data;

namespace Zenrinia.Spa.Views.Components.HR.EmployeeEventsCategories
{
    public class EmployeeEventsCategoryEditDialogModel
    {
        private readonly EmployeeEventsCategory _employeeEventsCategory;

        public EmployeeEventsCategoryEditDialogModel(EmployeeEventsCategory employeeEventsCategory)
        {
            _employeeEventsCategory = employeeEventsCategory;
        }

        public EmployeeEventsCategory EmployeeEventsCategory => _employeeEventsCategory;

        public IEnumerable<EventCategoryUserAuthorization> UserAuthorizations { get; set; } = Enumerable.Empty<EventCategoryUserAuthorization>();

        /// <summary>
        /// Id 0 marks a category that has not been saved yet.
        /// </summary>
        public bool IsNewEntity => _employeeEventsCategory.Id == 0;
    }
}
