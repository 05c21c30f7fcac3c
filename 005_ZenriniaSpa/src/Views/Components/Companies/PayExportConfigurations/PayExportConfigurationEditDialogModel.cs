/*
 * Wraps a PayExportConfiguration for the edit form. The total and daily recalculation id lists are
 * read from the entity once, in the constructor. Assigning a new list writes it back through the
 * entity's setters. It also carries the recalculation choices shown by the dialog and computed
 * flags read by the dialog and its validator. The parameterless constructor wraps a newly created
 * entity.
 */
using System.ComponentModel.DataAnnotations;
using FluentValidation;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.DomainModel.Recalculations;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Util;

namespace Zenrinia.Spa.Views.Components.Companies.PayExportConfigurations;

public class PayExportConfigurationEditDialogModel
{
	private readonly PayExportConfiguration _payExportConfiguration;
	private List<long> _idsExportTotalRecalculations;
	private List<long> _idsExportDailyRecalculations;

	public PayExportConfigurationEditDialogModel() : this(new PayExportConfiguration())
	{
	}

	public IEnumerable<LongValueLabel> Recalculations { get; set; } = Array.Empty<LongValueLabel>();

	public PayExportConfigurationEditDialogModel(PayExportConfiguration payExportConfiguration)
	{
		_payExportConfiguration = payExportConfiguration;
		_idsExportTotalRecalculations = PayExportConfiguration.GetIdsExportTotalRecalculations();
		_idsExportDailyRecalculations = PayExportConfiguration.GetIdsExportDailyRecalculations();
	}

	public PayExportConfiguration PayExportConfiguration => _payExportConfiguration;

	public List<long> IdsExportTotalRecalculations
	{
		get => _idsExportTotalRecalculations;
		set
		{
			// The comparison is by reference, so only assigning a different list instance updates
			// the field and writes back to the entity; reassigning the same instance does nothing.
			if (_idsExportTotalRecalculations != value)
			{
				_idsExportTotalRecalculations = value;
				PayExportConfiguration.SetIdsExportTotalRecalculations(value);
			}
		}
	}

	public List<long> IdsExportDailyRecalculations
	{
		get => _idsExportDailyRecalculations;
		set
		{
			if (_idsExportDailyRecalculations != value)
			{
				_idsExportDailyRecalculations = value;
				PayExportConfiguration.SetIdsExportDailyRecalculations(value);
			}
		}
	}

	#region Computed properties
	/// <summary>
	/// Any Id of 0 is treated as a new, unsaved entity.
	/// </summary>
	public bool IsNewEntity => _payExportConfiguration.Id == 0;

	/// <summary>
	/// False only when both pay code export flags are off; the validator rejects the model in that
	/// case.
	/// </summary>
	public bool AtLeastOneTypeOfCodeSelected =>
		PayExportConfiguration.ExportPayCodes1 || PayExportConfiguration.ExportPayCodes2;
	#endregion
}
