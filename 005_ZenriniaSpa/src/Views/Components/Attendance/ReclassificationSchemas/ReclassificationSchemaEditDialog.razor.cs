/*
 * Shows a modal dialog that creates, copies or edits a reclassification schema together with its
 * operations. ShowAsync loads the operations, keeps a baseline snapshot of them, builds the model
 * and makes the window visible; only then does the render tree emit the window with a description
 * textbox and an operations grid. OK validates the model and saves the schema and its operations
 * together through the shared state service. Cancel compares the current data with the baseline
 * and asks for confirmation before discarding edits. Both paths end in CloseAndNotify, which hides
 * the window and reports the outcome and the schema to the callback passed to ShowAsync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.Util;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Attendance.ReclassificationSchema;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Util.Model;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Attendance.ReclassificationSchemaOperations;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Attendance.ReclassificationSchemas
{
    public class ReclassificationSchemaEditDialog : ComponentBase
    {
        /// <summary>
        /// Gives replacement IDs to operations copied from another schema in LoadModelDataAsync;
        /// one instance serves every show of this dialog.
        /// </summary>
        private readonly TemporaryIdProvider _temporaryIdProvider = new TemporaryIdProvider(-1000);

        /// <summary>
        /// Set by each ShowAsync call and may be null, which is why CloseAndNotify invokes it with
        /// a null check.
        /// </summary>
        private Action<DialogClosedResult, ReclassificationSchema2> _closedCallback;
        /// <summary>
        /// Cleared by ShowAsync and set by OnAfterRender, so focus moves to the description box
        /// once per show rather than on every re-render caused by typing or grid edits.
        /// </summary>
        private bool _defaultFocusSet;
        /// <summary>
        /// Baseline that CancelDialog compares against the grid's current list; it is replaced on
        /// every load so it always matches the operations the model started with.
        /// </summary>
        private IEnumerable<ReclassificationSchemaOperation2> _originalReclassificationSchemaOperations = Enumerable.Empty<ReclassificationSchemaOperation2>();

        [Inject] private IAppCommonsService AppCommons { get; set; }
        [Inject] private IdProviderService IdProvider { get; set; }
        [Inject] private ICommonsJsInterop CommonsJs { get; set; }
        
        [Inject] private ReclassificationSchemasSharedStateService ReclassificationSchemasState { get; set; }
        [Inject] private IReclassificationSchemaRpc ReclassificationSchemaRpc { get; set; }
        
        /// <summary>
        /// While false, BuildRenderTree emits nothing, so the whole window, form and validator
        /// leave the render tree and are built again on the next show.
        /// </summary>
        private bool IsVisible { get; set; }
        private ReclassificationSchemaEditDialogModel Model { get; set; } = new ReclassificationSchemaEditDialogModel();
        /// <summary>
        /// Captured by BuildForm during rendering, so it stays null until the form has rendered at
        /// least once; ConfirmDialog and CancelDialog both read it.
        /// </summary>
        private AsFluentValidator Validator { get; set; }

        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);

            // The description element exists only after a visible render, and its id comes from
            // the same IdProvider key that BuildForm uses.
            if (!_defaultFocusSet)
            {
                _defaultFocusSet = true;
                CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("description"), true);
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (!IsVisible)
            {
                return;
            }

            builder.OpenComponent<AsWindowBase>(0);
            builder.AddAttribute(1, "IsModal", true);
            builder.AddAttribute(2, "CssClass", "as-reclassification-schema-edit-dialog");
            builder.AddAttribute(3, "IsVisible", IsVisible);
            // Title and content are passed as fragments, so they read the current Model each time
            // the window renders instead of values fixed here.
            builder.AddAttribute(4, "Title", (RenderFragment)BuildTitle);
            builder.AddAttribute(5, "Content", (RenderFragment)BuildContent);
            builder.CloseComponent();
        }

        private void BuildTitle(RenderTreeBuilder builder)
        {
            // A new schema gets a fixed title; an existing one shows its ID, so Id 42 gives the
            // schema label followed by " - [ID 42]".
            if (Model.IsNewEntity)
            {
                builder.AddContent(0, MainStrings.ReclassificationSchemaEditDialog_TitleNew);
                return;
            }

            builder.AddContent(1, HtmlHelper.ToHtml(new[] { DataStrings.ReclassificationSchema, " - [ID ", Model.ReclassificationSchema.Id.ToString(), "]" }));
        }

        private void BuildContent(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AsEditForm>(0);
            builder.AddAttribute(1, "Model", Model);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)BuildForm);
            builder.CloseComponent();

            builder.OpenComponent<DefaultWindowButtons>(3);
            builder.AddAttribute(4, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
            builder.AddAttribute(5, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
            builder.CloseComponent();
        }

        private void BuildForm(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AsFluentValidator>(0);
            // Stores the validator instance rendered in this form, so later validation and
            // modified-state checks target the current show's form.
            builder.AddComponentReferenceCapture(1, value => Validator = (AsFluentValidator)value);
            builder.CloseComponent();

            builder.OpenElement(2, "fieldset");
            builder.AddAttribute(3, "class", "as-reclassification-schema-edit-dialog__form grid-form");

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "as-reclassification-schema-edit-dialog__description");
            builder.OpenComponent<AsTextBox>(6);
            builder.AddAttribute(7, "Id", IdProvider.GetId("description"));
            builder.AddAttribute(8, "Label", DataStrings.ReclassificationSchemas_Description);
            // Points the textbox's validation at the same Description property that the
            // validator's rule checks, so its messages appear under this field.
            builder.AddAttribute(9, "Validate", (Expression<Func<string>>)(() => Model.ReclassificationSchema.Description));
            builder.AddAttribute(10, "Value", Model.ReclassificationSchema.Description);
            // Writes straight into the schema object held by the model, which is the instance
            // passed to ShowAsync.
            builder.AddAttribute(11, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.ReclassificationSchema.Description = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "as-reclassification-schema-edit-dialog__reclassification-schema-operations");
            builder.OpenComponent<ReclassificationSchemaOperationsSimpleGrid>(14);
            builder.AddAttribute(15, "Entities", Model.ReclassificationSchemaOperations);
            // The grid hands back a new sequence that replaces the model's list; CancelDialog then
            // compares this list with the baseline.
            builder.AddAttribute(16, "EntitiesChanged", EventCallback.Factory.Create<IEnumerable<ReclassificationSchemaOperation2>>(this, value => Model.ReclassificationSchemaOperations = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
        }
        
        private async void ConfirmDialog()
        {
            // This includes the asynchronous duplicate-description check, so the dialog stays open
            // with messages shown when any rule fails.
            if (!await Validator.ValidateAsync())
            {
                // Valori non validi
                return;
            }

            // Salva in DB
            var error = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
                RequestedOperationType.Processing,
                async () =>
                {
                    // Schema and operations are saved in one call, so the operations edited in the
                    // grid go out with the description.
                    await ReclassificationSchemasState.SaveEntityAsync(Model.ReclassificationSchema, Model.ReclassificationSchemaOperations);
                });
            // A non-null result means the save failed and the facade has already reported it, so
            // the dialog stays open with the user's edits intact.
            if (error != null)
            {
                // Errore di validazione dei dati, l'errore sarà già stato gestito
                return;
            }

            CloseAndNotify(DialogClosedResult.Saved);
        }

        private void CancelDialog()
        {
            // Controlla se sono stati fatti cambi al profilo di rielaborazione
            var reclassificationSchemaOperationsChanges = UtilModel.DetectCollectionUpdateOperations(
                _originalReclassificationSchemaOperations, Model.ReclassificationSchemaOperations);

            // The dialog closes at once only when the operations list matches the baseline and the
            // edit context reports no field changes; otherwise the user must confirm, and
            // declining keeps the dialog open.
            if (!reclassificationSchemaOperationsChanges.HasChanges && !Validator.Context.IsModified())
            {
                CloseAndNotify(DialogClosedResult.Cancel);
                return;
            }

            // Conferma modifiche
            AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() => { CloseAndNotify(DialogClosedResult.Cancel); });
        }

        private void CloseAndNotify(DialogClosedResult result)
        {
            // The window is hidden before the callback runs, so a caller that reopens or refreshes
            // from the callback starts from a hidden dialog.
            Hide();

            _closedCallback?.Invoke(result, Model.ReclassificationSchema);
        }

        private void Hide()
        {
            IsVisible = false;
            StateHasChanged();
        }

        /// <summary>
        /// Existing schemas (Id &gt; 0) load their own operations. A new schema with a source ID
        /// loads the source's operations and turns them into new rows. Any other case starts with
        /// an empty list.
        /// </summary>
        private async Task LoadModelDataAsync(ReclassificationSchema2 reclassificationSchema, long? idCopyFromReclassificationSchema)
        {
            var modelReclassificationSchemaOperations = Enumerable.Empty<ReclassificationSchemaOperation2>();
            
            // Se non è nuovo legge i dettagli
            if (reclassificationSchema.Id > 0)
            {
                modelReclassificationSchemaOperations = await ReclassificationSchemaRpc.GetReclassificationSchemaOperationsAsync(reclassificationSchema.Id);
            }
            // E' un nuovo profilo che copia i dettagli da un altro profilo
            else if (idCopyFromReclassificationSchema.HasValue)
            {
                // Copia l'insieme
                modelReclassificationSchemaOperations = await ReclassificationSchemaRpc.GetReclassificationSchemaOperationsAsync(idCopyFromReclassificationSchema.Value);
                foreach (var changes in modelReclassificationSchemaOperations)
                {
                    // Assegna un ID temporaneo e svuota l'ID del profilo per salvarle come operazioni nuove.
                    changes.Id = _temporaryIdProvider.GetNextId();
                    // Clearing the owning schema ID together with the fresh ID makes the save
                    // treat each copied operation as a new row for the schema being created.
                    changes.IdReclassificationSchema = 0;
                }
            }

            // The snapshot is taken after the copied IDs are rewritten, so a freshly copied schema
            // counts as unchanged until the user edits it.
            _originalReclassificationSchemaOperations = UtilReflection.ShallowCopyCollection(modelReclassificationSchemaOperations);

            // The model is replaced only after both RPC calls finish, so a failed load leaves the
            // previous model in place.
            Model = new ReclassificationSchemaEditDialogModel(reclassificationSchema, modelReclassificationSchemaOperations);
        }

        #region Public
        
        /// <summary>
        /// Loads the data before making the dialog visible, so the first visible render already has
        /// the schema and its operations. Copying is allowed only for a new schema.
        /// </summary>
        public async Task ShowAsync(ReclassificationSchema2 reclassificationSchema, long? idCopyFromReclassificationSchema, Action<DialogClosedResult, ReclassificationSchema2> closedCallback = null)
        {
            _defaultFocusSet = false;
            // Resets generated element IDs, so the description id built by BuildForm and the focus
            // selector in OnAfterRender agree for this show.
            IdProvider.Reset();

            // With a null source ID the lifted comparison is false, so editing an existing schema
            // without a copy source passes this check.
            if (reclassificationSchema.Id > 0 && idCopyFromReclassificationSchema > 0)
            {
                throw new ArgumentException("Si possono copiare le impostazioni di un profilo di rielaborazione esistente solo alla creazione di un nuovo utente.", nameof(idCopyFromReclassificationSchema));
            }

            await LoadModelDataAsync(reclassificationSchema, idCopyFromReclassificationSchema);

            _closedCallback = closedCallback;
            
            IsVisible = true;
            StateHasChanged();
        }
        
        #endregion
    }
}
