/*
 * Holds the add-tags dialog's input text, the listed tag items and the ids of the target
 * employees.
 */
using System.Collections.Generic;
using Zenrinia.Commons.Collections;

namespace Zenrinia.Spa.Views.Components.Companies.Employees.Dialogs.AddTags
{
    public class AddEmployeesTagsDialogModel
    {
        public string TagToAdd { get; set; } = string.Empty;
        public List<ValueLabelItem> Tags { get; set; } = new(); 
        public List<long> IdEmployees { get; set; } = new();
    }
}
