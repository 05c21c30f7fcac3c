using System.Collections;
using System.Globalization;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Commons.Extensions;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Views.Bases.Grid;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor.Components;
using Zenrinia.Spa.Util.Model;

namespace Zenrinia.Spa.Views.Bases.Grid;

/// <summary>
/// Turns field metadata into grid column definitions, applying name replacements, display formats
/// and a per-column hook.
/// </summary>
public class GridBaseHelper
{
    /// <summary>
    ///     Event triggered when a column is created from a field descriptor.
    ///     This event is triggered after the coumn is created, but before it is added to the list.
    ///     Through this event, the client can modify the column definition, or suppress it from being created.
    /// </summary>
    public event ColumnFromFieldCreatedDelegate ColumnFromFieldCreated;

    /// <summary>
    ///     Optional dictionary with the source fields names as key for being replaced by the corresponding target ones.
    /// </summary>
    public Dictionary<string, FieldReplacementDescriptor> FieldsReplacements { get; } = new();

    /// <summary>
    ///     Adds a set of field replacements in the form of tuples { string-source, string-target }
    /// </summary>
    /// <param name="replacements"></param>
    public void AddFieldReplacements(IEnumerable<(string sourceName, string targetName)> replacements)
    {
        foreach (var replacement in replacements)
        {
            // Dictionary.Add throws if a source name is already registered, including one added
            // from data-class attributes.
            FieldsReplacements.Add(replacement.sourceName, new FieldReplacementDescriptor(replacement.sourceName, replacement.targetName));
        }
    }

    /// <summary>
    ///     Adds field replacements using configured attributes in a data class (TDataClass).
    /// </summary>
    /// <typeparam name="TDataClass"></typeparam>
    public void AddFieldReplacementsForDataClass<TDataClass>()
    {
        var candidateProperties = LabelForAttribute.GetAttributes<TDataClass>();

        foreach (var (propertyInfo, attributeInfo) in candidateProperties)
        {
            // Entries already present win over attributes, so explicit replacements added earlier
            // are kept and repeated calls do not throw.
            if (!FieldsReplacements.ContainsKey(attributeInfo.ForPropertyName))
            {
                FieldsReplacements.Add(attributeInfo.ForPropertyName, new FieldReplacementDescriptor(attributeInfo.ForPropertyName, propertyInfo.Name, attributeInfo.FieldDataType));
            }
        }
    }
    /// <summary>
    ///     Builds a list of GridColumnDefinition objects from a collection of FieldDescriptor objects.
    /// </summary>
    /// <param name="fieldDescriptors"></param>
    /// <returns></returns>
    public List<GridColumnDefinition> BuildColumnsFromMetadata<TDataView>(IEnumerable<FieldDescriptor> fieldDescriptors)
    {
        // Attribute replacements must be registered before building, because lookups happen while
        // each column is created.
        AddFieldReplacementsForDataClass<TDataView>();
        return BuildColumnsFromMetadata(fieldDescriptors);
    }

    /// <summary>
    ///     Builds a list of GridColumnDefinition objects from a collection of FieldDescriptor objects.
    /// </summary>
    /// <param name="fieldDescriptors"></param>
    /// <returns></returns>
    public List<GridColumnDefinition> BuildColumnsFromMetadata(IEnumerable<FieldDescriptor> fieldDescriptors)
    {
        var columns = new List<GridColumnDefinition>();

        // OrderBy is stable, so equal ColumnOrder values keep their input order; negative orders
        // sort first.
        var sortedFieldDescriptors = fieldDescriptors.OrderBy(field => field.ColumnOrder);

        // Starts at -1 so the first visible column gets order 0. Example: orders -1, 3, 7 give
        // int.MaxValue, 0 and 1.
        var numColumns = -1;

        foreach (var field in sortedFieldDescriptors)
        {
            // Fields not user-visible get no column and use no order number.
            if (!field.UserVisible)
            {
                continue;
            }

            // A negative ColumnOrder still yields a column, hidden and ordered last with
            // int.MaxValue, so the user can show it later.
            var columnVisible = field.ColumnOrder >= 0;

            if (columnVisible)
            {
                numColumns++;
            }


            // Process potential field name replacements.
            var fieldName          = field.Name;
            var fieldDataType      = field.DataType;

            // Lookup uses the original field name; only the name and, if given, the data type
            // change.
            if (FieldsReplacements.TryGetValue(field.Name, out var replacement))
            {
                fieldName = replacement.TargetFieldName;

                if (replacement.TargetFieldDataType != null)
                {
                    fieldDataType = replacement.TargetFieldDataType.Value;
                }
            }

            // Create grid column model.
            var columnDefinition = new GridColumnDefinition(fieldName.ToUpperFirst(), field.Title)
                                   {
                                       CanFilter      = field.CanFilter,
                                       ColumnOrder    = columnVisible ? numColumns : int.MaxValue,
                                       DisplayFormat  = GetDisplayFormat(fieldDataType),
                                       CustomFormat   = field.Format,
                                       FieldDataType  = fieldDataType,
                                       SortOrder      = field.SortOrder,
                                       SortAscending  = field.SortAscending,
                                       ColumnAlign    = GetColumnAlign(field),
                                       Visible        = columnVisible
                                   };

            // Trigger event for column creation.
            var triggerEventArgs = new ColumnFromFieldCreatedEventArgs(columnDefinition, field);
            // Fires after replacements and formats are set, so the handler sees final values; a
            // suppressed column has already used its order number, leaving a gap.
            ColumnFromFieldCreated?.Invoke(triggerEventArgs);

            // Add column to collection if not suppressed.
            if (!triggerEventArgs.SuppressColumn)
            {
                columns.Add(columnDefinition);
            }
        }

        return columns;
    }

    /// <summary>
    ///     Gets the column alignment from the field descriptor.
    /// </summary>
    /// <param name="field"></param>
    /// <returns></returns>
    private static GridColumnAlign? GetColumnAlign(FieldDescriptor field)
    {
        // Based on the descriptor's own data type. Only Decimal is right-aligned; null leaves the
        // grid's default.
        return field.DataType switch
               {
                   FieldDataType.Decimal => GridColumnAlign.Right,
                   _                     => null
               };
    }

    /// <summary>
    ///     Gets the display format for the given field data type.
    /// </summary>
    /// <param name="fieldDataType"></param>
    /// <returns></returns>
    private static string GetDisplayFormat(FieldDataType fieldDataType)
    {
        // The Date pattern is read from the current UI culture when the column is built and does
        // not follow later culture changes.
        string format = fieldDataType switch {
                            FieldDataType.Date     => CultureInfo.CurrentUICulture.DateTimeFormat.ShortDatePattern,
                            FieldDataType.DateTime => "g",
                            FieldDataType.Decimal  => "N2",
                            FieldDataType.Time     => "t",
                            FieldDataType.TimeMs   => "t",
                            FieldDataType.Duration => "t",
                            _                      => null
                        };

        if (format == null)
        {
            return null;
        }

        // Wrapped as a composite format; for example Decimal gives "{0:N2}". Null means no format.
        return "{0:" + format + "}";
    }
}
