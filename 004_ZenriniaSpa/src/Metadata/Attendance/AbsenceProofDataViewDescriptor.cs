/*
 * Describes the table behind AbsenceProofDataView by registering nine fields named after
 * AbsenceProof2 properties. It then puts eight of those fields in display order and makes Id the
 * default sort.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.Attendance;

namespace Zenrinia.Spa.Metadata.Attendance;

public class AbsenceProofDataViewDescriptor : TableDescriptor<AbsenceProofDataView>
{
	public AbsenceProofDataViewDescriptor() : base(nameof(AbsenceProofDataView))
	{
	}

	protected override void BuildFieldDescriptors()
	{
		// MaxDuration is built on its own so it can carry the Minute type and CanFilter = false
		// before it goes into the list with the other fields.
		var maxDuration = new FieldDescriptor(nameof(AbsenceProof2.MaxDuration), FieldDataType.Minute) { CanFilter = false };
		AddFields<AbsenceProof2>(
			new FieldDescriptor(nameof(AbsenceProof2.Id)), 
			new FieldDescriptor(nameof(AbsenceProof2.BeginTime), FieldDataType.Time), 
			new FieldDescriptor(nameof(AbsenceProof2.Date), FieldDataType.DateTime), 
			new FieldDescriptor(nameof(AbsenceProof2.EndTime), FieldDataType.Time), 
			new FieldDescriptor(nameof(AbsenceProof2.IdEmployee)),
			new FieldDescriptor(nameof(AbsenceProof2.IdVoice)), 
			maxDuration, 
			new FieldDescriptor(nameof(AbsenceProof2.ParentalLeaveRef)),
			new FieldDescriptor(nameof(AbsenceProof2.ProofType)));
		
		// ParentalLeaveRef is registered above but is not named in this order list.
		SetFieldsOrder(nameof(AbsenceProof2.Id), 
			nameof(AbsenceProof2.IdEmployee), 
			nameof(AbsenceProof2.IdVoice), 
			nameof(AbsenceProof2.Date),
			nameof(AbsenceProof2.BeginTime),
			nameof(AbsenceProof2.EndTime),
			nameof(AbsenceProof2.MaxDuration),
			nameof(AbsenceProof2.ProofType));
		SetSortOrder(new FieldSort(nameof(AbsenceProof2.Id)));
	}
}
