/*
 * Adapts a Holiday2 for the edit dialog by exposing its date as nullable, with the zero date
 * standing for null, and by deriving enable flags from its mobile-holiday type. Setters write
 * straight into the wrapped holiday. The validator requires a description of at most 50
 * characters. It also requires a date unless a mobile type supplies one implicitly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentValidation;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Util;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Attendance;

namespace Zenrinia.Spa.Views.Components.Attendance.Holidays
{
    public class HolidayEditDialogModel
    {
        private readonly Holiday2 _holiday;

        /// <summary>
        /// Keeps the holiday by reference, so every setter edits the caller's object; mobile types
        /// come from the enum's localized translations.
        /// </summary>
        public HolidayEditDialogModel(Holiday2 holiday, IEnumerable<LongValueLabel> _employeeCategories)
        {
            _holiday = holiday;
            EmployeeCategories = _employeeCategories;
            MobileHolidayTypes = UtilAppLocalization.GetEnumTranslations<MobileHolidayType>()
                .Select(o => new TypedValueLabelItem<MobileHolidayType>(o.Key, o.Value)).ToArray();
        }


        public Holiday2 Holiday => _holiday;
        /// <summary>
        /// An Id of 0 marks a holiday not yet saved.
        /// </summary>
        public bool IsNewEntity => Holiday.Id == 0;
        /// <summary>
        /// Date and recurrence are editable only for fixed-date holidays, because any mobile type
        /// derives its own date.
        /// </summary>
        public bool IsHolidayDateEnabled => _holiday.MobileHoliday == MobileHolidayType.None;
        public bool IsRecurrentEnabled => _holiday.MobileHoliday == MobileHolidayType.None;
        public IEnumerable<LongValueLabel> EmployeeCategories { get; }
        public IEnumerable<TypedValueLabelItem<MobileHolidayType>> MobileHolidayTypes { get; }

        public DateTime? HolidayDate
        {
            // The zero date is the stored form of "no date"; setting null stores ZeroDateTime, and
            // reading that back gives null.
            get => UtilDateTime.IsZeroDate(_holiday.HolidayDate) ? null : _holiday.HolidayDate;
            set
            {
                if (!value.HasValue) _holiday.HolidayDate = UtilDateTime.ZeroDateTime;
                else _holiday.HolidayDate = value.Value;
            }
        }

        public MobileHolidayType MobileHoliday
        {
            get => _holiday.MobileHoliday;
            set
            {
                _holiday.MobileHoliday = value;
                // Any mobile type clears the date and forces recurrence. Switching back to None
                // leaves the date empty and IsRecurrent true.
                if (value != MobileHolidayType.None)
                {
                    HolidayDate = null;
                    _holiday.IsRecurrent = true;
                }
            }
        }
    }

    public class HolidayEditDialogModelValidator : AbstractValidator<HolidayEditDialogModel>
    {
        public HolidayEditDialogModelValidator()
        {
            RuleFor(data => data.Holiday.Description).AddValidateString(maxLength: 50);
            // Must receives the whole model because a null date is accepted when a mobile type is
            // set.
            RuleFor(data => data.HolidayDate).Must(HasDateExplicitOrImplicit)
                .WithMessage(string.Format(AppStrings.Validation_FieldRequired, DataStrings.Holidays_HolidayDate));
        }

        private bool HasDateExplicitOrImplicit(HolidayEditDialogModel model, DateTime? value)
        {
            if (model.HolidayDate.HasValue) return true;
            if (model.Holiday.MobileHoliday != MobileHolidayType.None) return true; //Puede haber fecha implícita
            return false;
        }

    }
}
