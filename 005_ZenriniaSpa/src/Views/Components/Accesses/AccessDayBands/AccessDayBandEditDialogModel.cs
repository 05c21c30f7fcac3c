/*
 * Wraps an AccessDayBand2 for the edit dialog, exposing its begin and end times as DateTime values
 * for time pickers, plus the configuration choices for the combo box. Setters keep only the time
 * of day, anchored on UtilDateTime.ZeroDateTime. A FluentValidation validator requires a
 * configuration id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentValidation;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Resources;
using Gallerio.Zenrinia.DomainModel.Accesses;

namespace Zenrinia.Spa.Views.Components.Accesses.AccessDayBands;

public class AccessDayBandEditDialogModel
{
    #region constructors

    public AccessDayBandEditDialogModel()
    {
        AccessDayBand = new AccessDayBand2();
    }

    /// <summary>
    /// The entity is held as given, so edits through this model change the caller's object.
    /// </summary>
    public AccessDayBandEditDialogModel(AccessDayBand2 dayBand)
    {
        AccessDayBand = dayBand;
    }

    #endregion

    #region properties

    public IEnumerable<LongValueLabel> AccessConfigurations { get; set; } = Enumerable.Empty<LongValueLabel>();

    /// <summary>
    /// Any Id of zero or below counts as not yet saved.
    /// </summary>
    public bool IsNewEntity => AccessDayBand.Id <= 0;

    public AccessDayBand2 AccessDayBand { get; set; }
    
    /// <summary>
    /// Reading goes through DataModelHelper for the picker; writing drops the date, so a picker
    /// value of 08:30 on any day is stored as ZeroDateTime plus 8 hours 30 minutes.
    /// </summary>
    public DateTime BeginIntervalValue
    {
        get =>
            DataModelHelper.GetDateForTimeEdit(AccessDayBand.BeginInterval);
        set =>
            AccessDayBand.BeginInterval = UtilDateTime.ZeroDateTime.Add(value.TimeOfDay);
    }
    
    public DateTime EndIntervalValue
    {
        get =>
            DataModelHelper.GetDateForTimeEdit(AccessDayBand.EndInterval);
        set =>
            AccessDayBand.EndInterval = UtilDateTime.ZeroDateTime.Add(value.TimeOfDay);
    }

    #endregion
}

public class AccessDayBandEditDialogModelValidator : AbstractValidator<AccessDayBandEditDialogModel>
{
    #region public methods

    public AccessDayBandEditDialogModelValidator()
    {
        // NotEmpty on a long rejects 0, so leaving the combo box without a selection fails
        // validation.
        RuleFor(data => data.AccessDayBand.IdAccessConfiguration).NotEmpty().WithMessage(AppStrings.Validation_GenericFieldRequired);
    }

    #endregion
}
