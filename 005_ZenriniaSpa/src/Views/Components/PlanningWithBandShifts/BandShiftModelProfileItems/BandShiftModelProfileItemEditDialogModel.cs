/*
 * Holds what the band shift model profile item dialog edits: the item itself and the list of band
 * shift models to choose from. It also defines a FluentValidation validator that requires a band
 * shift model to be chosen.
 */
using System.Collections.Generic;
using System.Linq;
using FluentValidation;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.State.PlanningWithBandShifts;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftModelProfileItems;

public class BandShiftModelProfileItemEditDialogModel
{
    /// <summary>
    /// The parameterless constructor gives the dialog an empty item to bind to before Show supplies
    /// a real one.
    /// </summary>
    public BandShiftModelProfileItemEditDialogModel()
    {
        this.BandShiftModelProfileItem = new BandShiftModelProfileItem2();
    }

    public BandShiftModelProfileItemEditDialogModel(BandShiftModelProfileItem2 item)
    {
        this.BandShiftModelProfileItem = item;
    }

    /// <summary>
    /// An Id of zero or below counts as not yet stored; for example, an item with Id 0 is new.
    /// </summary>
    public bool IsNewEntity => this.BandShiftModelProfileItem.Id <= 0;

    /// <summary>
    /// Starts empty so the dialog can render before Show fills it with the planning unit's models.
    /// </summary>
    public IEnumerable<LongValueLabel> BandShiftModelsForPlanningUnit { get; set; } = Enumerable.Empty<LongValueLabel>();

    public BandShiftModelProfileItem2 BandShiftModelProfileItem { get; set; }
}

public class BandShiftModelProfileItemEditDialogModelValidator : AbstractValidator<BandShiftModelProfileItemEditDialogModel>
{
    public BandShiftModelProfileItemEditDialogModelValidator()
    {
        this.RuleFor(data => data.BandShiftModelProfileItem.ItemIndex).Must(ItemIndexNotDuplicated).WithMessage(AppStrings.Validation_NumberAlreadyInUse);
        // NotEmpty fails on the type's default value, so an item with no band shift model chosen
        // fails with the required-field message.
        this.RuleFor(data => data.BandShiftModelProfileItem.IdBandShiftModel).NotEmpty().WithMessage(AppStrings.Validation_GenericFieldRequired);
    }

    private static bool ItemIndexNotDuplicated(BandShiftModelProfileItemEditDialogModel model, int itemIndex)
    {
        return true;
    }
}
