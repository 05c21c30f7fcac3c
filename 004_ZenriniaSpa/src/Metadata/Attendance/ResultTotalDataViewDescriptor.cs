using Zenrinia.Spa.DataViews.Attendance;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.Metadata;

namespace Zenrinia.Spa.Metadata.Attendance;

public class ResultTotalDataViewDescriptor : TableDescriptor<ResultTotalsDataView>
{
    /// <summary>
    /// Maps each pay-item data field name to its header text. Base items come first, then computed
    /// ones.
    /// </summary>
    private readonly Dictionary<string, string> _orderedResultVoiceFieldNames = new();

    /// <summary>
    /// Column keys are "BV{Id}" for base items and "CV{Id}" for computed ones, with the item Code
    /// as the header. For example, base item Id 7 with code "H100" gives column "BV7" headed
    /// "H100". The prefixes keep a base and a computed item with the same Id apart. A repeated Id
    /// within one list makes ToDictionary throw.
    /// </summary>
    public ResultTotalDataViewDescriptor(IEnumerable<BaseVoice2> baseVoices, IEnumerable<ComputedVoice2> computedVoices)
        : base("ResultTotalsDataView")

    {
        // Resultados de rubricas ordenados e também valores que serão usados como nomes de campos - Rubricas Base
        var baseVoicesNames = baseVoices
            .OrderBy(o => o.GetVoiceTypeOrder())
            .ThenBy(o => o.Code)
            .ToDictionary(o => $"BV{o.Id}", o => o.Code);

        // Resultados de rubricas ordenados e também valores que serão usados como nomes de campos - Rubricas Derivadas
        var computedVoicesNames = computedVoices
            .OrderBy(o => o.Code)
            .ToDictionary(o => $"CV{o.Id}", o => o.Code);

        // Vamos criar um dicionario de Rubricas ordenado por código, primeiro as Base depois as derivadas,
        // no caso dos campos que mostram os resultados o campo que vai ser usado nos dados (o nome do campo) é diferente do que é usado no titulo.
        foreach (var (dataViewFieldName, headerValue) in baseVoicesNames)
            _orderedResultVoiceFieldNames.Add(dataViewFieldName, headerValue);

        // Computed items are added only after all base items, so their columns always follow the
        // base columns.
        foreach (var (dataViewFieldName, headerValue) in computedVoicesNames)
            _orderedResultVoiceFieldNames.Add(dataViewFieldName, headerValue);
    }

    protected override void BuildFieldDescriptors()
    {
        var fieldDescriptors = new List<FieldDescriptor>
        {
            new FieldDescriptor("CostCenter"),
            new FieldDescriptor("Employee"),
            new FieldDescriptor("EmployeeCategory"),
            new FieldDescriptor("EmployeeCategory1"),
            new FieldDescriptor("EmployeeCategory2"),
            new FieldDescriptor("EmployeeCategory3"),
            new FieldDescriptor("EmployeeLevel"),
            new FieldDescriptor("Period", FieldDataType.Month),
            new FieldDescriptor("Qualification"),
            new FieldDescriptor("RegistrationNumber"),
            new FieldDescriptor("RowTotal", FieldDataType.Decimal),
            new FieldDescriptor("Sex"),
            new FieldDescriptor("Timetable"),
            new FieldDescriptor("Tags"),
            new FieldDescriptor("Year")
        };

        // One Decimal column per pay item, headed by the item Code instead of the field name.
        foreach (var (dataViewFieldName, headerValue) in _orderedResultVoiceFieldNames)
            fieldDescriptors.Add(
                new FieldDescriptor(dataViewFieldName, headerValue, FieldDataType.Decimal)
            );

        base.AddFields<ResultTotalsDataView>(fieldDescriptors.ToArray());

        // Fixed leading columns. Other declared columns such as Sex, Tags or Timetable are not
        // part of this order.
        var fieldsOrder = new List<string>
        {
            "Employee",
            "EmployeeCategory",
            "CostCenter",
            "Qualification",
            "Period",
            "Year"
        };

        foreach (var (dataViewFieldName, _) in _orderedResultVoiceFieldNames)
            fieldsOrder.Add(dataViewFieldName);

        // RowTotal is appended last so it sits after every pay-item column.
        fieldsOrder.Add("RowTotal");

        base.SetFieldsOrder(fieldsOrder.ToArray());
        base.SetSortOrder(new FieldSort("Employee"));
    }
}
