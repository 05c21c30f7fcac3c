/*
 * Blazor dialog for editing the company's HR configuration, including which Employee fields
 * require auditing comments. Show loads the first stored configuration, or a new one for the
 * current company, builds the option lists, marks the fields already required and makes the dialog
 * visible. After that render, focus moves to the judicial-record-expiry input. ConfirmDialog
 * validates the form, writes the selected fields into the configuration, saves it through the
 * shared state service and closes with Saved. CancelDialog closes with Cancel, asking first when
 * the form is modified.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.DomainModel.HR;
using Gallerio.Zenrinia.Helpers.AuditTrail;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Model.HR;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.HR;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.HR.Configuration {
    public partial class HrConfigurationEditDialog: ComponentBase {
        /// <summary>
        /// Placeholder so the dialog can render before Show supplies the real model.
        /// </summary>
        private CompanyHRConfigurationModel Model { get; set; } =
            new CompanyHRConfigurationModel(new CompanyHRConfiguration());

        /// <summary>
        /// Holds only the Employee option; its Active flag decides whether any targets are saved.
        /// </summary>
        private IEnumerable<ValueLabelItem> AuditObjectTypes { get; set; } = Enumerable.Empty<ValueLabelItem>();

        private IEnumerable<ValueLabelItem> EntityFields { get; set; } = Enumerable.Empty<ValueLabelItem>();

        private Func<DialogClosedResult, Task> _closedCallback;

        /// <summary>
        /// Cleared by Show so the default focus is applied once per opening, on the next render.
        /// </summary>
        private bool _defaultFocusSet;

        protected override void OnAfterRender(bool firstRender) {
            base.OnAfterRender(firstRender);
            if (!_defaultFocusSet) {
                _defaultFocusSet = true;
                CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("judicial-record-expiry"), true);
            }
        }

        private async void ConfirmDialog() {
            if (!Validator.Context.Validate()) {
                return;
            }

            // When any audit type is active, the Employee entry lists every active field key;
            // otherwise the stored targets are cleared to an empty string.
            var config = Model.GetConfigurationUpdated();
            if (AuditObjectTypes.Where(o => o.Active).ToArray().Length != 0) {
                var propertiesForTypeAdult = EntityFields.Where(o => o.Active).ToArray();
                Dictionary<AuditObjectType, string[]> requiredAuditingCommentsTargets =
                    new() {
                        { AuditObjectType.Employee, propertiesForTypeAdult.Select(o => (o.Value as string) ?? string.Empty).ToArray() }
                    };

                config.SetRequiredAuditingCommentsTargets(requiredAuditingCommentsTargets);
            } else {
                config.RequiredAuditingCommentsTargets = string.Empty;
            }

            var error = await Commons.ApplicationStateFacade.RunWaitAndCatchAsync(
                RequestedOperationType.Processing,
                async () => await CompanyHRConfigurationState.SaveEntityAsync(config));

            // A non-null error means the save failed; the dialog stays open so the user can retry.
            if (error != null) {
                return;
            }

            await CloseAndNotifyAsync(DialogClosedResult.Saved);
        }

        private void CancelDialog() {
            // An unmodified form closes at once; otherwise the close only runs if the user
            // confirms discarding the changes.
            if (!Validator.Context.IsModified()) {
                _ = CloseAndNotifyAsync(DialogClosedResult.Cancel);
            } else {
                GlobalDialogsState.ShowConfirmUnsavedChanges(() => _ = CloseAndNotifyAsync(DialogClosedResult.Cancel));
            }
        }

        private async Task CloseAndNotifyAsync(DialogClosedResult result) {
            // Hides before invoking the callback, so the caller sees the dialog closed when
            // notified.
            Hide();
            if (_closedCallback != null) {
                await _closedCallback(result);
            }
        }
        [Inject] private IAppCommonsService Commons { get; set; }

        [Inject] private IdProviderService IdProvider { get; set; }

        [Inject] private ICommonsJsInterop CommonsJs { get; set; }

        [Inject] private CompanyHRConfigurationSharedStateService CompanyHRConfigurationState { get; set; }

        [Inject] private GlobalDialogsStateService GlobalDialogsState { get; set; }

        private bool IsVisible { get; set; }

        private AsFluentValidator Validator { get; set; }

        private void Hide() {
            IsVisible = false;
            StateHasChanged();
        }

        /// <summary>
        /// Rebuilds both option lists from scratch, then marks as active the entries already stored
        /// in the configuration.
        /// </summary>
        private void LoadListItems(CompanyHRConfiguration config) {
            var auditValuesLabels = UtilAppLocalization.GetEnumTranslationLabels<AuditObjectType>();

            AuditObjectTypes = auditValuesLabels.Where(o => o.Value == AuditObjectType.Employee).Select(
                o => new ValueLabelItem(o.Value, o.Label)).OrderBy(o => o.Label).ToArray();

            var keyValues = AuditingHelper.GetPropertiesDescriptionsForType<Employee2>();
            var entityFields = new List<ValueLabelItem>();
            foreach (var kv in keyValues) {
                // Company and category id properties are never offered as auditable fields.
                if (kv.Key.Equals(nameof(Employee2.IdCompany)) || kv.Key.Equals(nameof(Employee2.IdEmployeeCategory))) {
                    continue;
                }

                entityFields.Add(new ValueLabelItem(kv.Key, kv.Value));
            }

            EntityFields = entityFields.OrderBy(o => o.Label).ToArray();

            Dictionary<AuditObjectType, string[]> requiredTargets = config.GetRequiredAuditingCommentsTargets();
            if (requiredTargets.ContainsKey(AuditObjectType.Employee)) {
                AuditObjectTypes.Single(o => o.Value.Equals(AuditObjectType.Employee)).Active = true;
                string[] propertiesForTypeAdult = requiredTargets[AuditObjectType.Employee];
                foreach (string prop in propertiesForTypeAdult) {
                    // Stored names are matched by the value's string form; stored names with no
                    // listed field are ignored.
                    var vli = EntityFields.Where(o => o.Value.ToString() == prop).SingleOrDefault();
                    if (vli != null) {
                        vli.Active = true;
                    }
                }
            }
        }

        public async void Show(Func<DialogClosedResult, Task> closedCallback = null) {
            _defaultFocusSet = false;
            // Reset before rendering so the ids used for the focus selector start fresh for this
            // opening.
            IdProvider.Reset();
            // Only the first configuration is edited; when none exists, a new one is created for
            // the current company.
            var config = (await CompanyHRConfigurationState.GetEntitiesAsync()).FirstOrDefault();
            config ??= new CompanyHRConfiguration {
                IdCompany = Commons.AppContext.IdCompany
            };
            LoadListItems(config);
            Model = new CompanyHRConfigurationModel(config);
            _closedCallback = closedCallback;
            IsVisible = true;
            StateHasChanged();
        }
    }
}
