using FluentValidation;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Dto.Company;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Util;

namespace Zenrinia.Spa.Views.Components.Companies.CompanySettings
{
    /// <summary>
    /// Modelo de datos para el diálogo de edición de las opciones/configuraciones de empresa
    /// </summary>
    public class CompanySettingsEditDialogModel
    {
        private readonly string _domainGuid;
        private readonly string _portalRootUrl;
        private readonly Company2 _company;
        private readonly CompanySettingsDTO _companySettings;

        /// <summary>
        /// Grupos de empresas para el seleccionador
        /// </summary>
        public IEnumerable<LongValueLabel> CompaniesGroups { get; set; } = Array.Empty<LongValueLabel>();

        /// <summary>
        /// Formatos de fichero de pagos
        /// </summary>
        public IEnumerable<TypedValueLabelItem<PayFileFormat>> PayFileFormats { get; } = UtilAppLocalization.GetEnumTranslationLabels<PayFileFormat>();

        /// <summary>
        /// Formatos de fichero de fichajes
        /// </summary>
        public IEnumerable<TypedValueLabelItem<ClockingsFileFormat2>> ClockingsFileFormats { get; } = UtilAppLocalization.GetEnumTranslationLabels<ClockingsFileFormat2>();

        /// <summary>
        /// Modos de autenticación del portal del empleado
        /// </summary>
        public IEnumerable<TypedValueLabelItem<PortalAuthMode>> PortalAuthModes { get; } = UtilAppLocalization.GetEnumTranslationLabels<PortalAuthMode>();

        /// <summary>
        /// Modos de aprobación de horas extra que exceden el máximo
        /// </summary>
        public IEnumerable<TypedValueLabelItem<OvertimeExceedingApprovalMode>> OvertimeExceedingApprovalModes { get; } = UtilAppLocalization.GetEnumTranslationLabels<OvertimeExceedingApprovalMode>();

        /// <summary>
        /// Lista de formatos de pago custom de configurables
        /// </summary>
        public IEnumerable<LongValueLabel> CustomPayFileFormats { get; set; } = Array.Empty<LongValueLabel>();

        /// <summary>
        /// Lista de formatos personalizados de fichajes
        /// </summary>
        public IEnumerable<LongValueLabel> ClockingCustomFormats { get; set; } = Array.Empty<LongValueLabel>();

        /// <summary>
        /// Lista de voces de presencia
        /// </summary>
        public IEnumerable<LongValueLabel> PresenceVoices { get; set; } = Array.Empty<LongValueLabel>();

        /// <summary>
        /// Lista de voces de ausencia
        /// </summary>
        public IEnumerable<LongValueLabel> AbsenceVoices { get; set; } = Array.Empty<LongValueLabel>();

        /// <summary>
        /// Lista de voces de horas extra
        /// </summary>
        public IEnumerable<LongValueLabel> OvertimeVoices { get; set; } = Array.Empty<LongValueLabel>();

        /// <summary>
        /// Lista de voces de 'Otros'
        /// </summary>
        public IEnumerable<LongValueLabel> OtherVoices { get; set; } = Array.Empty<LongValueLabel>();

        /// <summary>
        /// Listado de terminales
        /// </summary>
        public IEnumerable<LongValueLabel> Terminals { get; set; } = Array.Empty<LongValueLabel>();

        /// <summary>
        /// Listado de modos de aprobación de solicitudes de ausencias/horas extra
        /// </summary>
        public IEnumerable<TypedValueLabelItem<EmployeeRequestApprovalMode2>> EmployeeRequestsApprovalModes { get; set; } = UtilAppLocalization.GetEnumTranslationLabels<EmployeeRequestApprovalMode2>();

        /// <summary>
        /// Constructor
        /// </summary>
        public CompanySettingsEditDialogModel()
        {
            // Parameterless construction leaves the model usable with empty values: an empty
            // portal root and domain, a new Company and a new settings DTO, so the getters below
            // never dereference null.
            _domainGuid = string.Empty;
            _portalRootUrl = string.Empty;
            _company = new Company2();
            _companySettings = new CompanySettingsDTO();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="portalRootUrl">URL de la raíz del portal</param>
        /// <param name="domainGuid">ID del dominio</param>
        /// <param name="company">Empresa origen</param>
        /// <param name="companySettings">Opciones de empresa</param>
        public CompanySettingsEditDialogModel(string portalRootUrl, string domainGuid, Company2 company, CompanySettingsDTO companySettings)
        {
            // The Company instance is kept by reference, not copied, so every setter on this model
            // writes straight into the object the caller passed in.
            _domainGuid = domainGuid;
            _company = company;
            _companySettings = companySettings;
            _portalRootUrl = portalRootUrl;
        }

        /// <summary>
        /// Empresa origen, para editar
        /// </summary>
        public Company2 Company => _company;

        /// <summary>
        /// Opciones de empresa
        /// </summary>
        public CompanySettingsDTO CompanySettings => _companySettings;

        /// <summary>
        /// Opcional, ID de terminal por el que se mostrará la dirección IP en la URL del portal
        /// </summary>
        public long? ShowAddressForIdTerminal { get; set; }

        /// <summary>
        /// URL de acceso al portal del empleado para la empresa
        /// </summary>
        public string CompanyPortalAddress => Company2.CreateCompanyPortalUrl(_portalRootUrl, Company.Id, _domainGuid, ShowAddressForIdTerminal);

        /// <summary>
        /// Límite para la fecha mínima en solicitudes de horas extra 
        /// </summary>
        public TimeSpan OvertimeRequestAcceptanceTimeBackwardLimit { get; set; }

        #region Pagos

        /// <summary>
        /// Formato de fichero de pagos seleccionado desde UI
        /// </summary>
        public PayFileFormat PayFileFormatSelected
        {
            // Reads and writes go directly to Company.DefaultPayFileFormat; this model holds no
            // separate copy of the selection.
            get => Company.DefaultPayFileFormat;
            set
            {
                Company.DefaultPayFileFormat = value;
                // Choosing any non-custom format nulls the custom pay configuration ID, so a stale
                // custom choice is not saved with a built-in format.
                if (value != PayFileFormat.Custom)
                {
                    // limpiar formato personalizado de pagos
                    Company.IdCustomConfigurationPayFileFormat = null;
                }
            }
        }

        #endregion

        #region Fichajes

        /// <summary>
        /// Formato de fichaje 1 de UI
        /// </summary>
        public ClockingsFileFormat2 ClockingsFileFormat1
        {
            get => Company.ClockingsFileFormat;
            set
            {
                Company.ClockingsFileFormat = value;
                // Zero, not null, marks "no custom format" on Company.IdClockingCustomFormat;
                // IdClockingCustomFormat1 maps that zero to null for the UI.
                if (value != ClockingsFileFormat2.Custom)
                {
                    // limpiar formato personalizado 1
                    Company.IdClockingCustomFormat = 0;
                }
            }
        }

        /// <summary>
        /// ID del formato de fichaje personalizado 1
        /// </summary>
        public long? IdClockingCustomFormat1
        {
            // Zero is shown as null, so the validator's NotNull rule fails when Custom is chosen
            // but no custom format has been picked.
            get => UtilNumber.NullIfZero(Company.IdClockingCustomFormat);
            // A null from the selector is stored back as zero, matching the value the
            // ClockingsFileFormat1 setter writes on reset.
            set => Company.IdClockingCustomFormat = UtilNumber.ZeroIfNull(value);
        }

        /// <summary>
        /// Formato de fichaje 2 de UI
        /// </summary>
        public ClockingsFileFormat2 ClockingsFileFormat2
        {
            get => Company.ClockingsFileFormat2;
            set
            {
                Company.ClockingsFileFormat2 = value;
                // Same reset as format 1: any non-custom choice sets the second custom format ID
                // back to zero.
                if (value != ClockingsFileFormat2.Custom)
                {
                    // limpiar formato personalizado 2
                    Company.IdClockingCustomFormat2 = 0;
                }
            }
        }

        /// <summary>
        /// ID del formato de fichaje personalizado 2
        /// </summary>
        public long? IdClockingCustomFormat2
        {
            get => UtilNumber.NullIfZero(Company.IdClockingCustomFormat2);
            set => Company.IdClockingCustomFormat2 = UtilNumber.ZeroIfNull(value);
        }

        /// <summary>
        /// Formato de fichaje de comedor por CSV-RFID 1
        /// </summary>
        public long IdSelectedCanteenClockingFormat
        {
            // A null canteen format reads as 0 for the selector, and the setter turns 0 back into
            // null, so 0 and null mean the same "none".
            get => Company.IdCanteenClockingFormat.GetValueOrDefault();
            set => Company.IdCanteenClockingFormat = value != 0 ? value : null;
        }

        /// <summary>
        /// Formato de fichaje de comedor por CSV-RFID 2
        /// </summary>
        public long IdSelectedCanteenClockingFormat2
        {
            get => Company.IdCanteenClockingFormat2.GetValueOrDefault();
            set => Company.IdCanteenClockingFormat2 = value != 0 ? value : null;
        }

        /// <summary>
        /// Fecha a partir de la cual no se permite importar fichajes (en editor de UI)
        /// </summary>
        public DateTime? LockClockingsImportFromDate
        {
            get
            {
                if (Company.LockClockingsImportFrom == null) return null;
                return Company.LockClockingsImportFrom.Value.Date;
            }
            set
            {
                // The date and time editors share one stored DateTime; this setter changes only
                // the date part and keeps the stored time.
                var datePart = value?.Date;
                var tmp = Company.LockClockingsImportFrom;
                var currentDatePart = tmp?.Date;
                // Returning when the day is unchanged keeps a rebind from a date picker, which may
                // carry its own time, from overwriting the stored time.
                if (datePart == currentDatePart) return;

                if (value == null)
                {
                    Company.LockClockingsImportFrom = value;
                }
                else
                {
                    // The picked day keeps the stored time of day, e.g. stored 2024-03-01 08:30
                    // and picked 2024-03-05 gives 2024-03-05 08:30; with nothing stored the time
                    // is midnight. This assumes the picked value is already at midnight.
                    Company.LockClockingsImportFrom = value.Value.Add(Company.LockClockingsImportFrom?.TimeOfDay ?? TimeSpan.Zero);
                }
            }
        }

        /// <summary>
        /// Hora a partir de la cual no se permite importar fichajes (en editor de UI)
        /// </summary>
        public DateTime? LockClockingsImportFromTime
        {
            // With no lock date this still returns midnight on UtilDateTime.ZeroDateTime instead
            // of null, so the time editor always has a value.
            get => UtilDateTime.ZeroDateTime.Add(Company.LockClockingsImportFrom?.TimeOfDay ?? TimeSpan.Zero);
            set
            {
                // A time can only be set once a date exists; setting the time first is silently
                // ignored.
                if (Company.LockClockingsImportFrom == null) return;
                // A cleared time editor is stored as midnight (00:00).
                var time = value?.TimeOfDay ?? TimeSpan.Zero;
                if (time == Company.LockClockingsImportFrom.Value.TimeOfDay) return;
                // Only the time of day is replaced; the date part stays as it is, e.g. 2024-03-05
                // 08:30 with 17:00 gives 2024-03-05 17:00.
                Company.LockClockingsImportFrom = Company.LockClockingsImportFrom.Value.Date.Add(time);
            }
        }

        /// <summary>
        /// Fecha hasta la cual no se permite importar fichajes (en editor de UI)
        /// </summary>
        public DateTime? LockClockingsImportUntilDate
        {
            get
            {
                if (Company.LockClockingsImportUntil == null) return null;
                return Company.LockClockingsImportUntil.Value.Date;
            }
            set
            {
                var datePart = value?.Date;
                var tmp = Company.LockClockingsImportUntil;
                var currentDatePart = tmp?.Date;
                // Works like the "from" date setter: an unchanged day returns early so the stored
                // time is kept.
                if (datePart == currentDatePart) return;

                if (value == null)
                {
                    Company.LockClockingsImportUntil = value;
                }
                else
                {
                    // The new day takes the stored time of the "until" value, or midnight if none
                    // is stored.
                    Company.LockClockingsImportUntil = value.Value.Add(Company.LockClockingsImportUntil?.TimeOfDay ?? TimeSpan.Zero);
                }
            }
        }

        /// <summary>
        /// Hora hasta la cual no se permite importar fichajes (en editor de UI)
        /// </summary>
        public DateTime? LockClockingsImportUntilTime
        {
            get => UtilDateTime.ZeroDateTime.Add(Company.LockClockingsImportUntil?.TimeOfDay ?? TimeSpan.Zero);
            set
            {
                // As with the "from" time, an "until" time is dropped while no "until" date is
                // set.
                if (Company.LockClockingsImportUntil == null) return;
                var time = value?.TimeOfDay ?? TimeSpan.Zero;
                if (time == Company.LockClockingsImportUntil.Value.TimeOfDay) return;
                Company.LockClockingsImportUntil = Company.LockClockingsImportUntil.Value.Date.Add(time);
            }
        }


        #endregion

        #region Extras

        /// <summary>
        /// Indicador, formato personalizable de pagos activado
        /// </summary>
        public bool CustomPayFileFormatEnabled => PayFileFormatSelected == PayFileFormat.Custom;

        /// <summary>
        /// Indicador, formato de fichero de fichajes personalizado seleccionado
        /// </summary>
        public bool ClockingsCustomFileFormat1Enabled => ClockingsFileFormat1 == ClockingsFileFormat2.Custom;

        /// <summary>
        /// Indicador, formato de fichero de fichajes personalizado seleccionado
        /// </summary>
        public bool ClockingsCustomFileFormat2Enabled => ClockingsFileFormat2 == ClockingsFileFormat2.Custom;
        #endregion
    }
}
