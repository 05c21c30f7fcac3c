using Gallerio.Zenrinia.DomainModel.Recalculations;

namespace Zenrinia.Spa.Views.Components.Computation.Recalculations {

    /// <summary>
    /// Class for recalculations editing dialog's form.
    /// </summary>
    public class RecalculationEditDialogModel {
        /// <summary>
        /// Initializes a new instance of the <see cref="RecalculationEditDialogModel"/> class.
        /// </summary>
        public RecalculationEditDialogModel() {
            Recalculation = new Recalculation2();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RecalculationEditDialogModel"/> class.
        /// </summary>
        public RecalculationEditDialogModel(Recalculation2 recalculation) {
            // The instance is held, not copied, so edits change the caller's object even when the
            // dialog is later cancelled.
            Recalculation = recalculation;
        }

        /// <summary>
        /// Recalculation.
        /// </summary>
        public Recalculation2 Recalculation { get; set; }

        /// <summary>
        /// Gets a value indicating whether entity is new.
        /// </summary>
        public bool IsNewEntity {
            get {
                // An Id of zero marks an unsaved record, which selects the "new" title and
                // excludes no existing record from the duplicate check.
                return Recalculation.Id == 0;
            }
        }
    }
}
