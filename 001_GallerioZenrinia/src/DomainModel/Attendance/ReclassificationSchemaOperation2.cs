/*
 * Defines one operation of a reclassification schema, from a source voice to a target voice, with
 * an operation type and a Condition string that starts empty. The schema and both voices are each
 * referenced by an id and a navigation property.
 */
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    public class ReclassificationSchemaOperation2 : BaseEntity
    {
        #region Constructors and parameters

        public ReclassificationSchemaOperation2()
        {
            Condition = string.Empty;
        }

        #endregion Constructors and parameters
       
        #region Properties

        public long IdReclassificationSchema { get; set; }
        public virtual ReclassificationSchema2 ReclassificationSchema { get; set; }

        public long IdVoiceSource { get; set; }
        public virtual BaseVoice2 VoiceSource { get; set; }

        public long IdVoiceTarget { get; set; }
        public virtual BaseVoice2 VoiceTarget { get; set; }

        public ReclassificationSchemaOperationType2 OperationType { get; set; }

        public string Condition { get; set; }

        #endregion Properties
    }
}
