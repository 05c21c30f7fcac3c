using Zenrinia.Spa.DataViews.AccessesTmc;
using Gallerio.Zenrinia.Metadata;

namespace Zenrinia.Spa.Metadata.AccessesTmc;

/// <summary>
/// Model para uma TableDescriptorModel de TMC Acesso.
/// </summary>
public class TmcAccessWeekModelItemTableDescriptor()
    : TableDescriptor<TmcAccessWeekModelItemDataView>("TmcAccessWeekModelItemDataView")
{


    /// <summary>
    /// Constrói os FieldDescriptors para este TableDescritor + Ordenação de campos.
    /// </summary>
    protected override void BuildFieldDescriptors()
    {
        // FromTime and ToTime use DateDayTime so they bind to time-of-day editors.
        AddFields<TmcAccessWeekModelItemDataView>(
            new FieldDescriptor("Id"),
            new FieldDescriptor("FromTime", FieldDataType.DateDayTime),
            new FieldDescriptor("ToTime", FieldDataType.DateDayTime),
            new FieldDescriptor("DaysFlags"));

        // Id is declared but left out of the displayed order.
        SetFieldsOrder(
            "FromTime",
            "ToTime",
            "DaysFlags");

        // Sorting by FromTime lists the items by their start time.
        SetSortOrder(new FieldSort("FromTime"));

    }
}
