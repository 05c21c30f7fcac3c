/*
 * Shows a modal window for editing one document's fields and its assignment list, and saves the
 * result through the document RPC service. Show loads the document, users, categories and
 * employees, builds a fresh model, then makes the window visible. The render methods bind form
 * controls straight to that model. ConfirmDialog validates and saves, while CancelDialog may ask
 * before discarding edits. Both end in CloseAndNotify, which hides the window and calls the
 * callback given to Show.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.Data.Docs;
using Telerik.Blazor.Components;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Docs.Document;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.State.Docs;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Controls;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Documents.DocumentsManagement.DocumentEdit;

public class DocumentEditDialog : ComponentBase
{
    
#region PUBLIC INTERFACE

	#region DATA MEMBERS

		#region PRIVATE MEMBERS

			/// <summary>
			/// Sentinel id compared against the combo selection in
			/// HandleAddAssignmentButtonClicked; when it matches, AddAssignment receives null
			/// instead of an id.
			/// </summary>
			private const long NewItemId = -2;

			/// <summary>
			/// Starts as an empty model so the component has something to bind before the first
			/// Show; Show replaces it on every call.
			/// </summary>
			private DocumentEditDialogModel Model { get; set; } = new();

			/// <summary>
			/// Set by each Show call, replacing any earlier callback, and invoked once per close.
			/// </summary>
			private Action<DialogClosedResult>? _closedCallback;

			/// <summary>
			/// Makes the name box get focus only once per opening; Show clears it so the next
			/// render after opening focuses again.
			/// </summary>
			private bool _defaultFocusSet;

			private bool IsVisible { get; set; }

			/// <summary>
			/// Filled by the component reference capture in RenderForm, so it is only usable once
			/// the form has rendered.
			/// </summary>
			private AsFluentValidator Validator { get; set; } = default!;

		#endregion

		#region DEPENDENCY INJECTION

			[Inject]
			private IAppCommonsService AppCommons { get; set; } = default!;

			[Inject]
			private IdProviderService IdProvider { get; set; } = default!;

			[Inject]
			private ICommonsJsInterop CommonsJs { get; set; } = default!;

			[Inject]
			private DocumentCategoriesSharedStateService DocumentCategoriesState { get; set; } = default!;

			[Inject]
			private UsersSharedStateService UsersState { get; set; } = default!;

			[Inject]
			private EmployeesSharedStateService EmployeesState { get; set; } = default!;

			[Inject]
			private IDocumentRpc DocumentRpc { get; set; } = default!;

		#endregion

	#endregion

	#region EVENT NOTIFICATIONS

		#region LIFECYCLE COMPONENT

			/// <summary>
			/// Runs after every render, but the flag lets the focus call through just once until
			/// Show resets it.
			/// </summary>
			protected override void OnAfterRender( bool firstRender )
			{
				base.OnAfterRender( firstRender );

				if( _defaultFocusSet )
					return;

				_defaultFocusSet = true;

				// The selector must use the same IdProvider key, "name", as the name text box in
				// RenderDocumentTab, or focus targets no element.
				CommonsJs.FocusInputFromBlazor( $"#{IdProvider.GetId( "name" )}", selectContent: true );
			}

		#endregion
	#endregion

	#region METHODS

		/// <summary>
		/// The combo selection is cleared before anything else, so the combo resets even when
		/// nothing is added. For example, selection 15 adds an assignment for id 15, selection -2
		/// (NewItemId) adds one with a null id, and no selection adds nothing.
		/// </summary>
		private void HandleAddAssignmentButtonClicked()
		{
			var id = Model.IdAssignableItemSelected;

			Model.IdAssignableItemSelected = null;

			if( !id.HasValue )
				return;

			if( id == NewItemId )
				id = null;

			Model.AddAssignment( id );
		}

		private void HandleRemoveAssignmentButtonClicked()
		{
			Model.RemoveSelectedAssignments();
		}


		/// <summary>
		/// Validation runs first; if it fails, nothing is sent and the dialog stays open.
		/// </summary>
		private async void ConfirmDialog()
		{
			if( !Validator.Context.Validate() )
				return;

			// The save runs inside the application state wrapper. A non-null result from it is
			// treated as a failure and returns early, so the dialog stays open and the callback is
			// not called.
			if (await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
			{
				var assignments = Model.GetAssignments();

				// Any negative assignment id is sent as 0. For example, an assignment held with id
				// -1 goes out with id 0, while id 7 is sent unchanged.
				foreach (var assignment in assignments)
				{
					if (assignment.Id < 0)
						assignment.Id = 0;
				}

				await DocumentRpc.SaveDocumentDataAsync(new DocumentData
				{
					Document = Model.GetDocument(),
					Attachment = Model.GetAttachment(),
					Assignments = assignments
				});
			}) is not null) return;

			CloseAndNotify( DialogClosedResult.Saved );
		}


		/// <summary>
		/// An unmodified form closes at once. Otherwise the close only happens through the callback
		/// passed to the unsaved-changes prompt.
		/// </summary>
		private void CancelDialog()
		{
			if( !Validator.Context.IsModified() )
			{
				CloseAndNotify( DialogClosedResult.Cancel );
			}
			else
			{
				AppCommons.GlobalDialogsState
					.ShowConfirmUnsavedChanges( () => CloseAndNotify( DialogClosedResult.Cancel ) );
			}
		}


		/// <summary>
		/// Hides before notifying, so the callback sees the dialog already closed.
		/// </summary>
		private void CloseAndNotify( DialogClosedResult result )
		{
			Hide();

			_closedCallback?.Invoke( result );
		}


		private void Hide()
		{
			IsVisible = false;
			// Needed because Hide is called from event handlers and prompt callbacks, and
			// BuildRenderTree only drops the window on the next render.
			StateHasChanged();
		}

	#endregion

	#region RENDERING

		/// <summary>
		/// When hidden nothing is emitted, so the window and its form are removed from the tree,
		/// and they are rebuilt on the next Show.
		/// </summary>
		protected override void BuildRenderTree( RenderTreeBuilder builder )
		{
			if( !IsVisible )
				return;

			builder.OpenComponent<AsWindowBase>( 0 );
			builder.AddAttribute( 1, "Width", "500px" );
			builder.AddAttribute( 2, "IsModal", true );
			builder.AddAttribute( 3, "CssClass", "as-document-edit-dialog" );
			// Always true here, because the early return above handles the hidden case.
			builder.AddAttribute( 4, "IsVisible", IsVisible );
			builder.AddAttribute( 5, "Title", new RenderFragment( RenderTitle ) );
			builder.AddAttribute( 6, "Content", new RenderFragment( RenderContent ) );
			builder.CloseComponent();
		}


		private void RenderTitle( RenderTreeBuilder builder )
		{
			// For document id 42, the parts are the Document resource text followed by " - [ID ",
			// "42", "]".
			builder.AddContent( 0, HtmlHelper.ToHtml( new[] { DataStrings.Document, " - [ID ", Model.GetDocument().Id.ToString(), "]" } ) );
		}


		private void RenderContent( RenderTreeBuilder builder )
		{
			builder.OpenComponent<AsEditForm>( 0 );
			builder.AddAttribute( 1, "Model", Model );
			builder.AddAttribute( 2, "ChildContent", new RenderFragment( RenderForm ) );
			builder.CloseComponent();

			builder.OpenComponent<DefaultWindowButtons>( 3 );
			// Both buttons route into the methods above, so every close goes through
			// CloseAndNotify.
			builder.AddAttribute( 4, "OnClickOk", EventCallback.Factory.Create( this, ConfirmDialog ) );
			builder.AddAttribute( 5, "OnClickCancel", EventCallback.Factory.Create( this, CancelDialog ) );
			builder.CloseComponent();
		}


		private void RenderForm( RenderTreeBuilder builder )
		{
			builder.OpenComponent<AsFluentValidator>( 0 );
			// Reassigns Validator on each render of the form; ConfirmDialog and CancelDialog read
			// its Context.
			builder.AddComponentReferenceCapture( 1, value => Validator = (AsFluentValidator) value );
			builder.CloseComponent();

			builder.OpenComponent<TelerikTabStrip>( 2 );
			builder.AddAttribute( 3, "Class", "as-tab-strip" );
			// Keeps the contents of inactive tabs rendered, so bound values and validation on the
			// other tab are not lost when switching tabs.
			builder.AddAttribute( 4, "PersistTabContent", true );
			builder.AddAttribute( 5, "ChildContent", new RenderFragment( RenderTabs ) );
			builder.CloseComponent();
		}


		private void RenderTabs( RenderTreeBuilder builder )
		{
			builder.OpenComponent<TabStripTab>( 0 );
			builder.AddAttribute( 1, "Title", DataStrings.Document );
			builder.AddAttribute( 2, "ChildContent", new RenderFragment( RenderDocumentTab ) );
			builder.CloseComponent();

			builder.OpenComponent<TabStripTab>( 3 );
			builder.AddAttribute( 4, "Title", AppStrings.Commons_Assignments );
			builder.AddAttribute( 5, "ChildContent", new RenderFragment( RenderAssignmentsTab ) );
			builder.CloseComponent();
		}


		private void RenderDocumentTab( RenderTreeBuilder builder )
		{
			builder.OpenElement( 0, "fieldset" );
			builder.AddAttribute( 1, "class", "as-document-edit-dialog__form grid-form" );

			builder.OpenElement( 2, "div" );
			builder.AddAttribute( 3, "class", "as-document-edit-dialog__name" );
			builder.OpenComponent<AsTextBox>( 4 );
			builder.AddAttribute( 5, "Id", IdProvider.GetId( "name" ) );
			builder.AddAttribute( 6, "Label", DataStrings.DocumentSearchResultDataView_Name );
			// The Validate expression names the model property, which lets the validator attach
			// messages for Name to this box.
			builder.AddAttribute( 7, "Validate", (Expression<Func<string>>) ( () => Model.Name ) );
			builder.AddAttribute( 8, "Value", Model.Name );
			builder.AddAttribute( 9, "ValueChanged", EventCallback.Factory.Create<string>( this, value => Model.Name = value ) );
			builder.CloseComponent();
			builder.CloseElement();

			builder.OpenElement( 10, "div" );
			builder.AddAttribute( 11, "class", "as-document-edit-dialog__description" );
			builder.OpenComponent<AsTextBox>( 12 );
			builder.AddAttribute( 13, "Id", IdProvider.GetId( "description" ) );
			builder.AddAttribute( 14, "Label", DataStrings.DocumentSearchResultDataView_Description );
			builder.AddAttribute( 15, "Validate", (Expression<Func<string>>) ( () => Model.Description ) );
			builder.AddAttribute( 16, "Value", Model.Description );
			builder.AddAttribute( 17, "ValueChanged", EventCallback.Factory.Create<string>( this, value => Model.Description = value ) );
			builder.CloseComponent();
			builder.CloseElement();

			builder.OpenElement( 18, "div" );
			builder.AddAttribute( 19, "class", "as-document-edit-dialog__year" );
			builder.OpenComponent<YearDropDownList>( 20 );
			builder.AddAttribute( 21, "Label", AppStrings.Commons_Year );
			builder.AddAttribute( 22, "YearValue", Model.Year );
			builder.AddAttribute( 23, "YearValueChanged", EventCallback.Factory.Create<int>( this, value => Model.Year = value ) );
			builder.CloseComponent();
			builder.CloseElement();

			builder.OpenElement( 24, "div" );
			builder.AddAttribute( 25, "class", "as-document-edit-dialog__month" );
			builder.OpenComponent<MonthDropDownList>( 26 );
			builder.AddAttribute( 27, "Label", AppStrings.Commons_Month );
			builder.AddAttribute( 28, "MonthValue", Model.Month );
			builder.AddAttribute( 29, "MonthValueChanged", EventCallback.Factory.Create<int>( this, value => Model.Month = value ) );
			builder.CloseComponent();
			builder.CloseElement();

			builder.OpenElement( 30, "div" );
			builder.AddAttribute( 31, "class", "as-document-edit-dialog__document-category" );
			builder.OpenComponent<AsDropDownList<LongValueLabel, long?>>( 32 );
			builder.AddAttribute( 33, "Id", IdProvider.GetId( "document-category" ) );
			// The items come from the category list passed to the model in Show.
			builder.AddAttribute( 34, "Items", Model.DocumentCategories );
			builder.AddAttribute( 35, "Label", DataStrings.DocumentSearchResultDataView_DocumentCategory );
			builder.AddAttribute( 36, "Validate", (Expression<Func<long?>>) ( () => Model.IdDocumentCategory ) );
			builder.AddAttribute( 37, "Value", Model.IdDocumentCategory );
			builder.AddAttribute( 38, "ValueChanged", EventCallback.Factory.Create<long?>( this, value => Model.IdDocumentCategory = value ) );
			builder.CloseComponent();
			builder.CloseElement();

			// Each read-only box is given its own outer sequence number from 39 to 42, and the
			// helper wraps its content in a region.
			AddReadOnlyTextBox( builder, 39, "as-document-edit-dialog__size", "size",
				AppStrings.Commons_Size, Model.SizeDescription );

			AddReadOnlyTextBox( builder, 40, "as-document-edit-dialog__file-origin", "file-origin",
				DataStrings.DocumentSearchResultDataView_FileOrigin, Model.FileOrigin );

			AddReadOnlyTextBox( builder, 41, "as-document-edit-dialog__created", "created",
				DataStrings.DocumentSearchResultDataView_Created, Model.Created );

			AddReadOnlyTextBox( builder, 42, "as-document-edit-dialog__user-created", "user-created",
				DataStrings.DocumentSearchResultDataView_UserCreated, Model.UserCreated );

			builder.CloseElement();
		}


		private void AddReadOnlyTextBox( RenderTreeBuilder builder, int sequence, string cssClass, string id,
			string label, string value )
		{
			// A region gives its inner sequence numbers their own scope. That lets the fixed 0 to
			// 6 below be reused on every call while the outer sequence keeps the calls apart in
			// the render diff.
			builder.OpenRegion( sequence );

			builder.OpenElement( 0, "div" );
			builder.AddAttribute( 1, "class", cssClass );
			builder.OpenComponent<AsTextBox>( 2 );
			builder.AddAttribute( 3, "Id", IdProvider.GetId( id ) );
			// Disabled and with no ValueChanged binding, so these values are display-only and are
			// not edited through this dialog.
			builder.AddAttribute( 4, "IsEnabled", false );
			builder.AddAttribute( 5, "Label", label );
			builder.AddAttribute( 6, "Value", value );
			builder.CloseComponent();
			builder.CloseElement();

			builder.CloseRegion();
		}


		private void RenderAssignmentsTab( RenderTreeBuilder builder )
		{
			builder.OpenElement( 0, "fieldset" );
			builder.AddAttribute( 1, "class", "grid-form as-document-edit-dialog__assignments-tab" );

			builder.OpenElement( 2, "div" );
			builder.AddAttribute( 3, "class", "as-document-edit-dialog__employee-assignment" );
			builder.OpenComponent<AsComboBox<LongValueLabel, long?>>( 4 );
			// Holds the employee value labels that Show passed to the model; the selected value
			// goes to IdAssignableItemSelected until the add button uses it.
			builder.AddAttribute( 5, "Items", Model.AssignableItems );
			builder.AddAttribute( 6, "CssClass", "as-document-edit-dialog__employee-assignment-combo" );
			builder.AddAttribute( 7, "ShowClearButton", false );
			builder.AddAttribute( 8, "Width", "300px" );
			builder.AddAttribute( 9, "Value", Model.IdAssignableItemSelected );
			builder.AddAttribute( 10, "ValueChanged", EventCallback.Factory.Create<long?>( this, value => Model.IdAssignableItemSelected = value ) );
			builder.CloseComponent();
			builder.OpenComponent<AsButton>( 11 );
			builder.AddAttribute( 12, "IconClass", "fas fa-plus as-color-success" );
			builder.AddAttribute( 13, "Title", AppStrings.Tooltip_Add );
			builder.AddAttribute( 14, "OnClick", EventCallback.Factory.Create<MouseEventArgs>( this, HandleAddAssignmentButtonClicked ) );
			builder.CloseComponent();
			builder.CloseElement();

			builder.OpenElement( 15, "div" );
			builder.AddAttribute( 16, "class", "as-document-edit-dialog__assignment-remove-button" );
			builder.OpenComponent<AsButton>( 17 );
			builder.AddAttribute( 18, "IconClass", "fas fa-trash-alt as-color-danger" );
			builder.AddAttribute( 19, "OnClick", EventCallback.Factory.Create<MouseEventArgs>( this, HandleRemoveAssignmentButtonClicked ) );
			builder.AddAttribute( 20, "ChildContent", new RenderFragment( content => content.AddContent( 0, AppStrings.Commons_RemoveSelectedItems ) ) );
			builder.CloseComponent();
			builder.CloseElement();

			builder.OpenElement( 21, "div" );
			builder.AddAttribute( 22, "class", "as-document-edit-dialog__assignments-list" );

			// The two branches use different sequence numbers, 23 and 25, so the renderer can
			// switch between the list and the placeholder as assignments are added or removed.
			if( Model.AssignmentLabels.Any() )
			{
				builder.OpenComponent<AsCheckedList>( 23 );
				// The checked state in this list is what RemoveSelectedAssignments acts on when
				// the remove button is clicked.
				builder.AddAttribute( 24, "DataItems", Model.AssignmentLabels );
				builder.CloseComponent();
			}
			else
			{
				builder.OpenElement( 25, "div" );
				builder.AddAttribute( 26, "class", "as-document-edit-dialog__no-assignments-placeholder" );
				builder.AddContent( 27, MainStrings.DocumentEditDialog_NoAssignments );
				builder.CloseElement();
			}

			builder.CloseElement();

			builder.CloseElement();
		}

	#endregion

	#region PUBLIC INTERFACE - METHODS

		/// <summary>
		/// Flag and id reset come before the awaits, so the name box keeps its "name" id and the
		/// focus runs again after this opening.
		/// </summary>
		public async void Show( long idDocument, Action<DialogClosedResult>? closedCallback = null )
		{
			_defaultFocusSet = false;

			IdProvider.Reset();

			// The document is loaded for the current company from the app context together with
			// the given document id.
			var data = await DocumentRpc.GetDocumentDataAsync( AppCommons.AppContext.IdCompany, idDocument );

			var users = ( await UsersState.GetEntitiesAsync() ).ToValueLabels();
			var documentCategories = ( await DocumentCategoriesState.GetEntitiesAsync() ).ToValueLabels();
			// The employee list is converted with a false argument, unlike the users and
			// categories lists above.
			var assignableItems = ( await EmployeesState.GetEntitiesAsync() ).ToValueLabels( false );

			// The model is rebuilt on every Show, so edits from an earlier opening never carry
			// over.
			Model = new DocumentEditDialogModel( data.Document, data.Attachment, data.Assignments, assignableItems,
				users, documentCategories );

			_closedCallback = closedCallback;

			// Visibility is turned on only after the model and callback are in place, so the first
			// visible render already uses the loaded data.
			IsVisible = true;
			StateHasChanged();
		}

	#endregion

#endregion

}
