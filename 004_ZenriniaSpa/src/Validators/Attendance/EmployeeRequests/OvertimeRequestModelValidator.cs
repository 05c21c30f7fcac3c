/*
 * FluentValidation rules for an overtime request: a positive duration, a start date, an end date
 * not before the start, and notes or times when company flags demand them. DateStart must also
 * fall strictly after each company locking date and the model's minimum date-time, when those are
 * set.
 */
using System;
using FluentValidation;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Views.Components.Attendance.EmployeeRequests.OvertimeRequest;

namespace Zenrinia.Spa.Validators.Attendance.EmployeeRequests
{
   public class OvertimeRequestModelValidator : AbstractValidator<OvertimeRequestModel>
   {
      public OvertimeRequestModelValidator()
      {
         // Only the time-of-day part counts, so a TotalTime at exactly midnight gives 0 minutes
         // and fails.
         RuleFor(o => o.TotalTime).Must(o => o.TimeOfDay.TotalMinutes > 0).WithMessage(AppStrings.Validation_EnterDuration!);

         RuleFor(o => o.DateStart).NotEmpty().WithMessage(AppStrings.Validation_EnterDate!);

         When(o => o.DateEnd.HasValue, () =>
         {
            // Skips the comparison when DateStart is null, which the NotEmpty rule above already
            // reports.
            RuleFor(o => o.DateEnd).GreaterThanOrEqualTo(o => o.DateStart).When(o => o.DateStart.HasValue).WithMessage(AppStrings.Validation_InvalidDatesSequence!);
         });

         RuleFor(o => o.Notes).NotEmpty().When(m => m.Company.OvertimeRequestNotesRequired).WithMessage(AppStrings.Validation_EnterComment!);

         // The check reads both TimeStart and TimeEnd, but any error is shown on TimeStart.
         RuleFor(o => o.TimeStart).Must(ValidateTimeRequired).WithMessage(AppStrings.Validation_TimeRequired!);

         When(o => o.Company.EmployeeRequestsLockingDate.HasValue, () =>
         {
            // GreaterThan is strict, so a request dated on the locking date itself is rejected.
            RuleFor(o => o.DateStart).GreaterThan(o => o.Company.EmployeeRequestsLockingDate).WithMessage(AppStrings.Validation_DateInClosedPeriod!);
         });

         When(o => o.Company.AttendanceLockingDate.HasValue, () =>
         {
            RuleFor(o => o.DateStart).GreaterThan(o => o.Company.AttendanceLockingDate).WithMessage(AppStrings.Validation_DateInClosedPeriod!);
         });

         When(o => o.MinimumDateTime.HasValue, () =>
         {
            RuleFor(o => o.DateStart).GreaterThan(o => o.MinimumDateTime!.Value).WithMessage(o => string.Format(AppStrings.Validation_DateTimeLessThan!, o.MinimumDateTime!.Value));
         });
      }

      /// <summary>
      /// Passes when the company does not require times; otherwise start 00:00 with end 00:00
      /// fails, while either one nonzero passes.
      /// </summary>
      static bool ValidateTimeRequired(OvertimeRequestModel model, DateTime time)
      {
         if (!model.Company.OvertimeRequestTimeRequired) return true;
         else return model.TimeStart.TimeOfDay.TotalMinutes > 0 || model.TimeEnd.TimeOfDay.TotalMinutes > 0;
      }
   }
}
