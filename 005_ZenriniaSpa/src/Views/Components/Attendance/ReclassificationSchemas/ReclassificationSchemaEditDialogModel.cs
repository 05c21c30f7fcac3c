/*
 * Holds the data the edit dialog binds and validates: the schema being edited, its operations, and
 * the translated labels of the operation types. The default constructor gives an empty schema and
 * an empty operations list, so the dialog can render before ShowAsync supplies real data.
 */
using System.Collections.Generic;
using System.Linq;
using FluentValidation;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util.Validation;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.Util;

namespace Zenrinia.Spa.Views.Components.Attendance.ReclassificationSchemas
{
    public class ReclassificationSchemaEditDialogModel
    {
        public ReclassificationSchemaEditDialogModel()
        {
            ReclassificationSchema = new ReclassificationSchema2();
            ReclassificationSchemaOperations = Enumerable.Empty<ReclassificationSchemaOperation2>();
        }

        public ReclassificationSchemaEditDialogModel(ReclassificationSchema2 reclassificationSchema, IEnumerable<ReclassificationSchemaOperation2> reclassificationSchemaOperations)
        {
            ReclassificationSchema = reclassificationSchema;
            ReclassificationSchemaOperations = reclassificationSchemaOperations;
        }

        public ReclassificationSchema2 ReclassificationSchema { get; set; }
        
        public IEnumerable<ReclassificationSchemaOperation2> ReclassificationSchemaOperations { get; set; }


        /// <summary>
        /// Built once for each model instance from the enum's translated labels.
        /// </summary>
        public IEnumerable<TypedValueLabelItem<ReclassificationSchemaOperationType2>> OperationTypes { get; set; } = UtilAppLocalization.GetEnumTranslationLabels<ReclassificationSchemaOperationType2>();

        /// <summary>
        /// Only an ID of exactly zero counts as new; the dialog's title and its loading logic rely
        /// on this test.
        /// </summary>
        public bool IsNewEntity => ReclassificationSchema.Id == 0;
    }
}
