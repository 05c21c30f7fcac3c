/*
 * Wraps a week-model item for the edit dialog. It gives access to the item itself, a new-entity
 * test, and start and end times that pass through DataViewHelper.GetTimeOnZeroDate on both read
 * and write.
 */
using Zenrinia.Commons.Util;
using Zenrinia.Spa.DataViews;
using Gallerio.Zenrinia.DomainModel.AccessesTmc;
using FluentValidation;

namespace Zenrinia.Spa.Views.Components.AccessesTmc.TmcAccessWeekModels.TmcAccessWeekModelItemEdit
{
    public class TmcAccessWeekModelItemEditDialogModel
    {
        private readonly TmcAccessWeekModelItem _tmcAccessWeekModelItem;

        #region Constructors

        public TmcAccessWeekModelItemEditDialogModel()
        {
            _tmcAccessWeekModelItem = new TmcAccessWeekModelItem();
        }

        /// <summary>
        /// Keeps the reference without copying it, so every setter changes the caller's item.
        /// </summary>
        public TmcAccessWeekModelItemEditDialogModel(TmcAccessWeekModelItem tmcAccessWeekModelItem)
        {
            _tmcAccessWeekModelItem = tmcAccessWeekModelItem;
        }

        #endregion

        public TmcAccessWeekModelItem TmcAccessWeekModelItem => _tmcAccessWeekModelItem;
        
        /// <summary>
        /// True for 0 and for the negative temporary ids given to items of a copied week model.
        /// </summary>
        public bool IsNewEntity => _tmcAccessWeekModelItem.Id <= 0;

        /// <summary>
        /// Both getter and setter normalize, so the picker shows, and the item stores, the value
        /// produced by GetTimeOnZeroDate.
        /// </summary>
        public System.DateTime FromTimeValue
        {
            get => DataViewHelper.GetTimeOnZeroDate(_tmcAccessWeekModelItem.FromTime);
            set => _tmcAccessWeekModelItem.FromTime = DataViewHelper.GetTimeOnZeroDate(value);
        }

        public System.DateTime ToTimeValue
        {
            get => DataViewHelper.GetTimeOnZeroDate(_tmcAccessWeekModelItem.ToTime);
            set => _tmcAccessWeekModelItem.ToTime = DataViewHelper.GetTimeOnZeroDate(value);
        }
    }

    public class TmcAccessWeekModelItemEditDialogModelValidator : AbstractValidator<TmcAccessWeekModelItemEditDialogModel>
    {
        public TmcAccessWeekModelItemEditDialogModelValidator()
        {
        }
    }
}
