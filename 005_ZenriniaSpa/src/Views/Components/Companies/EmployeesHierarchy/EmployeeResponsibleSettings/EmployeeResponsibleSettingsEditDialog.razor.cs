/*
 * Lets a user set, for one employee and one of two hierarchies, whether the employee is a
 * supervisor and who substitutes for them. Show first loads the employees active now, plus the
 * stored substitute if that one is no longer active. It then builds a model that copies the
 * hierarchy's pair of fields out of the employee. The form edits only those copies. OK writes them
 * back with ApplyChanges and saves the employee through the shared employees state, while Cancel
 * leaves the employee untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Companies.EmployeesHierarchy.EmployeeResponsibleSettings
{
    /// <summary>
    /// Holds editable copies of the supervisor flag and substitute id. EmployeesHyerarchy2.Main
    /// maps to IsSupervisor and IdSubstituteWhenResponsible, and any other value maps to
    /// IsSupervisor2 and IdSubstituteWhenResponsible2, both when reading and in ApplyChanges.
    /// </summary>
    public class EmployeeResponsibleSettingsEditDialogModel
    {
        private readonly Employee2 _employee;
        private readonly EmployeesHyerarchy2 _hierarchy;
        private readonly bool _isResponsible;

        private readonly IEnumerable<LongValueLabel> _employeesItems = Enumerable.Empty<LongValueLabel>();

        /// <summary>
        /// The dialog keeps this placeholder until Show runs: the hierarchy has its default value,
        /// the item list is empty, IsSupervisor is false and IdSubstitute is null.
        /// </summary>
        public EmployeeResponsibleSettingsEditDialogModel()
        {
            _employee = new Employee2();
        }

        public EmployeeResponsibleSettingsEditDialogModel(EmployeesHyerarchy2 hierarchy, Employee2 employee, bool isResponsible, IEnumerable<Employee2> allEmployees)
        {
            _employee = employee;
            _hierarchy = hierarchy;
            _isResponsible = isResponsible;
            // Each employee becomes a pair of its Id and its entity description, sorted by label
            // and materialised once with ToArray, so the combo's data is not re-evaluated each
            // time it is enumerated.
            _employeesItems = allEmployees.Select(o => new LongValueLabel(o.Id, o.GetEntityDescription())).OrderBy(o => o.Label).ToArray();

            if (hierarchy == EmployeesHyerarchy2.Main)
            {
                IsSupervisor = employee.IsSupervisor;
                IdSubstitute = employee.IdSubstituteWhenResponsible;
            }
            else
            {
                IsSupervisor = employee.IsSupervisor2;
                IdSubstitute = employee.IdSubstituteWhenResponsible2;
            }
        }

        public bool IsSupervisor { get; set; }
        public long? IdSubstitute { get; set; }

        /// <summary>
        /// Fixed at construction. The dialog shows the supervisor checkbox only when this is true,
        /// but ApplyChanges still writes IsSupervisor back either way, unchanged from the value it
        /// read.
        /// </summary>
        public bool IsResponsible => _isResponsible;
        public IEnumerable<LongValueLabel> EmployeesItems => _employeesItems;

        public string EmployeeName => _employee.GetLastFirstName();
        public long EmployeeId => _employee.Id;

        public Employee2 GetSourceEmployee()
        {
            return _employee;
        }

        /// <summary>
        /// Must run before saving, because the edits live only in this model until then; it changes
        /// the employee returned by GetSourceEmployee in place.
        /// </summary>
        public void ApplyChanges()
        {
            if (_hierarchy == EmployeesHyerarchy2.Main)
            {
                _employee.IsSupervisor = IsSupervisor;
                _employee.IdSubstituteWhenResponsible = IdSubstitute;
            }
            else
            {
                _employee.IsSupervisor2 = IsSupervisor;
                _employee.IdSubstituteWhenResponsible2 = IdSubstitute;
            }
        }
    }

    public class EmployeeResponsibleSettingsEditDialog : ComponentBase
    {
        private Action<DialogClosedResult, Employee2> _closedCallback;

        [Inject]
        private ApplicationStateFacadeService ApplicationStateFacade { get; set; }

        [Inject]
        private IdProviderService IdProvider { get; set; }

        [Inject]
        private GlobalDialogsStateService GlobalDialogsState { get; set; }

        [Inject]
        private EmployeesSharedStateService EmployeesState { get; set; }

        #region Properties, fields, constructors

        private bool IsVisible { get; set; }
        private EmployeeResponsibleSettingsEditDialogModel Model { get; set; } = new EmployeeResponsibleSettingsEditDialogModel();
        private AsFluentValidator Validator { get; set; }

        #endregion

        #region Private members

        /// <summary>
        /// ApplyChanges runs inside the guarded operation, so the employee already holds the new
        /// values when the save starts and keeps them even if an error is returned. A non-null
        /// result counts as an error and keeps the dialog open.
        /// </summary>
        private async void ConfirmDialog()
        {
            bool hasErrors = await ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
            {
                Model.ApplyChanges();
                await EmployeesState.SaveEntityAsync(Model.GetSourceEmployee());
            }) != null;
            if (hasErrors)
            {
                return;
            }

            CloseAndNotify(DialogClosedResult.Saved);
        }

        /// <summary>
        /// The form edits only the model's copies, so closing here leaves the employee's fields as
        /// they were. If the form was modified, the close waits for the unsaved-changes prompt to
        /// be confirmed.
        /// </summary>
        private void CancelDialog()
        {
            if (!Validator.Context.IsModified())
            {
                CloseAndNotify(DialogClosedResult.Cancel);
            }
            else
            {
                GlobalDialogsState.ShowConfirmUnsavedChanges(confirmed: () => CloseAndNotify(DialogClosedResult.Cancel));
            }
        }

        /// <summary>
        /// The employee passed back is the same instance given to Show; it has been updated in
        /// place only if the OK path ran ApplyChanges.
        /// </summary>
        private void CloseAndNotify(DialogClosedResult result)
        {
            Hide();
            _closedCallback?.Invoke(result, Model.GetSourceEmployee());
        }

        private void Hide()
        {
            IsVisible = false;
            StateHasChanged();
        }

        #region Data operations

        /// <summary>
        /// Keeps the employees active at UtilDateTime.Now, then adds back the substitute already
        /// set for the given hierarchy if the filter dropped it. For example, if substitute id 17
        /// has an employment that has ended, 17 is missing from filtered, is found in all and is
        /// appended, so the combo can still show the stored choice; the model sorts by label
        /// afterwards.
        /// </summary>
        private async Task<IEnumerable<Employee2>> GetEmployeesForModel(EmployeesHyerarchy2 hierarchy, Employee2 editingEmployee)
        {
            var all = await EmployeesState.GetEntitiesAsync();
            var filtered = all
                .Where(o => o.IsCurrentlyActiveInDate(UtilDateTime.Now))
                .ToList();

            // Necessario per poter riproporre anche un dipendente che potrebbe non essere attivo a causa della data di fine rapporto
            long? idSubstituteResponsible = hierarchy == EmployeesHyerarchy2.Main
                ? editingEmployee.IdSubstituteWhenResponsible
                : editingEmployee.IdSubstituteWhenResponsible2;

            // The pattern test fails for null and for ids of 0 or less, so an unset substitute
            // adds nothing. SingleOrDefault throws if more than one employee has that id, and an
            // id not found is skipped.
            if (idSubstituteResponsible is > 0 && !filtered.Any(o => o.Id == idSubstituteResponsible.Value))
            {
                var substituteResponsible = all.Where(o => o.Id == idSubstituteResponsible.Value).SingleOrDefault();
                if (substituteResponsible != null)
                {
                    filtered.Add(substituteResponsible);
                }
            }
            return filtered;
        }

        #endregion

        #endregion

        #region Public members

        /// <summary>
        /// The window becomes visible only after the employee list has been awaited, and the
        /// callback is stored after that await too. The same employee feeds both
        /// GetEmployeesForModel and the model.
        /// </summary>
        public async void Show(EmployeesHyerarchy2 hierarchy, Employee2 employee, bool isResponsible, Action<DialogClosedResult, Employee2> closedCallback = null)
        {
            IdProvider.Reset();
            var allEmployees = await GetEmployeesForModel(hierarchy, employee);
            Model = new EmployeeResponsibleSettingsEditDialogModel(hierarchy, employee, isResponsible, allEmployees);
            _closedCallback = closedCallback;
            IsVisible = true;
            StateHasChanged();
        }

        #endregion

        #region Render

        /// <summary>
        /// Emits the window only while IsVisible is true; every builder call keeps a fixed sequence
        /// number that Blazor uses to match output between renders.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            if (IsVisible)
            {
                __builder.OpenComponent<AsWindowBase>(0);
                __builder.AddAttribute(1, "Width", "350px");
                __builder.AddAttribute(2, "IsModal", true);
                __builder.AddAttribute(3, "CssClass", "as-employee-responsible-settings-edit-dialog");
                __builder.AddAttribute(4, "IsVisible", IsVisible);
                __builder.AddAttribute(5, "Title", (RenderFragment)(__builder2 =>
                {
                    // For an employee with Id 7, the pieces are the settings resource string, " -
                    // ", the last-first name, " - [ID ", "7" and "]", handed to HtmlHelper.ToHtml.
                    __builder2.AddContent(6, HtmlHelper.ToHtml(new string[]
                    {
                        AppStrings.Commons_Settings,
                        " - ",
                        Model.EmployeeName,
                        " - [ID ",
                        Model.EmployeeId.ToString(),
                        "]"
                    }));
                }));
                __builder.AddAttribute(7, "Content", (RenderFragment)(__builder2 =>
                {
                    __builder2.OpenComponent<EditForm>(8);
                    __builder2.AddAttribute(9, "Model", Model);
                    __builder2.AddAttribute(10, "ChildContent", (RenderFragment<EditContext>)(context => __builder3 =>
                    {
                        __builder3.OpenComponent<AsFluentValidator>(11);
                        __builder3.AddComponentReferenceCapture(12, __value =>
                        {
                            Validator = (AsFluentValidator)__value;
                        });
                        __builder3.CloseComponent();
                        __builder3.AddMarkupContent(13, "\r\n\r\n                ");
                        __builder3.OpenElement(14, "fieldset");
                        __builder3.AddAttribute(15, "class", "as-employee-responsible-settings-edit-dialog__form grid-form");
                        // The supervisor checkbox appears only for a responsible employee; the
                        // substitute combo below is always rendered.
                        if (Model.IsResponsible)
                        {
                            __builder3.OpenElement(16, "div");
                            __builder3.AddAttribute(17, "class", "as-employee-responsible-settings-edit-dialog__is-supervisor");
                            __builder3.OpenComponent<AsCheckBox>(18);
                            __builder3.AddAttribute(19, "Id", IdProvider.GetId("is-supervisor"));
                            __builder3.AddAttribute(20, "Label", "È un supervisore");
                            __builder3.AddAttribute(21, "Value", Model.IsSupervisor);
                            __builder3.AddAttribute(22, "ValueChanged", EventCallback.Factory.Create<bool>(this, __value =>
                            {
                                Model.IsSupervisor = __value;
                            }));
                            __builder3.CloseComponent();
                            __builder3.CloseElement();
                        }
                        __builder3.OpenElement(23, "div");
                        __builder3.AddAttribute(24, "class", "as-employee-responsible-settings-edit-dialog__substitute");
                        // Bound to a nullable id that matches IdSubstitute; whatever value the
                        // combo reports, null included, is what ApplyChanges later writes back.
                        __builder3.OpenComponent<AsComboBox<LongValueLabel, long?>>(25);
                        __builder3.AddAttribute(26, "Id", IdProvider.GetId("employees"));
                        __builder3.AddAttribute(27, "Data", Model.EmployeesItems);
                        __builder3.AddAttribute(28, "Label", AppStrings.Commons_Substitute);
                        __builder3.AddAttribute(29, "Value", Model.IdSubstitute);
                        // Created against this component, so Blazor re-renders the dialog after
                        // each selection; only the model's copy changes here.
                        __builder3.AddAttribute(30, "ValueChanged", EventCallback.Factory.Create<long?>(this, __value =>
                        {
                            Model.IdSubstitute = __value;
                        }));
                        __builder3.CloseComponent();
                        __builder3.CloseElement();
                        __builder3.CloseElement();
                    }));
                    __builder2.CloseComponent();
                    __builder2.AddMarkupContent(31, "\r\n\r\n            ");
                    __builder2.OpenComponent<DefaultWindowButtons>(32);
                    __builder2.AddAttribute(33, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
                    __builder2.AddAttribute(34, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
                    __builder2.CloseComponent();
                }));
                __builder.CloseComponent();
            }
        }

        #endregion
    }
}
