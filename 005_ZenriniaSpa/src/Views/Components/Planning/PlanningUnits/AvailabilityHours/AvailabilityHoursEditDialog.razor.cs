using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningUnits.AvailabilityHours;

public sealed partial class AvailabilityHoursEditDialog : ComponentBase, IDisposable
{
  //// Machine state
  /// Dictionary of day and selected hours for this day
  private Dictionary<int, List<int>> UnavailableHoursPerWeekDay { get; set; } = new();
  
  [Inject]
  private IJSRuntime JS {get;set;} = null!;
  
  private DotNetObjectReference<AvailabilityHoursEditDialog>? _objRef;
  private (int Day, int Hour)? StartSelectionCell { get; set; }
  private (int Day, int Hour)? EndSelectionCell { get; set; }
  
  private Action<DialogClosedResult, Dictionary<int,List<DateTimeRange>>>? _closedCallback;
  private bool IsVisible { get; set; }
  
  protected override async Task OnInitializedAsync()
  {
    _objRef = DotNetObjectReference.Create(this);
    await JS.InvokeVoidAsync("setAvailabilityHoursEditDialogRef", _objRef);
  }

  private void HandleSetSelectionAvailableClick()
  {
    SetSelectionEnabledState(true);
    StateHasChanged();
  }

  private void HandleSetSelectionUnavailableClick()
  {
    SetSelectionEnabledState(false);
    StateHasChanged();
  }

  private void ConfirmDialog()
  {
    // Preparamos el resultado para devolverlo al confirmarse el resultado
    var unavailableBandsPerWeekDay = SaveUnavailableHoursToDateTimeRanges();
    CloseAndNotify(DialogClosedResult.Saved, unavailableBandsPerWeekDay);
  }
  
  private void CancelDialog()
  {
    CloseAndNotify(DialogClosedResult.Cancel);
  }

  /// <summary>
  /// Throws if day is outside 1 to 7, because only those keys are created on load.
  /// </summary>
  private bool IsDisabled(int day, int hour)
  {
    return UnavailableHoursPerWeekDay[day].Contains(hour);
  }
  
  private void SetSelectionEnabledState(bool available)
  {
    for (var d = 1; d <= 7; d++)
    {
      for (var h = 0; h < 24; h++)
      {
        // Applies the action to the rectangle between the start and end cells, across every day
        // and hour it spans.
        var selected = IsCellSelected(d, h);
        if (selected)
          SetEnabledState(d, h, available);
      }
    }
  }

  private void SetEnabledState(int day, int hour, bool available)
  {
    var list = UnavailableHoursPerWeekDay[day];
    if (available)
    {
      list.Remove(hour);
    }
    else
    {
      // The check keeps each hour at most once in the list.
      if(!list.Contains(hour))
        list.Add(hour);
    }
  }

  private void CloseAndNotify(DialogClosedResult result, Dictionary<int, List<DateTimeRange>>? unavailableBandsPerWeekDay = null)
  {
    Hide();
    // On cancel the callback receives null despite the non-nullable parameter type, so handlers
    // must check the result first.
    _closedCallback?.Invoke(result, unavailableBandsPerWeekDay!);
  }

  private void Hide()
  {
    IsVisible = false;
    StateHasChanged();
  }

  private void LoadUnavailableHoursPerWeekDay(Dictionary<int, List<DateTimeRange>> unavailableBandsPerWeekDay)
  {
    // Inicializamos una lista por cada día de la semana
    UnavailableHoursPerWeekDay = new Dictionary<int, List<int>>();
    
    // Los dias van empezando por Lunes=1, ..., Domingo=7
    for (var d = 1; d <= 7; d++)
    {
      // Aqui vendrán los rangos de este día de la semana
      var dayRanges = unavailableBandsPerWeekDay.GetValueOrDefault(d, new List<DateTimeRange>());
      UnavailableHoursPerWeekDay.Add(d, new List<int>());
      
      // Inicializamos la cache de horas del día
      for (var h = 0; h < 24; h++)
      {
        // Both ends are inclusive by hour: a range starting 9:00 and ending 11:00 marks hours 9,
        // 10 and 11.
        if(dayRanges.Any(b => b.Start.Hour <= h && b.End.Hour >= h))
          UnavailableHoursPerWeekDay[d].Add(h);
      }
    }
  }

  private Dictionary<int, List<DateTimeRange>> SaveUnavailableHoursToDateTimeRanges()
  {
    var result = new Dictionary<int, List<DateTimeRange>>();

    //// Por cada día de la semana
    for (var wDay = 1; wDay <= 7; wDay++)
    {
      // Obtenemos listados de horas no disponibles
      var unavailableHours = UnavailableHoursPerWeekDay[wDay];
      // Si no hay horas seleccionadas pasamos al siguiente día
      if (unavailableHours.Count == 0)
      {
        // Days without unavailable hours still get an empty list, so the result always holds all
        // seven days.
        result.Add(wDay, new List<DateTimeRange>());
        continue;
      }
      
      //// Hay horas seleccionadas
      // Creamos la fila de rangos de cada día de la semana
      var weekDayOpeningRanges = new List<DateTimeRange>();

      // Inicializamos las horas inicio y final del rango
      var startHour = -1;
      var endHour = -1;
      
      // 0-24 horas
      for (var hour = 0; hour < 24; hour++)
      {
        // Si la hora está marcada como no disponible...
        if (unavailableHours.Contains(hour))
        {
          // En el caso de la hora de inicio que quedó sin definir, la actualizamos
          // Es el primer hueco del rango de franja horaria marcado de este día
          if (startHour == -1)
            startHour = hour;
            
          // Consecutive unavailable hours extend one run; a gap closes it. Hours 8, 9, 10 and 14
          // give ranges 8 to 10 and 14.
          endHour = hour;
        }
        else
        {
          // Si el inicio no es -1, que es el valor inicial,
          // es que ha iniciado un rango y ha terminado por lo que introducimos en la lista de rangos
          if(startHour != -1)
          {
            // The end is the last unavailable hour itself, matching the inclusive reading used on
            // load.
            weekDayOpeningRanges.Add(new DateTimeRange(TimeSpan.FromHours(startHour),TimeSpan.FromHours(endHour)));
            startHour = -1;
            endHour = -1;
          }
        }
      }
      
      // Si se ha quedado pendiente un hueco por cerrar
      if (startHour != -1)
      {
        // A run reaching hour 23 is stored with the single-argument constructor and no explicit
        // end.
        weekDayOpeningRanges.Add(new DateTimeRange(TimeSpan.FromHours(startHour)));
      }

      // Guardamos los rangos de este día de la semana
      result.Add(wDay, weekDayOpeningRanges);
    }

    return result;
  }
  
  private bool IsCellSelected(int day, int hour)
  {
    // Si no hay seleccionados devolvemos lso valores por defecto
    if(StartSelectionCell == null || EndSelectionCell == null)
      return false;
    
    // Extraemos los valores mínimos y máximos
    var minDay = Math.Min(StartSelectionCell.Value.Day, EndSelectionCell.Value.Day);
    var maxDay = Math.Max(StartSelectionCell.Value.Day, EndSelectionCell.Value.Day);

    var minHour = Math.Min(StartSelectionCell.Value.Hour, EndSelectionCell.Value.Hour);
    var maxHour = Math.Max(StartSelectionCell.Value.Hour, EndSelectionCell.Value.Hour);

    // Comprobamos si la celda está dentro de la selección
    return day >= minDay && day <= maxDay && hour >= minHour && hour <= maxHour;
  }

  [JSInvokable]
  public void StartSelection(int day, int hour)
  {
    StartSelectionCell = new ValueTuple<int, int>(day, hour);
    EndSelectionCell = new ValueTuple<int, int>(day, hour);
    StateHasChanged();
  }

  [JSInvokable]
  public void SelectionToCell(int day, int hour)
  {
    // Skips re-rendering while the mouse stays in the same cell. Assumes StartSelection ran first,
    // as EndSelectionCell is dereferenced without a null check.
    if(EndSelectionCell!.Value.Day == day && EndSelectionCell!.Value.Hour == hour)
      return;
    
    EndSelectionCell = new ValueTuple<int, int>(day, hour);
    StateHasChanged();
  }
  
  public void Show(Dictionary<int, List<DateTimeRange>> unavailableBandsPerWeekDay, 
    Action<DialogClosedResult, Dictionary<int,List<DateTimeRange>>>? closedCallback = null)
  {
    _closedCallback = closedCallback;

    // Limpiamos los valores seleccionados
    StartSelectionCell = null;
    // Clearing the selection prevents an earlier drag from being applied to newly loaded data.
    EndSelectionCell = null;
    
    // Cargamos las bandas para visualizarlas
    LoadUnavailableHoursPerWeekDay(unavailableBandsPerWeekDay);
    
    IsVisible = true;
    StateHasChanged();
  }
  
  public void Dispose()
  {
    _objRef?.Dispose();
  }
}
