/*
 * Grid view model for week models, built on the shared-state grid base. For editing, it fills the
 * entity's item list with shallow copies from the selected data view. For copying, it renumbers
 * the copied items with negative ids so they count as new.
 */
using System.Linq;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.DataViews.AccessesTmc;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.AccessesTmc;
using Zenrinia.Spa.ViewModels;
using Gallerio.Zenrinia.DomainModel.AccessesTmc;

namespace Zenrinia.Spa.Views.Components.AccessesTmc.TmcAccessWeekModels
{
    /// <summary>
    /// View model del <see cref="TmcAccessWeekModelsComponent"/>.
    /// </summary>
    public class TmcAccessWeekModelsComponentViewModel : BaseSharedStateGridViewModel<TmcAccessWeekModelDataView, TmcAccessWeekModel>
    {
        public TmcAccessWeekModelsComponentViewModel(IAppCommonsService appCommonsService, TmcAccessWeekModelsSharedStateService tmcAccessWeekModelsState) : base(appCommonsService, tmcAccessWeekModelsState)
        {
        }


        public override TmcAccessWeekModel GetSelectedItemForEdit()
        {
            TmcAccessWeekModel tmcAccessWeekModel = base.GetSelectedItemForEdit();

            // Single throws unless exactly one row is selected.
            TmcAccessWeekModelDataView dataView = Data.SelectedItems.Single();

            // Session üzerindeki data view'daki entity'ler sadece okunmuş elemanlar.
            // Tüm detay elemanları okunmamıştır. Tümünü okuyalım.

            tmcAccessWeekModel.Items = dataView.Items.Select(o => o.ShallowCopy()).ToList();

            return tmcAccessWeekModel;
        }

        protected override void OnItemSelectedForCopy(OnItemSelectedForCopyArgs<TmcAccessWeekModel> args)
        {
            base.OnItemSelectedForCopy(args);
            
            // Counts down from zero, so three items get -1, -2 and -3: each id is distinct and not
            // above 0, which makes the edit dialog treat each of them as new.
            long newId = 0;

            foreach (var tmcAccessWeekModelItem in args.Entity.Items)
            {
                newId = newId - 1;
                tmcAccessWeekModelItem.Id = newId;
            }
        }
    }
}
