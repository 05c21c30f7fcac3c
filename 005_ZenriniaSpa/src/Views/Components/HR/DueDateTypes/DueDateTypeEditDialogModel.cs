/*
 * Wraps the due date type being edited by reference, so changes made through the model reach the
 * caller's instance; an Id of 0 marks the entity as new.
 */
using Gallerio.Zenrinia.DomainModel.HR;

namespace Zenrinia.Spa.Views.Components.HR.DueDateTypes
{
    public class DueDateTypeEditDialogModel
    {
        private readonly DueDateType _dueDateType;

        public DueDateTypeEditDialogModel()
        {
            _dueDateType = new DueDateType();
        }

        public DueDateTypeEditDialogModel(DueDateType dueDateType)
        {
            _dueDateType = dueDateType;
        }

        public DueDateType DueDateType => _dueDateType;

        public bool IsNewEntity => _dueDateType.Id == 0;
    }
}
