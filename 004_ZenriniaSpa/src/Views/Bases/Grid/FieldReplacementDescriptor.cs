/*
 * Maps a source field name to the property name that replaces it, optionally with a data type
 * override.
 */
using Gallerio.Zenrinia.Metadata;

namespace Zenrinia.Spa.Views.Bases.Grid;

/// <summary>
///     Field replacement configuration descrptor.
/// </summary>
public class FieldReplacementDescriptor
{
    public FieldReplacementDescriptor(string sourceFieldName, string targetFieldName, FieldDataType? fieldDataType = null)
    {
        SourceFieldName     = sourceFieldName;
        TargetFieldName     = targetFieldName;
        TargetFieldDataType = fieldDataType;
    }

    public string SourceFieldName { get; }

    public string TargetFieldName { get; }

    /// <summary>
    /// When this is null, BuildColumnsFromMetadata keeps the field's own data type.
    /// </summary>
    public FieldDataType? TargetFieldDataType { get; }
}
