/*
 * Holds the pay export form's values and derives defaults: the period is the whole previous month,
 * both pay codes are on, and the file name is guessed from the chosen format. The Company2
 * constructor seeds the format, custom format id and anomaly flag from the company, then derives
 * the name again. Setting a different format clears the custom format id unless Custom is chosen,
 * and recomputes the name.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Util;


namespace Zenrinia.Spa.Views.Components.Export.Attendance.PayExport;


public class PayExportDialogModel
{
	private static readonly string DEFAULT_FILE_NAME = AppStrings.Commons_PayDataFileName;

	private readonly string _companyPayCode = string.Empty;
	private PayFileFormat _payFileFormatSelected;

	public string Filename { get; set; } = DEFAULT_FILE_NAME;
	public bool ExportPayCode1 { get; set; } = true;
	public bool ExportPayCode2 { get; set; } = true;
	/// <summary>
	/// For any day of the current month, FromDate is the first and ToDate the last day of the month
	/// before, as computed by UtilDateTime.
	/// </summary>
	public DateTime FromDate { get; set; } = UtilDateTime.GetStartOfMonth(UtilDateTime.Today.AddMonths(-1));
	public DateTime ToDate { get; set; } = UtilDateTime.GetEndOfMonth(UtilDateTime.Today.AddMonths(-1));
	public IEnumerable<LongValueLabel> CustomPayFormatConfigurations { get; set; } = Array.Empty<LongValueLabel>();
	public ObservableCollection<LongValueLabel> PayExportConfigurations { get; set; } = new();

	public PayExportDialogModel()
	{
		PayFileFormats = UtilAppLocalization.GetEnumTranslationLabels(new[] { PayFileFormat.Undefined });
		SetFileNameFromSelectedFormat();
	}
	public PayExportDialogModel(Company2 company) : this()
	{
		_companyPayCode = company.PayCode;

		// The backing field is written directly, bypassing the setter, so the company's custom
		// format id assigned next is never cleared here.
		_payFileFormatSelected = company.DefaultPayFileFormat;
		IdCustomPayFormat = company.IdCustomConfigurationPayFileFormat;
		DoNotPayExportWithAnomalies = company.DoNotPayExportWithAnomalies;
		// Runs again because the chained constructor derived the name while the format was still
		// at its default, before the company values were set.
		SetFileNameFromSelectedFormat();
	}

	public PayFileFormat PayFileFormatSelected
	{
		get => _payFileFormatSelected;
		set
		{
			// Re-selecting the same format returns early, leaving the custom id and file name
			// untouched.
			if ( _payFileFormatSelected == value )
			{
				return;
			}

			_payFileFormatSelected = value;
			// Reset CustomPayFormat if selected PayFileFormatSelected is different from CustomPayFileFormat
			if ( _payFileFormatSelected != PayFileFormat.Custom )
			{
				IdCustomPayFormat = null;
			}

			SetFileNameFromSelectedFormat();
		}
	}
	public bool DoNotPayExportWithAnomalies { get; set; }
	public long? IdCustomPayFormat { get; set; }
	public long? IdPayExportConfiguration { get; set; }
	/// <summary>
	/// Both pay code switches are editable only while no export configuration is chosen, that is,
	/// the id is null or not positive.
	/// </summary>
	public bool CanSetExportPayCode1 => IdPayExportConfiguration is null or <= 0;
	public bool CanSetExportPayCode2 => IdPayExportConfiguration is null or <= 0;

	public bool CustomPayFormatSelectionEnabled => PayFileFormatSelected == PayFileFormat.Custom;

	/// <summary>
	/// A null IdCustomPayFormat compares as false, so without a custom format at least one pay code
	/// must be on.
	/// </summary>
	public bool AtLeastOneCodeOrConfigurationSelected => IdCustomPayFormat > 0 || ExportPayCode1 || ExportPayCode2;

	public IEnumerable<TypedValueLabelItem<PayFileFormat>> PayFileFormats { get; }

	private void SetFileNameFromSelectedFormat()
	{
		// If Filename is default value
		if ( Filename == DEFAULT_FILE_NAME )
		{
			// Guess a filename according to selected PayFileFormat
			switch ( PayFileFormatSelected )
			{
				// Reached only while Filename still equals the default, so a name typed by the
				// user survives format changes; formats without a case keep the current name.
				case PayFileFormat.ZucchettiTrripwXml:
					Filename = "TRRIPW.xml";

					break;

				case PayFileFormat.TeamSystemRilPre:
					Filename = "DATIRIL.TXT";

					break;
			}
		}

		// Seac overrides any name, including one typed by the user, and the name is rebuilt only
		// when this method runs, not when FromDate changes afterwards.
		if ( _payFileFormatSelected == PayFileFormat.Seac )
		{
			// Example: pay code AB with FromDate.Month 7 and FromDate.Year 2025 gives
			// ABRLIGHT0725.SEQ, since the year minus 2000 is padded to two digits.
			Filename = $"{_companyPayCode}RLIGHT{FromDate.Month:00}{FromDate.Year - 2000:00}.SEQ";
		}
	}
}
