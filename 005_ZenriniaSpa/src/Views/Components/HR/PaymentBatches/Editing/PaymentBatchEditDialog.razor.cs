/*
 * Shows a modal window for editing a payment batch (date, description, remarks) and its payment
 * items, or a copy of them with all ids cleared, and saves or exports it. Show loads the batch,
 * its items and the employees into a fresh model and then makes the window visible. The render
 * methods build by hand the window, a tab strip with the batch fields and an in-cell editable
 * grid, and the save, close and export buttons. Grid edits and deletions change only the grid rows
 * and a list of deleted item ids until SaveChangesAsync prunes the source items, commits each row
 * onto its source item and sends everything through the shared state service. HasChanges compares
 * the form and the rows with their sources to decide whether closing needs confirmation and
 * whether export saves first.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.DomainModel.HR;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.HR.Data;
using Zenrinia.Spa.Rpc.HR.PaymentBatches;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.State.HR;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.State;

namespace Zenrinia.Spa.Views.Components.HR.PaymentBatches.Editing;

public class PaymentBatchEditDialog : ComponentBase
{
	[Inject]
	private IAppCommonsService          AppCommons         { get; set; } = null!;
	[Inject]
	private IdProviderService           IdProvider         { get; set; } = null!;
	[Inject]
	private ICommonsJsInterop           CommonsJs          { get; set; } = null!;
	[Inject]
	private PaymentBatchesSharedStateService PaymentBatchesState { get; set; } = null!;
	[Inject]
	private IPaymentBatchRpc            PaymentBatchRpc    { get; set; } = null!;
	[Inject]
	private EmployeesSharedStateService EmployeesState     { get; set; } = null!;
	[Inject]
	private IUrlService                 UrlService         { get; set; } = null!;

	/// <summary>
	/// Replaced by a new instance on each load; it starts as an empty model so the property is not
	/// null before the first Show.
	/// </summary>
	private PaymentBatchEditDialogModel Model { get; set; } = new();
	private bool                        IsVisible           { get; set; }
	/// <summary>
	/// Cleared by Show, so the description box is focused once after each opening rather than on
	/// every render.
	/// </summary>
	private bool                        _defaultFocusSet;
	/// <summary>
	/// Set only after a successful load in Show. CloseAndNotify runs it with the result and the
	/// batch; null means no one is notified.
	/// </summary>
	private Action<DialogClosedResult, PaymentBatch>? _closedCallback;
	/// <summary>
	/// Captured from the rendered AsFluentValidator in RenderEditForm. ConfirmDialog and HasChanges
	/// read its Context, so they need the window to have rendered since it was opened.
	/// </summary>
	private Views.Bases.Validation.AsFluentValidator Validator { get; set; } = null!;

	protected override void OnAfterRender(bool firstRender)
	{
		base.OnAfterRender(firstRender);

		// The selector uses the same IdProvider key, description, as the text box in
		// RenderBatchTab, so renaming one without the other loses the default focus.
		if (!_defaultFocusSet)
		{
			_defaultFocusSet = true;
			CommonsJs.FocusInputFromBlazor( "#" + IdProvider.GetId("description"));
		}
	}
	
	private async void HandleExportPaymentListButtonClicked()
	{
		await ExportPaymentsListToXmlAsync();
	}

	private void HandleGridUpdateItem(GridCommandEventArgs args)
	{
		var item = (PaymentItemData) args.Item;
		// The row is found by its own source item (in a copy every id is zero). The edited values are
		// copied onto the row held in GridData, because the grid passes in a separate item instance.
		var itemToUpdate = Model.GridData.Where(o => o.SourceItem == item.SourceItem).Single();
		// Single throws if no row, or more than one row, holds this source item. The source item
		// itself stays unchanged until SaveChangesAsync, which is what lets HasChanges see the
		// edit.
		UtilReflection.ShallowCopy(item, itemToUpdate);
	}
		
	private void HandleGridDeleteItem(GridCommandEventArgs args)
	{
		var itemDeleted = (PaymentItemData) args.Item;
		// The list is replaced rather than changed in place, so the grid sees a new Data reference
		// and re-renders. The id is recorded so the save asks the server to delete the item.
		var newItems    = Model.GridData.Where(o => o.SourceItem != itemDeleted.SourceItem).ToList();
		Model.GridData = newItems;
		Model.IdPaymentBatchItemsDeleted.Add(itemDeleted.IdPaymentBatchItem);        
	}

	/// <summary>
	/// A successful save leaves the window open; only CancelDialog closes it and runs the callback.
	/// Invalid input stops here before anything is sent.
	/// </summary>
	async void           ConfirmDialog()
	{
		if (!Validator.Context.Validate())
		{
			// Errori di validazione
			return;
		}

		// A save that throws is caught by RunWaitAndCatchAsync, so the window stays open with the
		// grid edits still in place.
		await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () => { await SaveChangesAsync(); });
	}

	/// <summary>
	/// With no changes the window closes at once. Otherwise it closes only if the user confirms
	/// discarding the changes, and the callback then receives Cancel.
	/// </summary>
	private void CancelDialog()
	{
		if (!HasChanges())
		{
			CloseAndNotify(DialogClosedResult.Cancel);
			return;
		}

		AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() => { CloseAndNotify(DialogClosedResult.Cancel); });
	}

	/// <summary>
	/// Export works on the stored batch, so pending edits are saved first inside the same wait
	/// scope. The ticket and the error list are copied out of the lambda for use after it returns.
	/// </summary>
	private async Task ExportPaymentsListToXmlAsync()
	{
		var        ticket = string.Empty;
		IEnumerable<string> errors = Array.Empty<string>();
		
		await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
		{
			if (HasChanges())
			{
				// Se ci sono modifiche da salvare, devo salvarle prima di esportare
				await SaveChangesAsync();
			}
                
			var result   = await PaymentBatchRpc.ExportPaymentBatchToXmlAsync(Model.PaymentBatch.Id);
			ticket       = result.Ticket;
			errors       = result.Errors;
		});

		if (errors.Any())
		{
			// Each server message goes on its own line. For example, errors A and B give the
			// heading, two line breaks, then A<br/>B.
			var body = "Verificare e correggere i seguenti problemi:<br/><br/>" + String.Join("<br/>", errors);
			AppCommons.GlobalDialogsState.ShowError(body, MainStrings.PaymentBatchEditDialog_ErrorExporting);
		}
		else
		{
			// With no errors, the ticket from the export result is handed to the URL service to
			// download the file.
			UrlService.DownloadFile(ticket);
		}
	}

	private async Task SaveChangesAsync()
	{
		// Deleted rows are removed from the source list before grid edits are committed, so that
		// removed items are not written back: every item no grid row holds (in a copy every id is zero).
		Model.PaymentBatchItems.RemoveAll(o => Model.GridData.All(gridItem => gridItem.SourceItem != o));
			
		// Committing after the prune writes each row's edited values onto its source item, so the
		// list sent below holds the remaining rows with their edits.
		foreach (var gridItem in Model.GridData)
		{
			gridItem.CommitChangesToSourceItem();
		}

		// The deleted ids are cleared only after the save returns. If the save throws they stay
		// listed and a retry sends them again; once they are cleared, a later save does not repeat
		// the deletions.
		await PaymentBatchesState.SaveEntityAsync(Model.PaymentBatch, Model.PaymentBatchItems, Model.IdPaymentBatchItemsDeleted);
		Model.IdPaymentBatchItemsDeleted.Clear();

	}

	/// <summary>
	/// Returns true when the form fields, the row count, or any row's Amount or Remarks differ from
	/// its source. For example, a row loaded at 100 and edited to 120 differs from its source item
	/// until a save commits it. After a save the pruned list and the grid have equal counts and
	/// values, so only the form check can still report a change.
	/// </summary>
	private bool HasChanges()
	{
		if (Validator.Context.IsModified())
		{
			return true;
		}
		
		// A count mismatch means rows were deleted.
		if (Model.PaymentBatchItems.Count != Model.GridData.Count)
		{
			return true;
		}
			
		foreach (var gridItem in Model.GridData)
		{
			// Each row's own source item: in a copy every id is zero, so the ids cannot tell them apart.
			var itemToCompare = gridItem.SourceItem;

			// Only Amount and Remarks are compared, the two columns the grid lets the user edit.
			if (itemToCompare.Amount != gridItem.Amount || itemToCompare.Remarks != gridItem.Remarks)
			{
				return true;
			}
		}
			
		return false;
	}

	/// <summary>
	/// On Cancel the batch may still carry unsaved edits, because the form fields write straight
	/// into Model.PaymentBatch.
	/// </summary>
	private void CloseAndNotify(DialogClosedResult result)
	{
		Hide();
		_closedCallback?.Invoke(result, Model.PaymentBatch);
	}
	
	/// <summary>
	/// Re-rendering with IsVisible false makes BuildRenderTree emit nothing, which removes the
	/// window and the components inside it.
	/// </summary>
	private void Hide()
	{
		IsVisible = false;
		StateHasChanged();
	}
	
	/// <summary>
	/// The batch and its items arrive as a tuple, and the employees list is passed to the model
	/// along with them.
	/// </summary>
	private async Task LoadModelDataAsync(long idPaymentBatch, bool forCopy)
	{
		var result    = await PaymentBatchesState.GetEntityWithItemsAsync(idPaymentBatch);
		var employees = await EmployeesState.GetEntitiesAsync();

		Model = new PaymentBatchEditDialogModel(result.Item1, result.Item2, employees);

		if (forCopy)
		{
			// Creo una copia dei dati di esportazione, senza ID
			Model.PaymentBatch.Id = 0;
			// Ids are cleared on the batch, on every item and on every grid row, so nothing in the
			// model refers to the stored batch or its items.
			foreach (var item in Model.PaymentBatchItems)
			{
				item.Id             = 0;
				item.IdPaymentBatch = 0;
			}

			foreach (var item in Model.GridData)
			{
				item.IdPaymentBatchItem = 0;
			}
		}
	}
	
	/// <summary>
	/// Each opening resets the focus flag and the IdProvider before rendering, so generated ids and
	/// the default focus start fresh. The callback and visibility are set only after the load
	/// succeeds.
	/// </summary>
	public async void Show(long idPaymentBatch, bool forCopy, Action<DialogClosedResult, PaymentBatch>? closedCallback = null)
	{
		_defaultFocusSet = false;
		IdProvider.Reset();
		// A failed load is shown as an error and the dialog stays shut, rather than showing the
		// previous or default model in place of the batch asked for.
		if (await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () => {  await LoadModelDataAsync(idPaymentBatch, forCopy); } ) != null)
			return;

		_closedCallback = closedCallback;
		IsVisible       = true;
		StateHasChanged();
	}

	/// <summary>
	/// The window is built only while visible. The integer sequence numbers are fixed per position,
	/// as Blazor's diffing needs, and must stay unique within each builder when the tree is edited.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		if (IsVisible)
		{
			builder.OpenComponent<AsWindowBase>(0);
			builder.AddAttribute(1, "IsModal", true);
			builder.AddAttribute(2, "CssClass", "as-payment-batch-edit-dialog");
			builder.AddAttribute(3, "ShowMaximize", true);
			builder.AddAttribute(4, "IsVisible", IsVisible);
			builder.AddAttribute(5, "Title", (RenderFragment) RenderTitle);
			builder.AddAttribute(8, "Content", (RenderFragment) RenderContent);
			builder.CloseComponent();
		}
	}

	private void RenderTitle(RenderTreeBuilder builder)
	{
		// A new entity gets the plain new-batch title; otherwise the title shows the batch label
		// followed by its id.
		if (Model.IsNewEntity)
		{
			builder.AddContent(6, MainStrings.PaymentBatchEditDialog_TitleNew);
			return;
		}

		builder.AddContent(7, HtmlHelper.ToHtml(DataStrings.PaymentBatch, " - [ID ", Model.PaymentBatch.Id.ToString(), "]"));
	}

	private void RenderContent(RenderTreeBuilder builder)
	{
		builder.OpenComponent<AsEditForm>(9);
		builder.AddAttribute(10, "Model", Model);
		builder.AddAttribute(11, "ChildContent", (RenderFragment) RenderEditForm);
		builder.CloseComponent();

		// The buttons sit outside the form, so Save reaches validation through the captured
		// Validator rather than through form submission.
		builder.OpenComponent<DefaultWindowButtons>(99);
		builder.AddAttribute(100, "OkLabel", AppStrings.Commons_Save);
		builder.AddAttribute(101, "CancelLabel", AppStrings.Commons_Close);
		builder.AddAttribute(102, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
		builder.AddAttribute(103, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
		// The export button is passed as child content of the default buttons, beside Save and
		// Close.
		builder.AddAttribute(104, "ChildContent", (RenderFragment) RenderExportButton);
		builder.CloseComponent();
	}

	private void RenderEditForm(RenderTreeBuilder builder)
	{
		builder.OpenComponent<AsFluentValidator>(12);
		// Reference capture sets Validator during rendering. A new instance is captured whenever
		// the window is rebuilt after being hidden.
		builder.AddComponentReferenceCapture(13, value => Validator = (AsFluentValidator) value);
		builder.CloseComponent();

		builder.OpenComponent<TelerikTabStrip>(15);
		builder.AddAttribute(16, "Class", "as-tab-strip");
		// Keeps inactive tabs rendered, so switching tabs does not drop the grid or the field
		// components and their state.
		builder.AddAttribute(17, "PersistTabContent", true);
		builder.AddAttribute(18, "ChildContent", (RenderFragment) RenderTabs);
		builder.CloseComponent();
	}

	private void RenderTabs(RenderTreeBuilder builder)
	{
		builder.OpenComponent<TabStripTab>(19);
		builder.AddAttribute(20, "Title", DataStrings.PaymentBatch);
		builder.AddAttribute(21, "ChildContent", (RenderFragment) RenderBatchTab);
		builder.CloseComponent();

		builder.OpenComponent<TabStripTab>(50);
		builder.AddAttribute(51, "Title", MainStrings.PaymentBatchEditDialog_PaymentsList);
		builder.AddAttribute(52, "Class", "as-payment-batch-edit-dialog__items-tab");
		builder.AddAttribute(53, "ChildContent", (RenderFragment) RenderItemsTab);
		builder.CloseComponent();
	}

	private void RenderBatchTab(RenderTreeBuilder builder)
	{
		builder.OpenElement(22, "fieldset");
		builder.AddAttribute(23, "class", "as-payment-batch-edit-dialog__form grid-form");

		builder.OpenElement(24, "div");
		builder.AddAttribute(25, "class", "as-payment-batch-creation-dialog__payment-date");
		builder.OpenComponent<AsDatePicker<DateTime>>(26);
		builder.AddAttribute(27, "Label", DataStrings.PaymentBatches_PaymentDate);
		// Each field pairs a Validate expression naming the model property with a
		// Value/ValueChanged pair that writes straight into Model.PaymentBatch. Edits therefore
		// change the batch before any save.
		builder.AddAttribute(28, "Validate", (Expression<Func<DateTime>>) (() => Model.PaymentBatch.PaymentDate));
		builder.AddAttribute(29, "Value", Model.PaymentBatch.PaymentDate);
		builder.AddAttribute(30, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value => Model.PaymentBatch.PaymentDate = value));
		builder.CloseComponent();
		builder.CloseElement();

		builder.OpenElement(32, "div");
		builder.AddAttribute(33, "class", "as-payment-batch-edit-dialog__description");
		builder.OpenComponent<AsTextBox>(34);
		// This is the same IdProvider key that OnAfterRender uses to focus this box.
		builder.AddAttribute(35, "Id", IdProvider.GetId("description"));
		builder.AddAttribute(36, "Label", DataStrings.PaymentBatches_Description);
		builder.AddAttribute(37, "Validate", (Expression<Func<string>>) (() => Model.PaymentBatch.Description));
		builder.AddAttribute(38, "Value", Model.PaymentBatch.Description);
		builder.AddAttribute(39, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.PaymentBatch.Description = value));
		builder.CloseComponent();
		builder.CloseElement();

		builder.OpenElement(41, "div");
		builder.AddAttribute(42, "class", "as-payment-batch-edit-dialog__remarks");
		builder.OpenComponent<AsTextArea>(43);
		builder.AddAttribute(44, "Label", DataStrings.PaymentBatchDataView_Remarks);
		builder.AddAttribute(45, "Validate", (Expression<Func<string>>) (() => Model.PaymentBatch.Remarks));
		builder.AddAttribute(46, "value", Model.PaymentBatch.Remarks);
		builder.AddAttribute(47, "valueChanged", EventCallback.Factory.Create<string>(this, value => Model.PaymentBatch.Remarks = value));
		builder.CloseComponent();
		builder.CloseElement();

		builder.AddMarkupContent(48, "<div class=\"as-payment-batch-edit-dialog__export\"></div>");
		builder.CloseElement();
	}

	private void RenderItemsTab(RenderTreeBuilder builder)
	{
		builder.OpenElement(54, "div");
		builder.AddAttribute(55, "class", "as-payment-batch-edit-dialog__items");

		builder.OpenComponent<TelerikGrid<PaymentItemData>>(56);
		// The grid shows Model.GridData. Deleting a row replaces this list, and in-cell edits come
		// back through OnUpdate.
		builder.AddAttribute(57, "Data", Model.GridData);
		builder.AddAttribute(58, "EditMode", GridEditMode.Incell);
		builder.AddAttribute(59, "Height", "100%");
		builder.AddAttribute(60, "Resizable", true);
		builder.AddAttribute(61, "OnDelete", EventCallback.Factory.Create<GridCommandEventArgs>(this, HandleGridDeleteItem));
		builder.AddAttribute(62, "OnUpdate", EventCallback.Factory.Create<GridCommandEventArgs>(this, HandleGridUpdateItem));
		builder.AddAttribute(63, "GridColumns", (RenderFragment) RenderGridColumns);
		builder.CloseComponent();

		builder.CloseElement();
	}

	private void RenderGridColumns(RenderTreeBuilder builder)
	{
		builder.OpenComponent<GridColumn>(64);
		// FullName and Iban are read-only; only the Amount and Remarks columns accept edits.
		builder.AddAttribute(65, "Field", "FullName");
		builder.AddAttribute(66, "Title", DataStrings.Employee);
		builder.AddAttribute(67, "Editable", false);
		builder.AddAttribute(68, "Resizable", true);
		builder.AddAttribute(69, "Width", "180px");
		builder.CloseComponent();

		builder.OpenComponent<GridColumn>(71);
		builder.AddAttribute(72, "Field", "Iban");
		builder.AddAttribute(73, "Title", DataStrings.Employees_BankIban);
		builder.AddAttribute(74, "Editable", false);
		builder.AddAttribute(75, "Resizable", true);
		builder.AddAttribute(76, "Width", "200px");
		builder.CloseComponent();

		builder.OpenComponent<GridColumn>(78);
		builder.AddAttribute(79, "Field", "Amount");
		builder.AddAttribute(80, "DisplayFormat", "{0}");
		builder.AddAttribute(81, "Editable", true);
		builder.AddAttribute(82, "Title", AppStrings.Commons_Amount);
		builder.AddAttribute(83, "Width", "130px");
		builder.CloseComponent();

		builder.OpenComponent<GridColumn>(85);
		builder.AddAttribute(86, "Field", "Remarks");
		builder.AddAttribute(87, "Title", AppStrings.Commons_Notes);
		builder.AddAttribute(88, "Editable", true);
		builder.AddAttribute(89, "EditorType", (GridEditorType?) GridEditorType.TextArea);
		builder.AddAttribute(90, "Width", "200px");
		builder.CloseComponent();

		builder.OpenComponent<GridCommandColumn>(92);
		builder.AddAttribute(93, "Width", "50px");
		builder.AddAttribute(94, "ChildContent", (RenderFragment<object>) (context => commandBuilder =>
		{
			commandBuilder.OpenComponent<GridCommandButton>(95);
			// The Delete command raises the grid's OnDelete, which HandleGridDeleteItem handles.
			commandBuilder.AddAttribute(96, "Command", "Delete");
			commandBuilder.AddAttribute(97, "IconClass", "fas fa-trash-alt as-color-danger");
			commandBuilder.CloseComponent();
		}));
		builder.CloseComponent();
	}

	private void RenderExportButton(RenderTreeBuilder builder)
	{
		builder.OpenComponent<AsButton>(105);
		builder.AddAttribute(106, "IconClass", CssClasses.Info("fas fa-download"));
		// Clicking runs the export, which saves pending changes first.
		builder.AddAttribute(107, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleExportPaymentListButtonClicked));
		builder.AddAttribute(108, "ChildContent", (RenderFragment) (contentBuilder =>
		{
			contentBuilder.OpenElement(109, "span");
			contentBuilder.AddContent(110, MainStrings.PaymentBatchEditDialog_ExportPaymentsList);
			contentBuilder.CloseElement();
			contentBuilder.AddMarkupContent(111, "...");
		}));
		builder.CloseComponent();
	}
}
