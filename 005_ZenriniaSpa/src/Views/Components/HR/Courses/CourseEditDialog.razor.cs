/*
 * Runs a Blazor dialog for editing one course record and the list of other courses attached to it.
 * Show resets the focus flag and the id provider, builds the view model from the given course,
 * loads every other course as a pick option, stores the close callback and only then makes the
 * dialog visible. While it is open, the user adds courses from the picker to the grid or removes
 * them. Confirm validates, copies the grid selection back onto the course and saves it, then hides
 * and calls back with Saved. Cancel closes at once when nothing changed and asks first otherwise.
 */
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.HR;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.HR;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.SimpleGrid;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Application.Dialogs;
using Zenrinia.Spa.Views.Components.Dialogs;
using Telerik.DataSource;
using Telerik.DataSource.Extensions;
using static Gallerio.Zenrinia.Data.DataStrings;
using static Zenrinia.Spa.Resources.AppStrings;
using static Zenrinia.Spa.Resources.MainStrings;

namespace Zenrinia.Spa.Views.Components.HR.Courses;

/// <summary>
/// Componente para la edición de un registro de formación.
/// </summary>
public partial class CourseEditDialog
{
	/// <summary>
	/// Servicio para los comandos comunes de la aplicación.
	/// </summary>
	[Inject]
	private IAppCommonsService AppCommons { get; set; }

	/// <summary>
	/// Servicio para la generación de identificadores únicos.
	/// </summary>
	[Inject]
	private IdProviderService IdProvider { get; set; }

	/// <summary>
	/// Servicio para ejecutar funciones JS propias de la aplicación.
	/// </summary>
	[Inject]
	private ICommonsJsInterop CommonsJs { get; set; }

	/// <summary>
	/// Servicio para gestión del estado de los registros de formación.
	/// </summary>
	[Inject]
	private CoursesSharedStateService CoursesState { get; set; }

	/// <summary>
	/// Servicio para gestión de estado de los diálogos globales.
	/// </summary>
	[Inject]
	private GlobalDialogsStateService GlobalDialogsState { get; set; }

	/// <summary>
	/// Indica si el componente es visible o no.
	/// </summary>
	private bool IsVisible { get; set; }

	/// <summary>
	/// Modelo de vinculación con la vista.
	/// </summary>
	private CourseEditDialogModel Model { get; set; } = new();

	/// <summary>
	/// Validador FluentValidation para comprobar el modelo de vista.
	/// </summary>
	private AsFluentValidator Validator { get; set; }

	/// <summary>
	/// Diálogo para la gestión de adjuntos.
	/// </summary>
	private AttachmentsManagementDialog AttachmentsManagementDialog { get; set; }

	/// <summary>
	/// Grid con los cursos para formación.
	/// </summary>
	private AsSimpleGrid<LongValueLabel> CoursesForTrainingGrid { get; set; }

	/// <summary>
	/// Delegado para notificar el cierre del diálogo.
	/// </summary>
	private Action<DialogClosedResult, Course2> _closedCallback;

	/// <summary>
	/// Flag para indicar que la propiedad de foco inicial al 
	/// cargar el componente ha sido realizado.
	/// </summary>
	private bool _defaultFocusSet;

	/// <inheritdoc />
	protected override void OnAfterRender(bool firstRender)
	{
		base.OnAfterRender(firstRender);

		// Establece el foco en el nombre al cargar 
		// componente, sólo la primera vez.
		if (_defaultFocusSet == false)
		{
			// Setting the flag before the JS call means later renders never move focus again,
			// until Show clears the flag for the next opening.
			_defaultFocusSet = true;
			// The selector is "#" plus the id the provider gives for "name", so it must match the
			// id the markup gets from the same provider after the reset in Show.
			CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("name"), true);
		}
	}

	/// <summary>
	/// Gestiona el evento de pulsación del botón de añadir un registro de formación.
	/// </summary>
	private void HandleAddCourseForTrainingButtonClicked()
	{
		// Obtiene el Id seleccionado.
		// Si no tiene nada seleccionado no hace nada.
		if (Model.IdSelectedCourseToAdd is not { } idBaseVoice)
			return;

		// Limpia la variable de selección.
		Model.IdSelectedCourseToAdd = null;

		// Si ya está en la lista, no hace nada.
		if (CoursesForTrainingGrid.Items.Any(o => o.Value == idBaseVoice))
			return;

		// Obtiene el elemento buscado y lo añade.
		var baseVoiceForTrainingItem = Model.Courses.Where(o => o.Value == idBaseVoice).Single();
		// The current array is copied to a list because the property is replaced with a new array
		// rather than changed in place.
		var currentItems = Model.SelectedCoursesForTraining.ToList();
		currentItems.Add(baseVoiceForTrainingItem);
		// The list is kept sorted by label, for example adding "Alpha" to ["Beta"] gives ["Alpha",
		// "Beta"].
		Model.SelectedCoursesForTraining = currentItems.OrderBy(o => o.Label).ToArray();
	}

	/// <summary>
	/// Gestiona el evento de pulsación del botón de borrado de registro de formación.
	/// </summary>
	private void HandleDeleteCourseForTrainingButtonClicked()
	{
		// Obtiene el elemento seleccionado y lo elimina del grid.
		var selected = CoursesForTrainingGrid.SelectedItem;
		// With nothing selected in the grid the click does nothing.
		if (selected != null)
			CoursesForTrainingGrid.RemoveItem(selected);
	}

	/// <summary>
	/// Gestiona el evento de pulsación del botón de adjuntos.
	/// </summary>
	private async void HandleAttachmentsButtonClicked()
	{
		// For a new record the attachments dialog is never opened.
		if (Model.IsNewEntity)
			return;

		// Muestra el diálogo de gestión de adjuntos.
		var dialogTitle = DataStrings.Course + " '" + Model.Course.Name + "'";
		// Attachments are scoped by the domain, company and company group of the current app
		// context, and keyed by the course Id as a string with the Course target type.
		await AttachmentsManagementDialog.ShowAsync(
			AppCommons.AppContext.IdDomain,
			AppCommons.AppContext.IdCompany,
			AppCommons.AppContext.IdCompaniesGroup,
			Model.Course.Id.ToString(),
			AttachmentTargetType.Course,
			dialogTitle);
	}

	/// <summary>
	/// Confirma la edición y guarda los cambios.
	/// </summary>
	private async void ConfirmDialog()
	{
		// Si el dialogo no es válido, no permite guardar.
		if (await Validator.ValidateAsync() == false)
			return;

		// Las guarda.
		var saveResult = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
			RequestedOperationType.Processing, async () =>
			{
				// Actualiza la lista de cursos para formación.
				Model.UpdateSelectedTrainingCoursesOnCourse();

				// Guarda el registro de formación.
				await CoursesState.SaveEntityAsync(Model.Course);
			});
		// A non-null result from the wrapped save is taken as failure, so the dialog stays open
		// with the user's edits and no callback runs.
		if (saveResult != null)
			return;

		// Notifica el cierre del diálogo con resultado Save.
		CloseAndNotify(DialogClosedResult.Saved);
	}

	/// <summary>
	/// Cancela la edición del diálogo.
	/// </summary>
	private void CancelDialog()
	{
		// When the validation context reports no changes, the dialog closes without asking.
		if (Validator.Context.IsModified() == false)
		{
			// Cierra el diálogo.
			CloseAndNotify(DialogClosedResult.Cancel);
			// Returning here keeps the unsaved-changes prompt from also being shown.
			return;
		}

		// Pregunta antes de cancelar para confirmar la acción.
		GlobalDialogsState.ShowConfirmUnsavedChanges(
			() => CloseAndNotify(DialogClosedResult.Cancel), null);
	}

	/// <summary>
	/// Cierra el diálogo y notifica el resultado a través del evento Closed.
	/// </summary>
	/// <param name="result">El resultado.</param>
	private void CloseAndNotify(DialogClosedResult result)
	{
		// Oculta el diálogo.
		Hide();

		// Notifica el cierre del diálogo.
		_closedCallback?.Invoke(result, Model.Course);
	}

	/// <summary>
	/// Oculta el diálogo.
	/// </summary>
	private void Hide()
	{
		// Hiding only clears the flag and re-renders; the model and callback stay as they were
		// until the next Show replaces them.
		IsVisible = false;
		// The re-render is requested explicitly so the dialog disappears at once, also when this
		// runs from the confirmation callback.
		StateHasChanged();
	}

	/// <summary>
	/// Carga la información inicial del modelo.
	/// </summary>
	private async Task LoadModelDataAsync(Course2 course)
	{
		// Crea el modelo de vista.
		Model = new CourseEditDialogModel(course);

		// Carga todos los cursos de formación, excepto el actual.
		var allCourses = await CoursesState.GetEntitiesAsync();
		// The course being edited is left out of the options, so it can never be added to its own
		// list.
		Model.Courses = allCourses
			.Where(o => o.Id != course.Id)
			.ToValueLabels();

		// Carga los cursos necesarios para la renovación.
		Model.LoadTrainingCoursesFromCourse();
	}

	/// <summary>
	/// Muestra el componente.
	/// </summary>
	public async void Show(Course2 course, Action<DialogClosedResult, Course2> closedCallback = null)
	{
		// Establece el foco inicial.
		_defaultFocusSet = false;

		// Reinicia el generador de identificadores.
		IdProvider.Reset();

		// Carga los datos.
		await LoadModelDataAsync(course);

		// Guarda el delegado a llamar al cerrar el diálogo.
		_closedCallback = closedCallback;

		// Muestra.
		IsVisible = true;
		// Show is async void and makes the dialog visible only after the model is loaded, so this
		// explicit re-render is what displays the dialog with its data.
		StateHasChanged();
	}
}
