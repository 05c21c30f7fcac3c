using FluentValidation;
using Gallerio.Zenrinia.DomainModel.Companies;
using System;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.Attendance.ClosingDates
{
    /// <summary>
    /// Modelo para el diálogo de edición de las fechas de cierre de fichajes y de solicitudes.
    /// </summary>
    public class ClosingDatesEditDialogModel
    {
        private readonly Company2 _company;

        /// <summary>
        /// Modelo para el diálogo de edición de las fechas de cierre.
        /// </summary>
        public ClosingDatesEditDialogModel()
        {
            // The parameterless constructor gives the dialog a placeholder model that can be used
            // before Show loads the real company.
            _company = new Company2();
        }

        /// <summary>
        /// Modelo para el diálogo de edición de las fechas de cierre de la empresa indicada.
        /// </summary>
        public ClosingDatesEditDialogModel(Company2 company)
        {
            _company = company;
        }

        /// <summary>
        /// Fecha de cierre actual
        /// </summary>
        public DateTime? AttendanceClosingDate => _company.AttendanceLockingDate;

        /// <summary>
        /// Fecha de cierre actual
        /// </summary>
        public DateTime? EmployeeRequestsClosingDate => _company.EmployeeRequestsLockingDate;

        /// <summary>
        /// Texto de la fecha de cierre actual
        /// </summary>
        public string AttendanceClosingDateText
        {
            get
            {
                if (_company.AttendanceLockingDate == null)
                {
                    return MainStrings.ClosingDatesEditDialog_NotSet;
                }

                return UtilFormat.Date((DateTime) _company.AttendanceLockingDate);
            }
        }

        /// <summary>
        /// Texto de la fecha de cierre actual
        /// </summary>
        public string EmployeeRequestsClosingDateText
        {
            get
            {
                if (_company.EmployeeRequestsLockingDate == null)
                {
                    return MainStrings.ClosingDatesEditDialog_NotSet;
                }

                return UtilFormat.Date((DateTime) _company.EmployeeRequestsLockingDate);
            }
        }

        /// <summary>
        /// Fecha de cierre nueva
        /// </summary>
        public DateTime? NewAttendanceClosingDate { get; set; }

        /// <summary>
        /// Fecha de cierre nueva
        /// </summary>
        public DateTime? NewEmployeeRequestsClosingDate { get; set; }

        /// <summary>
        /// Indica si se desea forzar una fecha de cierre anterior a la actual
        /// </summary>
        public bool ForceEarlierAttendanceClosingDate { get; set; }

        /// <summary>
        /// Indica si se desea forzar una fecha de cierre anterior a la actual
        /// </summary>
        public bool ForceEarlierEmployeeRequestsClosingDate { get; set; }

        // ---------------------------------------------------------------------

        public void ApplyChangesToCompany()
        {
            // A null new date leaves the current date as it is, so this dialog can move a closing
            // date but never clear it.
            if (NewAttendanceClosingDate.HasValue)
            {
                _company.AttendanceLockingDate = NewAttendanceClosingDate.Value;
            }

            if (NewEmployeeRequestsClosingDate.HasValue)
            {
                _company.EmployeeRequestsLockingDate = NewEmployeeRequestsClosingDate.Value;
            }
        }

        // ---------------------------------------------------------------------

        public Company2 GetCompany()
        {
            return _company;
        }
    }

    // ---------------------------------------------------------------------

    /// <summary>
    /// Validación del modelo ClosingDatesEditDialogModel
    /// </summary>
    public class ClosingDatesEditDialogModelValidator : AbstractValidator<ClosingDatesEditDialogModel>
    {
        public ClosingDatesEditDialogModelValidator()
        {
            // Validación de la fecha de cierre de fichajes
            When(o => o.AttendanceClosingDate != null && o.NewAttendanceClosingDate != null && o.NewAttendanceClosingDate < o.AttendanceClosingDate, () =>
            {
                RuleFor(o => o.ForceEarlierAttendanceClosingDate).Must(force => force == true)
                    .WithMessage(MainStrings.ClosingDatesEditDialog_Validation_SelectToForceAnEarlierDate);
            });

            // Validación de la fecha de cierre de solicitudes
            When(o => o.EmployeeRequestsClosingDate != null && o.NewEmployeeRequestsClosingDate != null && o.NewEmployeeRequestsClosingDate < o.EmployeeRequestsClosingDate, () =>
            {
                RuleFor(o => o.ForceEarlierEmployeeRequestsClosingDate).Must(force => force == true)
                    .WithMessage(MainStrings.ClosingDatesEditDialog_Validation_SelectToForceAnEarlierDate);
            });
        }
    }
}
