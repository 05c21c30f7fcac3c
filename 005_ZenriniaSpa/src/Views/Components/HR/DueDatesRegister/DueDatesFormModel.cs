namespace Zenrinia.Spa.Views.Components.HR.DueDatesRegister;

/// <summary>
/// Describes the model delivered by the filter fields on the form
/// </summary>
public class DueDatesFormModel
{
	/// <inheritdoc cref="Gallerio.Zenrinia.Model.HR.IDueDateFilteringModel.DueDateType"/>
	public int DueDateType { get; set; }

	/// <inheritdoc cref="Gallerio.Zenrinia.Model.HR.IDueDateFilteringModel.DueDateState"/>
	public int DueDateState { get; set; }

	/// <inheritdoc cref="Gallerio.Zenrinia.Model.HR.IDueDateFilteringModel.FromDate"/>
	public DateTime? FromDate { get; set; }

	/// <inheritdoc cref="Gallerio.Zenrinia.Model.HR.IDueDateFilteringModel.UntilDate"/>
	public DateTime? UntilDate { get; set; }

}
