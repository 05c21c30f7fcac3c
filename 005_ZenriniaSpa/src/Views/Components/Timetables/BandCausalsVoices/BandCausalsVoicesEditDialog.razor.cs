  /*
   * Shows a modal window where the user picks a base voice for each pairing of a Daily band causal
   * with a DailyTotalTime band causal. Show loads base voices, band causals and stored pairings
   * from the shared state services, builds one row per stored pairing plus one row for every Daily
   * and DailyTotalTime pair not yet stored, sorts them, and then makes the window visible. Combo
   * box edits write straight into the rows. On OK the rows are compared with the stored entities,
   * new and changed pairings are saved one at a time, and the rows are rebuilt. Cancel asks for
   * confirmation only when that comparison finds differences.
   */
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Runtime.CompilerServices;
  using System.Threading.Tasks;
  using Microsoft.AspNetCore.Components;
  using Microsoft.AspNetCore.Components.Rendering;
  using Gallerio.Zenrinia.Data;
  using Gallerio.Zenrinia.DomainModel.Attendance;
  using Gallerio.Zenrinia.DomainModel.Timetables;
  using Telerik.Blazor.Components;
  using Zenrinia.Commons.Collections;
  using Zenrinia.Commons.Extensions;
  using Zenrinia.Commons.Util;
  using Zenrinia.Spa.Extensions;
  using Zenrinia.Spa.Services.Application;
  using Zenrinia.Spa.State;
  using Zenrinia.Spa.State.Attendance;
  using Zenrinia.Spa.State.Timetables;
  using Zenrinia.Spa.Views.Bases.Controls;
  using Zenrinia.Spa.Views.Bases.Buttons;
  using Zenrinia.Spa.Views.Bases.Window;
  using Zenrinia.Spa.Views.Components.Dialogs;
  using Telerik.DataSource;
  using Zenrinia.Spa.Resources;

  namespace Zenrinia.Spa.Views.Components.Timetables.BandCausalsVoices {
  
    public class BandCausalsVoicesEditDialog : ComponentBase {
      [Inject]
      private IAppCommonsService AppCommons { get; set; }
      [Inject]
      private BaseVoicesSharedStateService BaseVoicesState { get; set; }
      [Inject]
      private BandCausalsSharedStateService BandCausalsState { get; set; }
      [Inject]
      private BandCausalsVoicesSharedStateService BandCausalsVoicesState { get; set; }
  
      private bool IsVisible { get; set; }
  
      /// <summary>
      /// The save runs inside RunWaitAndCatchAsync; any non-null result keeps the dialog open, and
      /// only a null result closes it as Saved.
      /// </summary>
      private async void ConfirmDialog() {
        var r = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () => { await SaveBandCausalsVoicesAsync(); });
        if (r != null) return;
        CloseAndNotify(DialogClosedResult.Saved);
      }
  
      /// <summary>
      /// Recomputes the full comparison from the current rows, so it reflects every combo box edit
      /// made since the last load.
      /// </summary>
      private async Task<bool> HasChangesAsync() {
        BandCausalsVoicesUpdates b = await GetChangesAsync();
        return b.ToUpdate.Any() || b.ToCreate.Any();
      }
  
      /// <summary>
      /// With no differences the dialog closes at once; otherwise closing waits for the callback
      /// from the unsaved-changes confirmation.
      /// </summary>
      private async void CancelDialog() {
        if (!await HasChangesAsync()) { CloseAndNotify(DialogClosedResult.Cancel); return; }
        AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() => { CloseAndNotify(DialogClosedResult.Cancel); });
      }
  
      private void CloseAndNotify(DialogClosedResult a) {
        Hide();
      }
  
      /// <summary>
      /// Clearing the flag and re-rendering makes BuildRenderTree emit nothing, which removes the
      /// window.
      /// </summary>
      private void Hide() {
        IsVisible = false;
        StateHasChanged();
      }
  
      /// <summary>
      /// Each row is matched to a stored entity by its pair of band causal ids, where the row's
      /// daily-time id is matched against IdTotalTimeBandCausal. SingleOrDefault throws if two
      /// stored entities share one pair. For example, with a stored voice of 3: a row set to 3 adds
      /// nothing, a row set to 5 adds an update, and a row with no stored match adds a create.
      /// </summary>
      private async Task<BandCausalsVoicesUpdates> GetChangesAsync() {
        var updates = new BandCausalsVoicesUpdates();
  
        var bcvs = await BandCausalsVoicesState.GetEntitiesAsync();
  
        foreach (var row in BandCausalsVoicesRows) {
          var currBandCausalsVoice = bcvs.SingleOrDefault(o => o.IdDailyBandCausal == row.IdDailyBandCausal && o.IdTotalTimeBandCausal == row.IdDailyTimeBandCausal);
          if (currBandCausalsVoice == null) {
            // New records take the companies group from the application context, not from the row.
            var newBandCausalsVoice = new BandCausalsVoice2 { IdBaseVoice = row.IdBaseVoice, IdCompaniesGroup = AppCommons.AppContext.IdCompaniesGroup, IdDailyBandCausal = row.IdDailyBandCausal, IdTotalTimeBandCausal = row.IdDailyTimeBandCausal };
            updates.ToCreate.Add(newBandCausalsVoice);
          } else if (currBandCausalsVoice.IdBaseVoice != row.IdBaseVoice) {
            // The update keeps the stored entity's other fields and changes only IdBaseVoice.
            var changedBandCausalsVoice = currBandCausalsVoice.ShallowCopy();
            changedBandCausalsVoice.IdBaseVoice = row.IdBaseVoice;
            updates.ToUpdate.Add(changedBandCausalsVoice);
          }
        }
  
        return updates;
      }
  
      /// <summary>
      /// Creates are saved before updates, one awaited call at a time. If a save throws, the
      /// remaining saves are skipped and the exception reaches the wrapper in ConfirmDialog. The
      /// finally block still rebuilds the rows from state, so unsaved edits are replaced by what is
      /// stored.
      /// </summary>
      private async Task SaveBandCausalsVoicesAsync() {
        var changes = await GetChangesAsync();
        try {
          foreach (var o in changes.ToCreate) { await BandCausalsVoicesState.SaveEntityAsync(o); }
          foreach (var o in changes.ToUpdate) { await BandCausalsVoicesState.SaveEntityAsync(o); }
        } catch { throw; } finally { await LoadDataAndCompileRowsAsync(); }
      }
  
      /// <summary>
      /// Holds the result of the comparison; both lists start empty, so no changes means both are
      /// empty.
      /// </summary>
      private class BandCausalsVoicesUpdates {
        public List<BandCausalsVoice2> ToCreate { get; } = new List<BandCausalsVoice2>();
        public List<BandCausalsVoice2> ToUpdate { get; } = new List<BandCausalsVoice2>();
      }
      /// <summary>
      /// Hold the editable state and the combo box options; they start empty, so a render before
      /// Show has nothing to list.
      /// </summary>
      private IEnumerable<BandCausalsVoiceRow> BandCausalsVoicesRows { get; set; } = Enumerable.Empty<BandCausalsVoiceRow>();
      private IEnumerable<LongValueLabel> BaseVoices { get; set; } = Enumerable.Empty<LongValueLabel>();
  
      private async Task LoadDataAndCompileRowsAsync() {
        var bvs = await BaseVoicesState.GetEntitiesAsync();
  
        BaseVoices = bvs.ToValueLabels();
  
        var dailyBands = await BandCausalsState.GetEntitiesAsync();
  
        // ToDictionary throws on a duplicate Id, and the indexers below throw if a stored pairing
        // names a band causal that is not in this list.
        var bandCausalsById = dailyBands.ToDictionary(o => o.Id);
  
        var rows = new List<BandCausalsVoiceRow>();
  
        foreach (var item in await BandCausalsVoicesState.GetEntitiesAsync()) {
          var dailyBand = bandCausalsById[item.IdDailyBandCausal];
          var dailyTimeBand = bandCausalsById[item.IdTotalTimeBandCausal];
          rows.Add(new BandCausalsVoiceRow(dailyBand, dailyTimeBand) { IdBaseVoice = item.IdBaseVoice });
        }
  
        // Builds the cross product of the two causal types. For example, 2 Daily and 3
        // DailyTotalTime causals give 6 pairs; if 2 are already stored, 4 rows are added.
        var bandCausalsWithoutTime = bandCausalsById.Values.Where(o => o.CausalType == BandCausalType2.Daily).ToArray();
        var bandCausalsWithTime = bandCausalsById.Values.Where(o => o.CausalType == BandCausalType2.DailyTotalTime).ToArray();
  
        foreach (var dailyBand in bandCausalsWithoutTime) {
          foreach (var dailyTimeBand in bandCausalsWithTime) {
            if (!rows.Any(o => o.IdDailyBandCausal == dailyBand.Id && o.IdDailyTimeBandCausal == dailyTimeBand.Id)) {
              rows.Add(new BandCausalsVoiceRow(dailyBand, dailyTimeBand));
            }
          }
        }
  
        // Rows are sorted by daily name, then by daily-time name, and copied to an array, so later
        // edits change these row objects.
        BandCausalsVoicesRows = rows.OrderBy(o => o.DailyBandCausalName).ThenBy(o => o.DailyTimeBandCausalName).ToArray();
      }
  
      /// <summary>
      /// Data is loaded before the flag is set, so the first visible render already has its rows
      /// and options.
      /// </summary>
      public async void Show() {
        await LoadDataAndCompileRowsAsync();
        IsVisible = true;
        StateHasChanged();
      }
  
      /// <summary>
      /// Nothing is rendered while hidden; each AddAttribute and AddContent call uses its own fixed
      /// sequence number.
      /// </summary>
      protected override void BuildRenderTree(RenderTreeBuilder builder) {
        if (IsVisible) {
          builder.OpenComponent<AsWindowBase>(0);
          builder.AddAttribute(1, "Width", "700px");
          builder.AddAttribute(2, "IsModal", true);
          builder.AddAttribute(3, "CssClass", "as-band-causals-voices-edit-dialog");
          builder.AddAttribute(4, "IsVisible", IsVisible);
          builder.AddAttribute(5, "Title", (RenderFragment)(title => title.AddContent(6, DataStrings.BandCausalsVoices)));
          builder.AddAttribute(7, "Content", (RenderFragment)BuildContent);
          builder.CloseComponent();
        }
      }
  
      private void BuildContent(RenderTreeBuilder content) {
        content.OpenElement(8, "fieldset");
        content.AddAttribute(9, "class", "as-band-causals-voices-edit-dialog__form as-box");
        content.OpenElement(10, "div");
        content.AddAttribute(11, "class", "as-band-causals-voices-edit-dialog__band-causals-voices-items-container");
  
        content.OpenElement(12, "div");
        content.AddAttribute(13, "class", "as-band-causals-voices-edit-dialog__band-causals-voices-item-day-band as-band-causals-voices-items-header");
        content.AddContent(14, AppStrings.DayBandCausal);
        content.CloseElement();
        content.OpenElement(16, "div");
        content.AddAttribute(17, "class", "as-band-causals-voices-edit-dialog__band-causals-voices-item-day-time-band as-band-causals-voices-items-header");
        content.AddContent(18, AppStrings.DayTimeBandCausal);
        content.CloseElement();
        content.OpenElement(20, "div");
        content.AddAttribute(21, "class", "as-band-causals-voices-edit-dialog__band-causals-voices-item-base-voice as-band-causals-voices-items-header");
        content.AddContent(22, AppStrings.Commons_BaseVoice);
        content.CloseElement();
  
        // Each row adds three grid cells: the two causal names and a combo box bound to the row's
        // base voice.
        foreach (var item in BandCausalsVoicesRows) {
          content.OpenElement(23, "div");
          content.AddAttribute(24, "class", "as-band-causals-voices-edit-dialog__band-causals-voices-item-day-band");
          content.AddContent(25, item.DailyBandCausalName);
          content.CloseElement();
          content.OpenElement(27, "div");
          content.AddAttribute(28, "class", "as-band-causals-voices-edit-dialog__band-causals-voices-item-day-time-band");
          content.AddContent(29, item.DailyTimeBandCausalName);
          content.CloseElement();
          content.OpenElement(31, "div");
          content.AddAttribute(32, "class", "as-band-causals-voices-edit-dialog__band-causals-voices-item-base-voice");
          content.OpenComponent<AsComboBox<LongValueLabel, long>>(33);
          content.AddAttribute(34, "Data", BaseVoices);
          content.AddAttribute(35, "Value", item.IdBaseVoice);
          // The change handler only writes to the row; nothing is saved until OK is pressed.
          content.AddAttribute(36, "ValueChanged", EventCallback.Factory.Create<long>(this, value => item.IdBaseVoice = value));
          content.CloseComponent();
          content.CloseElement();
        }
  
        content.CloseElement();
        content.CloseElement();
  
        // OK and Cancel are wired to ConfirmDialog and CancelDialog, which are the only paths that
        // close the window from inside this class.
        content.OpenComponent<DefaultWindowButtons>(38);
        content.AddAttribute(39, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
        content.AddAttribute(40, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
        content.CloseComponent();
      }
  
    }
  }
