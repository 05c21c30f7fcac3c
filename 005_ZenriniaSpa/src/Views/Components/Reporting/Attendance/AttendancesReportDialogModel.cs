using FluentValidation;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Gallerio.Zenrinia.Data.Reporting.Attendance;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.Util;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Facade.Application;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Util;
using System.Linq;

namespace Zenrinia.Spa.Views.Components.Reporting.Attendance
{
    /// <summary>
    /// Model del diàleg per generar informes de fitxatges.
    /// </summary>
    public class AttendancesReportDialogModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public AttendancesReportDialogModel()
        {
            // Only hours-and-minutes and hours-with-decimals are offered; every other TimeFormat
            // value is filtered out of the list.
            TimeFormats = UtilAppLocalization.GetEnumTranslationLabels<TimeFormat>().Where(o => o.Value == TimeFormat.HoursAndMinutes || o.Value == TimeFormat.HoursAndDecimals);
        }

        /// <summary>
        /// El mes seleccionado.
        /// </summary>
        public int MonthSelected { get; set; } = UtilDateTime.Today.Month;

        /// <summary>
        /// El año seleccionado.
        /// </summary>
        public int Year { get; set; } = UtilDateTime.Today.Year;

        /// <summary>
        /// Fecha mínima para empezar a imprimir informes. No puede ser anterior a la constante 
        /// <see cref="StaticSettings.DefaultMinimumDate"/>
        /// </summary>
        public DateTime? MinimumAvailableDate { get; set; }

        /// <summary>
        /// Año mínimo para poder ir a informes.
        /// </summary>
        public int MinYear => StaticSettings.DefaultMinimumDate.Year;

        /// <summary>
        /// Año máximo para poder ir a informes.
        /// </summary>
        public int MaxYear => StaticSettings.DefaultMaximumYear;

        /// <summary>
        /// Formato seleccionado.
        /// </summary>
        public TaskExportFormat SelectedFormat { get; set; } = TaskExportFormat.PDF;

        /// <summary>
        /// Permite alternar si deseamos que este infrome se muestre como diálogo o envie directamente la tarea a segundo plano.
        /// </summary>
        public bool CanChangeCreateAsPrintingTask { get; set; } = true;

        /// <summary>
        /// Indica si el informe se limita al empleado actual.
        /// </summary>
        public bool OnlyCurrentEmployee { get; set; }

        /// <summary>
        /// Propiedad para indicar si los informes creados, serán creados como tarea en segundo plano.
        /// </summary>
        public bool CreateAsPrintingTask { get; set; }

        /// <summary>
        /// Opciones del informe.
        /// </summary>
        public AttendancesReportOptions Options { get; set; } = new();

        /// <summary>
        /// Listado de orden del informe.
        /// </summary>
        public IEnumerable<TypedValueLabelItem<AttendancesReportOrder>> OrderCriteria { get; } = UtilAppLocalization.GetEnumTranslations<AttendancesReportOrder>().ToTypedValueLabels();

        /// <summary>
        /// Listado de meses.
        /// </summary>
        public IEnumerable<ValueLabelItem> Months { get; } = UtilLocalization.GetMonths(true).ToValueLabelsUnsorted();

        /// <summary>
        /// En caso de mostrar si un causa es horas o no
        /// </summary>
        public IEnumerable<ValueLabelItem> OthersCausalsPrintAs { get; } = new ValueLabelItem[]
        {
            new ValueLabelItem(false, AppStrings.Commons_Codes),
            new ValueLabelItem(true, AppStrings.Commons_Hours)
        };

        /// <summary>
        /// Empleados del informe
        /// </summary>
        public IEnumerable<long> IdEmployees { get; set; }

        /// <summary>
        /// Mensaje a validar, no tiene que esstar visible, ya que siempre muestra el mismo mensaje. Solo me fijo en si la validacion es correcta o no.
        /// </summary>
        public int PeriodValidationMessageField { get; set; }

        /// <summary>
        /// Tipo de hora que se va a mostrar en los informes con horas (Saldo, control horario)
        /// </summary>
        public IEnumerable<TypedValueLabelItem<TimeFormat>> TimeFormats { get; }
    }

    /// <summary>
    /// Clase para validar el model diálogo de impresión de informes de fichajes. 
    /// </summary>
    public class AttendancesReportDialogModelValidator : AbstractValidator<AttendancesReportDialogModel>
    {
        private readonly IUserFacadeService _userFacadeService;

        public AttendancesReportDialogModelValidator(IUserFacadeService userFacadeService)
        {
            _userFacadeService = userFacadeService;
            
            // The rule is attached to this field only to have a slot for the message; the check
            // ignores its value and reads Year and MonthSelected from the model.
            RuleFor(data => data.PeriodValidationMessageField)
                .MustAsync(CheckMinimumDateAsync)
                .WithMessage(o => string.Format(AppStrings.Validation_DateLessThan, o.MinimumAvailableDate.Value));
        }

        /// <summary>
        /// Each run asks the user facade for the data-visibility minimum date, so every validation
        /// makes one service call.
        /// </summary>
        private async Task<bool> CheckMinimumDateAsync(AttendancesReportDialogModel model, int value, CancellationToken cancellationToken)
        {
            // Si la fecha mínima de visibilidad de datos es del propio software por defecto propongo
            // la mínima del software
            var minimumDate = await _userFacadeService.GetDataVisibilityMinDateAsync();
            // After this step minimumDate is never null and never earlier than
            // StaticSettings.DefaultMinimumDate.
            if (minimumDate is null || minimumDate < Zenrinia.Spa.StaticSettings.DefaultMinimumDate)
            {
                minimumDate = Zenrinia.Spa.StaticSettings.DefaultMinimumDate;
            }

            // Si el mes/año seleccionado es menor a la fecha mínima salta la alerta
            var selectedDate = new DateTime(model.Year, model.MonthSelected, 1);
            // The selection is compared as the first day of its month. With Year 2020 and
            // MonthSelected 3, the date is 2020-03-01. It passes against a minimum of 2020-03-01
            // but fails against 2020-03-15. A month outside 1..12 makes the DateTime constructor
            // throw instead.
            if (minimumDate is not null && selectedDate < minimumDate)
            {
                model.MinimumAvailableDate = minimumDate;
                return false;
            }

            return true;
        }
    }
}
