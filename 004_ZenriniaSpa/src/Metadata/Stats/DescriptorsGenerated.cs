/*
 * Registers column metadata for fourteen view types, grouped into stats, jobs and expenses, HR,
 * documents and companies. Each descriptor is a subclass of the generic table descriptor, and its
 * BuildFieldDescriptors override makes the same three calls. First it registers every field name,
 * sometimes with an explicit FieldDataType. Then it sets a field order that names some or all of
 * those fields, and then one or two sort keys. Names are plain strings, so renaming a property on
 * a view type leaves them unchanged and the compiler reports nothing. In every descriptor shown,
 * each ordered name and each sort key is also a registered field.
 */
namespace Zenrinia.Spa.Metadata.Stats {
    
    
    /// <summary>
    /// Describes the data type <see cref="Zenrinia.Spa.DataViews.Stats.ResultDataView" />.
    /// </summary>
    public class ResultDataViewDescriptor : Gallerio.Zenrinia.Metadata.TableDescriptor<Zenrinia.Spa.DataViews.Stats.ResultDataView> {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ResultDataViewDescriptor" /> class.
        /// </summary>
        public ResultDataViewDescriptor() : 
                base("ResultDataView") {
        }

        /// <inheritdoc />
        protected override void BuildFieldDescriptors() {
            // All four registered fields appear again in the order below. None of them passes an
            // explicit FieldDataType.
            this.AddFields<Zenrinia.Spa.DataViews.Stats.ResultDataView>( 
                    new Gallerio.Zenrinia.Metadata.FieldDescriptor("EmployeeName"),
                    new Gallerio.Zenrinia.Metadata.FieldDescriptor("DayDate"),
                    new Gallerio.Zenrinia.Metadata.FieldDescriptor("IdBaseVoice"),
                    new Gallerio.Zenrinia.Metadata.FieldDescriptor("TimeMinutes"));
            // This is the same sequence as the registration above. The order list is a separate
            // argument, so adding a field means editing both places.
            this.SetFieldsOrder(new string[] {
                    "EmployeeName",
                    "DayDate",
                    "IdBaseVoice",
                    "TimeMinutes"});
            // There is one ascending key, on EmployeeName, which is also the first entry in the
            // order list.
            this.SetSortOrder(
                    new Gallerio.Zenrinia.Metadata.FieldSort("EmployeeName", Gallerio.Zenrinia.Metadata.FieldSortMode.Ascending));
        }
    }
    
    /// <summary>
    /// Describes the data type <see cref="Zenrinia.Spa.DataViews.Stats.WorkedDaysEmployeeDataView" />.
    /// </summary>
    public class WorkedDaysEmployeeDataViewDescriptor : Gallerio.Zenrinia.Metadata.TableDescriptor<Zenrinia.Spa.DataViews.Stats.WorkedDaysEmployeeDataView> {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="WorkedDaysEmployeeDataViewDescriptor" />
        /// class.
        /// </summary>
        public WorkedDaysEmployeeDataViewDescriptor() : 
                base("WorkedDaysEmployeeDataView") {
        }

        /// <inheritdoc />
        protected override void BuildFieldDescriptors() {
            // Three fields are registered inline, none with an explicit FieldDataType, and each
            // reappears in the order below.
            this.AddFields<Zenrinia.Spa.DataViews.Stats.WorkedDaysEmployeeDataView>( 
                    new Gallerio.Zenrinia.Metadata.FieldDescriptor("EmployeeName"),
                    new Gallerio.Zenrinia.Metadata.FieldDescriptor("WorkedDaysCount"),
                    new Gallerio.Zenrinia.Metadata.FieldDescriptor("AbsenceDaysCount"));
            // This matches the registration order again. A field added to AddFields but not here
            // is simply absent from this list.
            this.SetFieldsOrder(new string[] {
                    "EmployeeName",
                    "WorkedDaysCount",
                    "AbsenceDaysCount"});
            // The sort is ascending on EmployeeName, the same key the stats result descriptor
            // above uses.
            this.SetSortOrder(
                    new Gallerio.Zenrinia.Metadata.FieldSort("EmployeeName", Gallerio.Zenrinia.Metadata.FieldSortMode.Ascending));
        }
    }
}

namespace Zenrinia.Spa.Metadata.JobsAndExpenses {
    
    
    /// <summary>
    /// Describes the data type <see cref="Zenrinia.Spa.DataViews.JobsAndExpenses.ExpenseTotalEntryDataView" />.
    /// </summary>
    public class ExpenseTotalEntryDataViewDescriptor : Gallerio.Zenrinia.Metadata.TableDescriptor<Zenrinia.Spa.DataViews.JobsAndExpenses.ExpenseTotalEntryDataView> {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ExpenseTotalEntryDataViewDescriptor" />
        /// class.
        /// </summary>
        public ExpenseTotalEntryDataViewDescriptor() : 
                base("ExpenseTotalEntryDataView") {
        }

        /// <inheritdoc />
        protected override void BuildFieldDescriptors() {
            // The fields are collected in a list and converted with ToArray before AddFields,
            // giving the same kind of array the inline params form builds elsewhere. The Add calls
            // run in alphabetical order, which has no bearing on the display order set below.
            System.Collections.Generic.List<Gallerio.Zenrinia.Metadata.FieldDescriptor> members = new System.Collections.Generic.List<Gallerio.Zenrinia.Metadata.FieldDescriptor>();
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("Amount"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("ApprovalDateTime"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("ApprovalState"));
            // Of the seventeen fields here, only Created and, further down, Updated are given
            // FieldDataType.DateTime. The rest use the single-name constructor.
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("Created", Gallerio.Zenrinia.Metadata.FieldDataType.DateTime));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("Description"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("EntryDate"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("HasAttachments"));
            // Id is registered, but it is the one field left out of the order list below:
            // seventeen fields are registered and sixteen are ordered.
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("Id"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("IdCustomer"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("IdEmployee"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("IdExpenseCausal"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("IdUserCreated"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("IdUserUpdated"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("Month"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("Quantity"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("Updated", Gallerio.Zenrinia.Metadata.FieldDataType.DateTime));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("Year"));
            // All seventeen descriptors pass in one call, and the members list is not used again
            // after this.
            this.AddFields<Zenrinia.Spa.DataViews.JobsAndExpenses.ExpenseTotalEntryDataView>(members.ToArray());
            // The order runs from EntryDate, Year and Month to the identifiers, then to quantity
            // and amount, and ends with the approval and audit fields. This sequence, not the
            // alphabetical registration above, is what reaches SetFieldsOrder.
            System.Collections.Generic.List<string> l = new System.Collections.Generic.List<string>();
            l.Add("EntryDate");
            l.Add("Year");
            l.Add("Month");
            l.Add("IdEmployee");
            l.Add("IdExpenseCausal");
            l.Add("IdCustomer");
            l.Add("Quantity");
            l.Add("Amount");
            l.Add("Description");
            l.Add("ApprovalState");
            l.Add("ApprovalDateTime");
            l.Add("HasAttachments");
            // Created sits next to IdUserCreated and Updated next to IdUserUpdated, so each date
            // stays beside its user identifier.
            l.Add("Created");
            l.Add("IdUserCreated");
            l.Add("Updated");
            l.Add("IdUserUpdated");
            // Sixteen names are set here. To keep the rule that every ordered name is registered,
            // a name added here needs a matching FieldDescriptor above.
            this.SetFieldsOrder(l.ToArray());
            // There is a single ascending key on IdEmployee, which is fourth in the order list
            // rather than first.
            this.SetSortOrder(new Gallerio.Zenrinia.Metadata.FieldSort("IdEmployee", Gallerio.Zenrinia.Metadata.FieldSortMode.Ascending));
        }
    }
    
    /// <summary>
    /// Describes the data type <see cref="Zenrinia.Spa.DataViews.JobsAndExpenses.JobTotalEntryDataView" />.
    /// </summary>
    public class JobTotalEntryDataViewDescriptor : Gallerio.Zenrinia.Metadata.TableDescriptor<Zenrinia.Spa.DataViews.JobsAndExpenses.JobTotalEntryDataView> {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="JobTotalEntryDataViewDescriptor" /> class.
        /// </summary>
        public JobTotalEntryDataViewDescriptor() : 
                base("JobTotalEntryDataView") {
        }

        /// <inheritdoc />
        protected override void BuildFieldDescriptors() {
            // Id is added first here, but neither it nor JobValue is in the order below: nineteen
            // fields are registered and seventeen are ordered.
            System.Collections.Generic.List<Gallerio.Zenrinia.Metadata.FieldDescriptor> members = new System.Collections.Generic.List<Gallerio.Zenrinia.Metadata.FieldDescriptor>();
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("Id"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("ApprovalActor"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("ApprovalState"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("EntryDate"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("HourlyCost"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("IdCustomer"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("IdEmployee"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("IdJobLevel1"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("IdJobLevel2"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("IdJobArea"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("IdJobType"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("IdSecondaryCustomer"));
            // JobValue is one of the two registered fields with no place in the order list.
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("JobValue"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("Month"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("Notes"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("OvertimeTime"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("Time"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("TotalCost"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("Year"));
            // No field in this descriptor passes a FieldDataType, including Time and OvertimeTime.
            this.AddFields<Zenrinia.Spa.DataViews.JobsAndExpenses.JobTotalEntryDataView>(members.ToArray());
            // The order starts with the date parts, then the employee, the two job levels and the
            // two customers. Next come Time, OvertimeTime, HourlyCost and TotalCost, and finally
            // job type and area, notes and approval.
            System.Collections.Generic.List<string> l = new System.Collections.Generic.List<string>();
            l.Add("EntryDate");
            l.Add("Year");
            l.Add("Month");
            l.Add("IdEmployee");
            l.Add("IdJobLevel1");
            l.Add("IdJobLevel2");
            l.Add("IdCustomer");
            l.Add("IdSecondaryCustomer");
            l.Add("Time");
            l.Add("OvertimeTime");
            l.Add("HourlyCost");
            l.Add("TotalCost");
            // IdJobType comes before IdJobArea here, the reverse of their registration above.
            l.Add("IdJobType");
            l.Add("IdJobArea");
            l.Add("Notes");
            l.Add("ApprovalState");
            l.Add("ApprovalActor");
            this.SetFieldsOrder(l.ToArray());
            // Two FieldSort arguments are passed, both ascending, with EntryDate first and
            // IdEmployee second. This is the only descriptor in the document that passes more than
            // one key.
            this.SetSortOrder(
                    new Gallerio.Zenrinia.Metadata.FieldSort("EntryDate", Gallerio.Zenrinia.Metadata.FieldSortMode.Ascending), 
                    new Gallerio.Zenrinia.Metadata.FieldSort("IdEmployee", Gallerio.Zenrinia.Metadata.FieldSortMode.Ascending));
        }
    }
}

namespace Zenrinia.Spa.Metadata.HR {
    
    
    /// <summary>
    /// Describes the data type <see cref="Zenrinia.Spa.DataViews.HR.DueDateResultDataView" />.
    /// </summary>
    public class DueDateResultDataViewDescriptor : Gallerio.Zenrinia.Metadata.TableDescriptor<Zenrinia.Spa.DataViews.HR.DueDateResultDataView> {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="DueDateResultDataViewDescriptor" />
        /// class.
        /// </summary>
        public DueDateResultDataViewDescriptor() : 
                base("DueDateResultDataView") {
        }

        /// <inheritdoc />
        protected override void BuildFieldDescriptors() {
            // Ten fields are registered inline, and CourseMinutes is the only one typed
            // explicitly, as TimeDuration.
            this.AddFields<Zenrinia.Spa.DataViews.HR.DueDateResultDataView>( 
                    new Gallerio.Zenrinia.Metadata.FieldDescriptor("ArchivedDateTime"),
                    new Gallerio.Zenrinia.Metadata.FieldDescriptor("Date"),
                    new Gallerio.Zenrinia.Metadata.FieldDescriptor("DueDateState"),
                    new Gallerio.Zenrinia.Metadata.FieldDescriptor("DueDateType"),
                    new Gallerio.Zenrinia.Metadata.FieldDescriptor("EntityDescription"),
                    new Gallerio.Zenrinia.Metadata.FieldDescriptor("Id"),
                    new Gallerio.Zenrinia.Metadata.FieldDescriptor("IdDueDateType"),
                    new Gallerio.Zenrinia.Metadata.FieldDescriptor("IdEmployee"),
                    new Gallerio.Zenrinia.Metadata.FieldDescriptor("IsArchived"),
                    new Gallerio.Zenrinia.Metadata.FieldDescriptor("CourseMinutes", Gallerio.Zenrinia.Metadata.FieldDataType.TimeDuration));
            // Seven names are ordered, while ArchivedDateTime, Id and CourseMinutes stay
            // registered but unordered. IdEmployee leads the list even though the sort below is on
            // Date.
            this.SetFieldsOrder(new string[] {
                    "IdEmployee",
                    "Date",
                    "DueDateType",
                    "IdDueDateType",
                    "DueDateState",
                    "IsArchived",
                    "EntityDescription"});
            // The sort is ascending on Date. The other HR descriptors that sort on a date use
            // Descending.
            this.SetSortOrder(
                    new Gallerio.Zenrinia.Metadata.FieldSort("Date", Gallerio.Zenrinia.Metadata.FieldSortMode.Ascending));
        }
    }
    
    /// <summary>
    /// Describes the data type <see cref="Zenrinia.Spa.DataViews.HR.EmployeeCourseDataView" />.
    /// </summary>
    public class EmployeeCourseDataViewDescriptor : Gallerio.Zenrinia.Metadata.TableDescriptor<Zenrinia.Spa.DataViews.HR.EmployeeCourseDataView> {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="EmployeeCourseDataViewDescriptor" />
        /// class.
        /// </summary>
        public EmployeeCourseDataViewDescriptor() : 
                base("EmployeeCourseDataView") {
        }

        /// <inheritdoc />
        protected override void BuildFieldDescriptors() {
            // Ten fields are registered. This view names its completion field CompletionDateValue,
            // while the course info descriptor below registers CompletionDate, so the two lists
            // cannot simply be shared.
            System.Collections.Generic.List<Gallerio.Zenrinia.Metadata.FieldDescriptor> members = new System.Collections.Generic.List<Gallerio.Zenrinia.Metadata.FieldDescriptor>();
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("Code"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("CompletionDateValue"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("ExpiryDate"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("ForSecurity"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("Id"));
            // Minutes is typed as TimeDuration, as in the course info descriptor, and the other
            // nine fields carry no explicit type.
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("Minutes", Gallerio.Zenrinia.Metadata.FieldDataType.TimeDuration));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("Name"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("Remarks"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("UserDefinedExpiryDate"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("ValidityYears"));
            this.AddFields<Zenrinia.Spa.DataViews.HR.EmployeeCourseDataView>(members.ToArray());
            // Six names are ordered; Id, Remarks, UserDefinedExpiryDate and ValidityYears stay
            // registered but unordered.
            System.Collections.Generic.List<string> l = new System.Collections.Generic.List<string>();
            l.Add("Code");
            l.Add("Name");
            l.Add("Minutes");
            l.Add("CompletionDateValue");
            l.Add("ExpiryDate");
            l.Add("ForSecurity");
            this.SetFieldsOrder(l.ToArray());
            // The sort is descending on CompletionDateValue, so a course completed in a later year
            // is listed before one completed in an earlier year.
            this.SetSortOrder(new Gallerio.Zenrinia.Metadata.FieldSort("CompletionDateValue", Gallerio.Zenrinia.Metadata.FieldSortMode.Descending));
        }
    }
    
    /// <summary>
    /// Describes the data type <see cref="Zenrinia.Spa.DataViews.HR.EmployeeCourseInfoDataView" />.
    /// </summary>
    public class EmployeeCourseInfoDataViewDescriptor : Gallerio.Zenrinia.Metadata.TableDescriptor<Zenrinia.Spa.DataViews.HR.EmployeeCourseInfoDataView> {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="EmployeeCourseInfoDataViewDescriptor" />
        /// class.
        /// </summary>
        public EmployeeCourseInfoDataViewDescriptor() : 
                base("EmployeeCourseInfoDataView") {
        }

        /// <inheritdoc />
        protected override void BuildFieldDescriptors() {
            // Thirteen fields are registered. This adds HasAttachments, IdEmployee and
            // IdEmployeeCategory to the course fields and uses CompletionDate in place of
            // CompletionDateValue.
            System.Collections.Generic.List<Gallerio.Zenrinia.Metadata.FieldDescriptor> members = new System.Collections.Generic.List<Gallerio.Zenrinia.Metadata.FieldDescriptor>();
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("Code"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("CompletionDate"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("ExpiryDate"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("ForSecurity"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("HasAttachments"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("Id"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("IdEmployee"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("IdEmployeeCategory"));
            // TimeDuration is again the only explicit type in this list.
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("Minutes", Gallerio.Zenrinia.Metadata.FieldDataType.TimeDuration));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("Name"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("Remarks"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("UserDefinedExpiryDate"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("ValidityYears"));
            this.AddFields<Zenrinia.Spa.DataViews.HR.EmployeeCourseInfoDataView>(members.ToArray());
            // Ten names are ordered alphabetically, which is the registration order minus Id,
            // Remarks and UserDefinedExpiryDate. Unlike the other lists, this one does not put a
            // date or a name first.
            System.Collections.Generic.List<string> l = new System.Collections.Generic.List<string>();
            l.Add("Code");
            l.Add("CompletionDate");
            l.Add("ExpiryDate");
            l.Add("ForSecurity");
            l.Add("HasAttachments");
            l.Add("IdEmployee");
            l.Add("IdEmployeeCategory");
            l.Add("Minutes");
            l.Add("Name");
            l.Add("ValidityYears");
            this.SetFieldsOrder(l.ToArray());
            // The sort is ascending on IdEmployee, the same key the health check info descriptor
            // at the end of this namespace uses.
            this.SetSortOrder(new Gallerio.Zenrinia.Metadata.FieldSort("IdEmployee", Gallerio.Zenrinia.Metadata.FieldSortMode.Ascending));
        }
    }
    
    /// <summary>
    /// Describes the data type <see cref="Zenrinia.Spa.DataViews.HR.DueDateDataView" />.
    /// </summary>
    public class EmployeeDueDateDataViewDescriptor : Gallerio.Zenrinia.Metadata.TableDescriptor<Zenrinia.Spa.DataViews.HR.DueDateDataView> {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="EmployeeDueDateDataViewDescriptor" />
        /// class.
        /// </summary>
        public EmployeeDueDateDataViewDescriptor() : 
                base("DueDateDataView") {
        }

        /// <inheritdoc />
        protected override void BuildFieldDescriptors() {
            // Five fields are registered for the view type DueDateDataView. The name string passed
            // to base matches this type, not the descriptor's own class name.
            System.Collections.Generic.List<Gallerio.Zenrinia.Metadata.FieldDescriptor> members = new System.Collections.Generic.List<Gallerio.Zenrinia.Metadata.FieldDescriptor>();
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("Description"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("ExpiryDate"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("Id"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("IdDueDateType"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("Remarks"));
            this.AddFields<Zenrinia.Spa.DataViews.HR.DueDateDataView>(members.ToArray());
            // Three names are ordered, while Id and Remarks stay registered but unordered.
            System.Collections.Generic.List<string> l = new System.Collections.Generic.List<string>();
            l.Add("IdDueDateType");
            l.Add("ExpiryDate");
            l.Add("Description");
            this.SetFieldsOrder(l.ToArray());
            // The sort is descending on ExpiryDate, so the latest expiry date comes first.
            this.SetSortOrder(new Gallerio.Zenrinia.Metadata.FieldSort("ExpiryDate", Gallerio.Zenrinia.Metadata.FieldSortMode.Descending));
        }
    }
    
    /// <summary>
    /// Describes the data type <see cref="Zenrinia.Spa.DataViews.HR.EmployeeEventDataView" />.
    /// </summary>
    public class EmployeeEventDataViewDescriptor : Gallerio.Zenrinia.Metadata.TableDescriptor<Zenrinia.Spa.DataViews.HR.EmployeeEventDataView> {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="EmployeeEventDataViewDescriptor" />
        /// class.
        /// </summary>
        public EmployeeEventDataViewDescriptor() : 
                base("EmployeeEventDataView") {
        }

        /// <inheritdoc />
        protected override void BuildFieldDescriptors() {
            // Six fields are registered, none with an explicit FieldDataType, not even EventDate
            // or Quantity.
            System.Collections.Generic.List<Gallerio.Zenrinia.Metadata.FieldDescriptor> members = new System.Collections.Generic.List<Gallerio.Zenrinia.Metadata.FieldDescriptor>();
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("Description"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("EventDate"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("Id"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("IdEmployeeEventsCategory"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("Quantity"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("Remarks"));
            this.AddFields<Zenrinia.Spa.DataViews.HR.EmployeeEventDataView>(members.ToArray());
            // Four names are ordered. Id and Remarks are left out, as in the due date descriptor
            // above.
            System.Collections.Generic.List<string> l = new System.Collections.Generic.List<string>();
            l.Add("EventDate");
            l.Add("IdEmployeeEventsCategory");
            l.Add("Description");
            l.Add("Quantity");
            this.SetFieldsOrder(l.ToArray());
            // The sort is descending on EventDate, which is also the first ordered field, so the
            // newest event is listed first.
            this.SetSortOrder(new Gallerio.Zenrinia.Metadata.FieldSort("EventDate", Gallerio.Zenrinia.Metadata.FieldSortMode.Descending));
        }
    }
    
    /// <summary>
    /// Describes the data type <see cref="Zenrinia.Spa.DataViews.HR.EmployeeHealthCheckDataView" />
    /// .
    /// </summary>
    public class EmployeeHealthCheckDataViewDescriptor : Gallerio.Zenrinia.Metadata.TableDescriptor<Zenrinia.Spa.DataViews.HR.EmployeeHealthCheckDataView> {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="EmployeeHealthCheckDataViewDescriptor"
        /// /> class.
        /// </summary>
        public EmployeeHealthCheckDataViewDescriptor() : 
                base("EmployeeHealthCheckDataView") {
        }

        /// <inheritdoc />
        protected override void BuildFieldDescriptors() {
            // Six fields are registered, and none is typed explicitly.
            System.Collections.Generic.List<Gallerio.Zenrinia.Metadata.FieldDescriptor> members = new System.Collections.Generic.List<Gallerio.Zenrinia.Metadata.FieldDescriptor>();
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("Date"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("HasLimitations"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("HasPrescriptions"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("Id"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("IsSuitable"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("NextVisitDate"));
            this.AddFields<Zenrinia.Spa.DataViews.HR.EmployeeHealthCheckDataView>(members.ToArray());
            // Five names are ordered, all but Id. IsSuitable moves ahead of the two Has fields,
            // and HasPrescriptions ahead of HasLimitations, which reverses their registration
            // order.
            System.Collections.Generic.List<string> l = new System.Collections.Generic.List<string>();
            l.Add("Date");
            l.Add("IsSuitable");
            l.Add("HasPrescriptions");
            l.Add("HasLimitations");
            l.Add("NextVisitDate");
            this.SetFieldsOrder(l.ToArray());
            // The sort is descending on Date, so the most recent check is listed first.
            this.SetSortOrder(new Gallerio.Zenrinia.Metadata.FieldSort("Date", Gallerio.Zenrinia.Metadata.FieldSortMode.Descending));
        }
    }
    
    /// <summary>
    /// Describes the data type <see cref="Zenrinia.Spa.DataViews.HR.EmployeeHealthCheckInfoDataView"
    /// />.
    /// </summary>
    public class EmployeeHealthCheckInfoDataViewDescriptor : Gallerio.Zenrinia.Metadata.TableDescriptor<Zenrinia.Spa.DataViews.HR.EmployeeHealthCheckInfoDataView> {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="EmployeeHealthCheckInfoDataViewDescriptor"
        /// /> class.
        /// </summary>
        public EmployeeHealthCheckInfoDataViewDescriptor() : 
                base("EmployeeHealthCheckInfoDataView") {
        }

        /// <inheritdoc />
        protected override void BuildFieldDescriptors() {
            // Nine fields are registered: the six health check fields plus HasAttachments,
            // IdEmployee and IdEmployeeCategory.
            System.Collections.Generic.List<Gallerio.Zenrinia.Metadata.FieldDescriptor> members = new System.Collections.Generic.List<Gallerio.Zenrinia.Metadata.FieldDescriptor>();
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("Date"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("HasAttachments"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("HasLimitations"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("HasPrescriptions"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("Id"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("IdEmployee"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("IdEmployeeCategory"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("IsSuitable"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("NextVisitDate"));
            this.AddFields<Zenrinia.Spa.DataViews.HR.EmployeeHealthCheckInfoDataView>(members.ToArray());
            // Eight names are ordered, all but Id. Employee and category come first, then the two
            // dates, then the four flag-like fields.
            System.Collections.Generic.List<string> l = new System.Collections.Generic.List<string>();
            l.Add("IdEmployee");
            l.Add("IdEmployeeCategory");
            l.Add("Date");
            l.Add("NextVisitDate");
            l.Add("IsSuitable");
            l.Add("HasLimitations");
            l.Add("HasPrescriptions");
            l.Add("HasAttachments");
            this.SetFieldsOrder(l.ToArray());
            // The sort is ascending on IdEmployee, which is also the first ordered field.
            this.SetSortOrder(new Gallerio.Zenrinia.Metadata.FieldSort("IdEmployee", Gallerio.Zenrinia.Metadata.FieldSortMode.Ascending));
        }
    }
}

namespace Zenrinia.Spa.Metadata.Docs {
    
    
    /// <summary>
    /// Describes the data type <see cref="Zenrinia.Spa.DataViews.Docs.DocumentSearchResultDataView" />
    /// .
    /// </summary>
    public class DocumentSearchResultDataViewDescriptor : Gallerio.Zenrinia.Metadata.TableDescriptor<Zenrinia.Spa.DataViews.Docs.DocumentSearchResultDataView> {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentSearchResultDataViewDescriptor"
        /// /> class.
        /// </summary>
        public DocumentSearchResultDataViewDescriptor() : 
                base("DocumentSearchResultDataView") {
        }

        /// <inheritdoc />
        protected override void BuildFieldDescriptors() {
            // Twelve fields are registered. Created is typed DateTime, and Year is the only field
            // in the document typed FieldDataType.Year, while Month gets no explicit type.
            System.Collections.Generic.List<Gallerio.Zenrinia.Metadata.FieldDescriptor> members = new System.Collections.Generic.List<Gallerio.Zenrinia.Metadata.FieldDescriptor>();
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("Assignments"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("Created", Gallerio.Zenrinia.Metadata.FieldDataType.DateTime));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("Description"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("DocumentCategory"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("FileOrigin"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("Id"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("Month"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("Name"));
            // Size is registered but, like FileOrigin and Id, does not appear in the order list.
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("Size"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("UserCreated"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("Viewed"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("Year", Gallerio.Zenrinia.Metadata.FieldDataType.Year));
            this.AddFields<Zenrinia.Spa.DataViews.Docs.DocumentSearchResultDataView>(members.ToArray());
            // Nine names are ordered, starting with Year and Month. Then come Name and
            // Description, DocumentCategory, Assignments and Viewed, and finally the creation date
            // and user.
            System.Collections.Generic.List<string> l = new System.Collections.Generic.List<string>();
            l.Add("Year");
            l.Add("Month");
            l.Add("Name");
            l.Add("Description");
            l.Add("DocumentCategory");
            l.Add("Assignments");
            l.Add("Viewed");
            l.Add("Created");
            l.Add("UserCreated");
            this.SetFieldsOrder(l.ToArray());
            // The sort is ascending on Name, the third ordered field, not on Year or Month.
            this.SetSortOrder(new Gallerio.Zenrinia.Metadata.FieldSort("Name", Gallerio.Zenrinia.Metadata.FieldSortMode.Ascending));
        }
    }
}

namespace Zenrinia.Spa.Metadata.Companies {
    
    
    /// <summary>
    /// Describes the data type <see cref="Zenrinia.Spa.DataViews.Companies.AbsentPresentDataView" />
    /// .
    /// </summary>
    public class AbsentPresentDataViewDescriptor : Gallerio.Zenrinia.Metadata.TableDescriptor<Zenrinia.Spa.DataViews.Companies.AbsentPresentDataView> {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="AbsentPresentDataViewDescriptor" /> class.
        /// </summary>
        public AbsentPresentDataViewDescriptor() : 
                base("AbsentPresentDataView") {
        }

        /// <inheritdoc />
        protected override void BuildFieldDescriptors() {
            // Eleven fields are registered inline. LastClockIn and LastClockOut are the only ones
            // with explicit types, both DateTime.
            this.AddFields<Zenrinia.Spa.DataViews.Companies.AbsentPresentDataView>( 
                    new Gallerio.Zenrinia.Metadata.FieldDescriptor("AbsenceProofs"),
                    new Gallerio.Zenrinia.Metadata.FieldDescriptor("Badge"),
                    new Gallerio.Zenrinia.Metadata.FieldDescriptor("EmployeeName"),
                    new Gallerio.Zenrinia.Metadata.FieldDescriptor("EmployeeRegistrationNumber"),
                    new Gallerio.Zenrinia.Metadata.FieldDescriptor("IdClockingCausal"),
                    new Gallerio.Zenrinia.Metadata.FieldDescriptor("IdEmployeeCategory"),
                    new Gallerio.Zenrinia.Metadata.FieldDescriptor("IsPresent"),
                    new Gallerio.Zenrinia.Metadata.FieldDescriptor("LastClockIn", Gallerio.Zenrinia.Metadata.FieldDataType.DateTime),
                    new Gallerio.Zenrinia.Metadata.FieldDescriptor("LastClockOut", Gallerio.Zenrinia.Metadata.FieldDataType.DateTime),
                    new Gallerio.Zenrinia.Metadata.FieldDescriptor("TerminalId"),
                    new Gallerio.Zenrinia.Metadata.FieldDescriptor("AccessTerminalId"));
            // All eleven registered fields are listed. Only this descriptor and the two stats
            // descriptors leave no registered field out of their order.
            this.SetFieldsOrder(new string[] {
                    "EmployeeName",
                    "IdEmployeeCategory",
                    "EmployeeRegistrationNumber",
                    "Badge",
                    "IsPresent",
                    "LastClockIn",
                    "LastClockOut",
                    "IdClockingCausal",
                    "TerminalId",
                    "AccessTerminalId",
                    "AbsenceProofs"});
            // The sort is ascending on EmployeeName, which is also the first ordered field.
            this.SetSortOrder(
                    new Gallerio.Zenrinia.Metadata.FieldSort("EmployeeName", Gallerio.Zenrinia.Metadata.FieldSortMode.Ascending));
        }
    }
    
    /// <summary>
    /// Describes the data type <see cref="Zenrinia.Spa.DataViews.Companies.EmployeeFamilyMemberDataView"
    /// />.
    /// </summary>
    public class EmployeeFamilyMemberDataViewDescriptor : Gallerio.Zenrinia.Metadata.TableDescriptor<Zenrinia.Spa.DataViews.Companies.EmployeeFamilyMemberDataView> {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="EmployeeFamilyMemberDataViewDescriptor"
        /// /> class.
        /// </summary>
        public EmployeeFamilyMemberDataViewDescriptor() : 
                base("EmployeeFamilyMemberDataView") {
        }

        /// <inheritdoc />
        protected override void BuildFieldDescriptors() {
            // Four fields are registered, and none has an explicit type.
            System.Collections.Generic.List<Gallerio.Zenrinia.Metadata.FieldDescriptor> members = new System.Collections.Generic.List<Gallerio.Zenrinia.Metadata.FieldDescriptor>();
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("Id"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("FirstName"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("LastName"));
            members.Add(new Gallerio.Zenrinia.Metadata.FieldDescriptor("LegalIdentificationCode"));
            this.AddFields<Zenrinia.Spa.DataViews.Companies.EmployeeFamilyMemberDataView>(members.ToArray());
            // Three names are ordered, all but Id, with FirstName placed before LastName.
            System.Collections.Generic.List<string> l = new System.Collections.Generic.List<string>();
            l.Add("FirstName");
            l.Add("LastName");
            l.Add("LegalIdentificationCode");
            this.SetFieldsOrder(l.ToArray());
            // The sort is ascending on LastName, the second ordered field, so the sort key differs
            // from the first displayed field.
            this.SetSortOrder(new Gallerio.Zenrinia.Metadata.FieldSort("LastName", Gallerio.Zenrinia.Metadata.FieldSortMode.Ascending));
        }
    }
}
