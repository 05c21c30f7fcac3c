/*
 * Holds what the operation edit dialog binds to: the edited entity plus option lists for base
 * voices and operation types. Voices start empty until the dialog fills them. Operation types come
 * from localized labels of the enum.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Util;

namespace Zenrinia.Spa.Views.Components.Attendance.ReclassificationSchemaOperations;

public class ReclassificationSchemaOperationEditDialogModel
{
    #region Public properties

    public IEnumerable<LongValueLabel> BaseVoices { get; set; } = Enumerable.Empty<LongValueLabel>();
    public IEnumerable<TypedValueLabelItem<ReclassificationSchemaOperationType2>> OperationTypes { get; set; } = UtilAppLocalization.GetEnumTranslationLabels<ReclassificationSchemaOperationType2>();

    #endregion

    #region Constructors

    public ReclassificationSchemaOperationEditDialogModel()
    {
        ReclassificationSchemaOperation = new ReclassificationSchemaOperation2();
    }

    /// <summary>
    /// Keeps the caller's instance as is, so changes to it are shared with the caller.
    /// </summary>
    public ReclassificationSchemaOperationEditDialogModel(ReclassificationSchemaOperation2 item)
    {
        ReclassificationSchemaOperation = item;
    }

    #endregion
    /// <summary>
    /// Any Id of zero or below counts as not yet saved.
    /// </summary>
    public bool IsNewEntity => ReclassificationSchemaOperation.Id <= 0;
    public ReclassificationSchemaOperation2 ReclassificationSchemaOperation { get; set; }
}
