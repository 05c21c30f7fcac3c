// Stand-in for the Zenrinia back-end server (not part of this code): answers every rpc generically, by the method's
// name and the shape of its messages, from the in-memory store.

using Google.Protobuf;
using Google.Protobuf.Reflection;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using static ZenriniaServer.MessageFields;

namespace ZenriniaServer;

/// <summary>
/// <c>Get…</c>/<c>Search…</c> fill the response's DTO fields, and those of the messages that hold DTOs, with the
/// stored DTOs of their type that match the request's non-zero id and period fields (a repeated field gets all, a
/// single one the first, else a new record carrying the request's id fields) and their lists of items kept whole
/// (AuthorizationItem) with those kept under the request's id fields; <c>GetCurrentUser…</c> answers
/// from the token's user; <c>Save…</c>, <c>Add…</c>, <c>Create…</c>, <c>Update…</c> and <c>Assign…</c> store what
/// the request carries (see <see cref="AnswerStore"/>) and return it; <c>Delete…</c> and <c>Remove…</c> remove; a
/// request that has a task run queues it for the user, done (see <see cref="QueueTask"/>). Auth signs in, App
/// encrypts, decrypts, tells the time and renews a password, the licence service refuses (every flag false).
/// Anything else gets an empty response. Every unset single message field of an answer is an empty message. Every
/// call but sign-in, password renewal (which checks the old password) and the session-restore decrypt needs a
/// valid token.
/// </summary>
public sealed class RpcHandler(DataStore store, TokenService tokens, ServiceCatalogue catalogue, UploadedFiles files)
{
    private static readonly string[] QueryPrefixes = ["Get", "Search"];
    private static readonly string[] StorePrefixes = ["Save", "Add", "Create", "Update", "Assign"];

    /// <summary>The end of a request's id list naming records to remove (idVariablesValiditiesToDelete).</summary>
    private const string ToDelete = "ToDelete";

    public byte[] Handle(ServiceMethod method, byte[] requestBytes, ServerCallContext context)
    {
        var session = IsOpen(method) ? null : tokens.Validate(context);
        var request = method.Input.Parser?.ParseFrom(requestBytes);
        var response = Create(method.Output);
        if (response is null)
            return [];

        Answer(method, request, response, session, context);
        FillWithEmpty(response, 3, request);
        return response.ToByteArray();
    }

    private static bool IsAuth(ServiceMethod method) => method.ServiceName.StartsWith("Auth", StringComparison.Ordinal);

    private static bool IsOpen(ServiceMethod method) =>
        (IsAuth(method) && method.Name is "GetToken" or "GetFastToken") || method.Name is "ServerDecrypt" or "RenewUserPassword";

    private static bool IsLicence(ServiceMethod method) =>
        method.ServiceName.Contains("License", StringComparison.OrdinalIgnoreCase)
        || method.ServiceName.Contains("Licence", StringComparison.OrdinalIgnoreCase);

    private void Answer(ServiceMethod method, IMessage? request, IMessage response, Session? session, ServerCallContext context)
    {
        if (IsLicence(method))
            return;

        switch (method.Name)
        {
            case "GetEmployeePortalAuthToken":
                // A token of the employee's user, which the employee portal exchanges (GetFastToken).
                if (store.Query(catalogue.Messages["EmployeeDto"], request).FirstOrDefault() is { } employee
                    && store.Query(catalogue.Messages["UserDto"], null).FirstOrDefault(o => ReadId(o, "id") == ReadId(employee, "idUser")) is { } user)
                    WriteFirstString(response, tokens.TokenOf(tokens.Issue(user)));
                return;
            case "GetToken" when IsAuth(method):
                var (signedIn, changePasswordRequired) = tokens.SignIn(Text(request, "domain"), Text(request, "username"),
                    Text(request, "superUsername"), Text(request, "password"));
                WriteToken(response, signedIn);
                Write(response, "changePasswordRequired", changePasswordRequired);
                return;
            case "RenewToken" when IsAuth(method):
                WriteToken(response, tokens.Renew(session!));
                return;
            case "GetFastToken" when IsAuth(method):
                WriteToken(response, tokens.Exchange(Text(request, "fastToken"), Text(request, "domain")));
                return;
            case "ServerEncrypt":
                WriteFirstString(response, tokens.Encrypt(FirstString(request)));
                return;
            case "ServerDecrypt":
                WriteFirstString(response, tokens.Decrypt(FirstString(request)));
                return;
            case "GetZenriniaTime":
                WriteTime(response, DateTime.UtcNow);
                return;
            case "GetTaskState":
                // The stand-in runs no task: a task asked about has completed (having computed nothing).
                Write(response, "state", 3);
                return;
            case "RenewUserPassword":
                var renewed = tokens.RenewPassword(Text(request, "username"), Text(request, "oldPassword"),
                    Text(request, "newPassword"));
                Write(response, "success", renewed);
                Write(response, "authenticationFailed", !renewed);
                return;
        }

        if (request is not null && session is not null)
            QueueTask(method, request, session);
        if (request is not null && method.Name.EndsWith("UploadData", StringComparison.Ordinal))
            AnswerUploadData(request, response, context.GetHttpContext().Request);
        else if (request is not null && method.Name.StartsWith("Confirm", StringComparison.Ordinal)
                 && method.Name.EndsWith("Upload", StringComparison.Ordinal))
            AnswerConfirmUpload(request);
        else if (method.Name.Contains("DownloadUrl", StringComparison.Ordinal))
            AnswerDownloadUrl(request, response, context.GetHttpContext().Request);
        else if (method.Name.StartsWith("GetCurrentUser", StringComparison.Ordinal))
            AnswerCurrentUser(response, session!);
        else if (QueryPrefixes.Any(o => method.Name.StartsWith(o, StringComparison.Ordinal)))
        {
            AnswerQuery(request, response);
            if (request is not null)
                AnswerLinked(method, request, response);
        }
        else if (StorePrefixes.Any(o => method.Name.StartsWith(o, StringComparison.Ordinal)))
            AnswerStore(method, request, response);
        else if (method.Name.StartsWith("Delete", StringComparison.Ordinal) || method.Name.StartsWith("Remove", StringComparison.Ordinal))
            AnswerDelete(method, request);
    }

    /// <summary>
    /// A request that has the back end run a task (<c>CreateTask…</c>, or one with a true "createAs…Task" flag: a print
    /// queued as a printing task) queues a TaskUserInfoDto under the request's idCompany and the token's user (as
    /// GetCompanyUserTasks' idOwnerUser), described by the method's name (CreateTaskComputeDays: "Compute days"), with
    /// a ticket, typed computation (<c>CreateTask…</c>) or export (<c>…Export…</c>), completed at once and empty: the
    /// stand-in computes nothing. The flag and idCompany are also read one message down (CreatePayExportFile's args).
    /// </summary>
    private void QueueTask(ServiceMethod method, IMessage request, Session session)
    {
        const string createTask = "CreateTask";
        var created = method.Name.StartsWith(createTask, StringComparison.Ordinal);
        IMessage[] levels = [request, ..MessageFieldsOf(request.Descriptor).Where(o => !o.IsRepeated)
            .Select(o => o.Accessor.GetValue(request)).OfType<IMessage>()];
        if (!created && !levels.Any(m => m.Descriptor.Fields.InDeclarationOrder().Any(o =>
                o.Name.StartsWith("createAs", StringComparison.Ordinal) && o.Name.EndsWith("Task", StringComparison.Ordinal)
                && ReadBool(m, o.Name)))
            || !catalogue.Messages.TryGetValue("TaskUserInfoDto", out var type))
            return;
        var task = Create(type)!;
        var name = created ? method.Name[createTask.Length..] : method.Name;
        Write(task, "description", string.Concat(name.Select((o, i) => i > 0 && char.IsUpper(o) ? " " + char.ToLower(o) : o.ToString())));
        Write(task, "ticket", Guid.NewGuid().ToString("N"));
        Write(task, "type", created ? 2 : method.Name.Contains("Export", StringComparison.Ordinal) ? 1 : 0);
        Write(task, "taskState", 3);
        Write(task, "creationTime", DateTime.UtcNow);
        store.Store(task, new Dictionary<string, long>
            { ["idCompany"] = levels.Select(o => ReadId(o, "idCompany")).FirstOrDefault(o => o != 0), ["idOwnerUser"] = session.IdUser });
    }

    private void AnswerQuery(IMessage? request, IMessage response)
    {
        if (IsStoredDto(response.Descriptor) && store.Query(response.Descriptor, request).FirstOrDefault() is { } dto)
            response.MergeFrom(dto.ToByteString());
        if (MainRecordField(response.Descriptor) is { } main)
        {
            if (FoundOrNew(store.Query(main.MessageType, request), main.MessageType, false, request).FirstOrDefault() is { } record)
                FillAbout(response, record, request);
        }
        else
            FillFromStore(request, response, 3);
    }

    /// <summary>
    /// Fills the message's DTO fields from the store (a single one with no match gets a new record carrying the
    /// request's id fields; a second list of a type already given stays empty), and the DTO fields of the single
    /// messages that hold DTOs (GetTimetableData's timetableData), a few levels deep.
    /// </summary>
    private void FillFromStore(IMessage? request, IMessage message, int depth)
    {
        foreach (var field in MessageFieldsOf(message.Descriptor))
        {
            if (field.IsRepeated && IsDay(field.MessageType))
                WriteMessages(message, field, Days(field.MessageType, request));
            else if (field.IsRepeated && depth > 0 && MessageFieldsOf(field.MessageType).Any(o => IsDay(o.MessageType))
                     && Create(field.MessageType) is { } days)
            {
                // A list of holders of days (GetDailyTimesheetData's results): one holder, with the days of all.
                FillFromStore(request, days, depth - 1);
                WriteMessages(message, field, [days]);
            }
            else if (field.IsRepeated && IsRecord(field.MessageType) && MessageFieldsOf(message.Descriptor).TakeWhile(o => o != field)
                         .Any(o => o.IsRepeated && o.MessageType.FullName == field.MessageType.FullName))
            {
                // A second list of a type already given (externalShifts: those of other units) stays empty: sorting
                // records out is the back end's work.
            }
            else if (IsRecord(field.MessageType) || field.IsRepeated && DataStore.IsListItem(field.MessageType))
            {
                var found = store.Query(field.MessageType, request);
                if (field.IsRepeated)
                    found = [..found, ..InfoViews(field.MessageType, request, found)];
                WriteMessages(message, field, FoundOrNew(found, field.MessageType, field.IsRepeated, request));
            }
            else if (MainRecordField(field.MessageType) is { } main)
            {
                var records = FoundOrNew(store.Query(main.MessageType, request), main.MessageType, field.IsRepeated, request);
                foreach (var record in records.Take(field.IsRepeated ? records.Count : 1))
                {
                    var about = Create(field.MessageType)!;
                    FillAbout(about, record, request);
                    WriteMessages(message, field, [about]);
                }
            }
            else if (!field.IsRepeated && depth > 0 && Create(field.MessageType) is { } holder)
            {
                field.Accessor.SetValue(message, holder);
                FillFromStore(request, holder, depth - 1);
            }
        }

        // A map by id beside the listed records (TotalizersValuesDto's futureValues) holds an entry for each of them:
        // an empty value, which the stand-in does not compute.
        var ids = MessageFieldsOf(message.Descriptor).Where(o => o.IsRepeated && IsRecord(o.MessageType))
            .SelectMany(o => ((System.Collections.IEnumerable)o.Accessor.GetValue(message)).Cast<IMessage>())
            .Select(o => ReadId(o, "id")).Where(o => o != 0).ToList();
        foreach (var map in message.Descriptor.Fields.InDeclarationOrder().Where(o => o.IsMap))
            if (map.MessageType.FindFieldByNumber(1).FieldType == FieldType.Int64
                && map.MessageType.FindFieldByNumber(2) is { FieldType: FieldType.Message } value)
            {
                var entries = (System.Collections.IDictionary)map.Accessor.GetValue(message);
                foreach (var id in ids.Where(o => !entries.Contains(o)))
                    entries[id] = Create(value.MessageType);
            }

    }

    /// <summary>
    /// Fills a message about one record (GetPaymentBatchResponse, DocumentSearchResultDto): the record, its lists
    /// linked to it by their "idX" (its items), the file kept for it as the record of a file (its attachment), and
    /// its other DTO fields from the store as in any query.
    /// </summary>
    private void FillAbout(IMessage about, IMessage record, IMessage? request)
    {
        var id = ReadId(record, "id");
        foreach (var part in MessageFieldsOf(about.Descriptor).Where(o => IsRecord(o.MessageType)))
            if (part.MessageType.FullName == record.Descriptor.FullName && !part.IsRepeated)
                part.Accessor.SetValue(about, record);
            else if (part.IsRepeated && Find(part.MessageType, "id" + Entity(record.Descriptor)) is { IsRepeated: false } link)
                WriteMessages(about, part, store.Query(part.MessageType, null).Where(o => ReadNumber(o, link) == id));
            else if (!part.IsRepeated && files.Find(FileKey(record.Descriptor, id)) is { } file)
                part.Accessor.SetValue(about, FileRecord(part.MessageType, null, file.FileName, file.Content.Length,
                    FileKey(record.Descriptor, id)));
            else
            {
                var found = store.Query(part.MessageType, request);
                WriteMessages(about, part, FoundOrNew(found, part.MessageType, part.IsRepeated, request));
            }
    }

    /// <summary>
    /// The stored XDto records as XInfoDto (JobEntryDto as JobEntryInfoDto), with their same-named fields (what the
    /// back end adds, as a job's customer or the time as text, stays empty), that match the request's ids and its
    /// period (fromDate to toDate) by their first time field; none for those stored as XInfoDto already.
    /// </summary>
    private IEnumerable<IMessage> InfoViews(MessageDescriptor type, IMessage? request, IReadOnlyList<IMessage> stored)
    {
        if (!type.Name.EndsWith("InfoDto", StringComparison.Ordinal) || request is null
            || !catalogue.Messages.TryGetValue(type.Name[..^"InfoDto".Length] + "Dto", out var source) || DataStore.IdField(source) is null)
            yield break;
        var from = ReadTime(request, Find(request.Descriptor, "fromDate"));
        var to = ReadPeriodEnd(request);
        var time = FirstTimeField(source);
        var ids = stored.Select(o => ReadId(o, "id")).ToHashSet();
        foreach (var record in store.Query(source, request).Where(o => !ids.Contains(ReadId(o, "id"))))
        {
            var view = Create(type)!;
            // Its own fields, then those it lacks from the records it names (a meal item's reservation: date, guest).
            var named = source.Fields.InDeclarationOrder().Where(o => o.Name.StartsWith("id") && o.Name != "id" && !o.IsRepeated)
                .Select(o => catalogue.Messages.TryGetValue(o.Name[2..] + "Dto", out var owner) && DataStore.IdField(owner) is not null
                    ? store.Query(owner, null).FirstOrDefault(p => ReadId(p, "id") == ReadId(record, o.Name)) : null);
            foreach (var given in named.OfType<IMessage>().Prepend(record))
                foreach (var field in given.Descriptor.Fields.InDeclarationOrder().Where(o => !o.IsRepeated
                             && (given == record || o.Name != "id" && source.FindFieldByName(o.Name) is null)))
                    if (type.FindFieldByName(field.Name) is { IsRepeated: false } same && same.FieldType == field.FieldType
                        && (field.FieldType != FieldType.Message || same.MessageType.FullName == field.MessageType.FullName))
                        same.Accessor.SetValue(view, field.Accessor.GetValue(given));
            var date = ReadTime(record, time) ?? ReadTime(view, FirstTimeField(type));
            if (date is { } day && (day.Date < from?.Date || day.Date > to?.Date))
                continue;
            yield return view;
        }
    }

    /// <summary>
    /// A query whose name names a link record (GetEmployeeJobs: EmployeeJobDto, idEmployee and idJob) answers in its
    /// first list of the linked type (JobDto) the records linked to the request's id; a second list of that type
    /// (otherJobsInUse) stays empty: which other records are in use is the back end's work.
    /// </summary>
    private void AnswerLinked(ServiceMethod method, IMessage request, IMessage response)
    {
        foreach (var link in NamedTypes(method))
        {
            var owners = DataStore.ContextOf(request).Keys.Where(o => Find(link, o) is { IsRepeated: false }).ToList();
            var lists = MessageFieldsOf(response.Descriptor).Where(o => o.IsRepeated && DataStore.IdField(o.MessageType) is not null
                && Find(link, "id" + Entity(o.MessageType)) is { IsRepeated: false } && !owners.Contains("id" + Entity(o.MessageType)))
                .GroupBy(o => o.MessageType.FullName);
            if (owners.Count == 0)
                continue;
            foreach (var group in lists)
            {
                var type = group.First().MessageType;
                var idLinked = Find(link, "id" + Entity(type))!;
                var ids = store.Query(link, request).Select(o => ReadNumber(o, idLinked)).ToHashSet();
                foreach (var field in group)
                    ((System.Collections.IList)field.Accessor.GetValue(response)).Clear();
                WriteMessages(response, group.First(), store.Query(type, null).Where(o => ids.Contains(ReadId(o, "id"))));
            }
        }
    }

    /// <summary>A day's message (TimesheetDayDto): a date, an idEmployee and lists of records.</summary>
    private static bool IsDay(MessageDescriptor type) =>
        Find(type, "date") is { FieldType: FieldType.Message, IsRepeated: false } date && date.MessageType.FullName == Timestamp.Descriptor.FullName
        && Find(type, "idEmployee") is { IsRepeated: false } && type.Fields.InDeclarationOrder().Any(o => o.IsRepeated && DataStore.IsStorable(o.MessageType));

    /// <summary>
    /// The days of the request's employees (idEmployee, idEmployees) in its period (fromDate to toDate, or date) that
    /// have stored records: each list holds the employee's records (by their idEmployee, else their one "id…Employee"
    /// field) whose last time field falls in that day (a clocking's final time). A second list of a type already
    /// given (otherClockings) stays empty: sorting records out is the back end's work.
    /// </summary>
    private IEnumerable<IMessage> Days(MessageDescriptor type, IMessage? request)
    {
        if (request is null || (ReadTime(request, Find(request.Descriptor, "fromDate")) ?? ReadTime(request, Find(request.Descriptor, "date")))
            is not { } from)
            yield break;
        var to = ReadPeriodEnd(request) ?? from;
        var employees = new[] { "idEmployee", "idEmployees" }.Select(o => Find(request.Descriptor, o)).Where(o => o is not null)
            .SelectMany(o => o!.IsRepeated ? ReadNumbers(request, o) : [ReadNumber(request, o) ?? 0]).Where(o => o != 0).ToList();
        var lists = type.Fields.InDeclarationOrder().Where(o => o.IsRepeated && DataStore.IsStorable(o.MessageType))
            .DistinctBy(o => o.MessageType.FullName)
            .Select(o => (List: o, Employee: Find(o.MessageType, "idEmployee") ?? o.MessageType.Fields.InDeclarationOrder()
                    .SingleOrDefault(f => !f.IsRepeated && IsIdName(f.Name) && f.Name.EndsWith("Employee", StringComparison.Ordinal)),
                Time: o.MessageType.Fields.InDeclarationOrder().LastOrDefault(f => f is { FieldType: FieldType.Message, IsRepeated: false }
                    && f.MessageType.FullName == Timestamp.Descriptor.FullName)))
            .Where(o => o.Employee is not null && o.Time is not null)
            .Select(o => (o.List, o.Employee, o.Time, Records: store.Query(o.List.MessageType, null)))
            .ToList();
        foreach (var idEmployee in employees)
        for (var date = from.Date; date <= to.Date; date = date.AddDays(1))
        {
            var day = Create(type)!;
            foreach (var (list, employee, time, records) in lists)
                WriteMessages(day, list, records.Where(o => ReadNumber(o, employee!) == idEmployee && ReadTime(o, time)?.Date == date));
            if (lists.All(o => ((System.Collections.ICollection)o.List.Accessor.GetValue(day)).Count == 0))
                continue;
            Write(day, "idEmployee", idEmployee);
            Find(type, "date")!.Accessor.SetValue(day, Timestamp.FromDateTime(DateTime.SpecifyKind(date, DateTimeKind.Utc)));
            yield return day;
        }
    }

    /// <summary>The first field of a message that is about one record: that single record (DocumentDataDto's document).</summary>
    private static FieldDescriptor? MainRecordField(MessageDescriptor type) =>
        IsRecord(type) || type.Fields.InDeclarationOrder().FirstOrDefault() is not { FieldType: FieldType.Message, IsRepeated: false } first
                       || !DataStore.IsStorable(first.MessageType) || DataStore.IdField(first.MessageType) is null
            ? null
            : first;

    /// <summary>
    /// The records found, else for a single field a new record carrying the request's id fields (a company's
    /// configuration not saved yet); none where the request names the record by its own id (GetEmployeeCourse of a
    /// deleted course), or a query names it by ids the record has none of (GetCompanyHRConfiguration's
    /// idCompaniesGroup), which the callers read as not found.
    /// </summary>
    private static IReadOnlyList<IMessage> FoundOrNew(IReadOnlyList<IMessage> found, MessageDescriptor type, bool repeated,
        IMessage? request) =>
        found.Count > 0 || repeated || AsksById(type, request) ? found : [NewRecord(type, request)];

    private static bool AsksById(MessageDescriptor type, IMessage? request) =>
        request is not null && DataStore.IdField(type) is not null
                            && (ReadId(request, "id") != 0 || ReadId(request, "id" + Entity(type)) != 0
                                || QueryPrefixes.Any(o => request.Descriptor.Name.StartsWith(o, StringComparison.Ordinal))
                                && DataStore.ContextOf(request).Keys.Where(IsIdName).ToList() is [_, ..] ids
                                && ids.All(o => DataStore.DtoField(type, o) is null));

    /// <summary>A record not stored yet: empty, with the request's id and period fields that it has.</summary>
    private static IMessage NewRecord(MessageDescriptor type, IMessage? request)
    {
        var record = Create(type)!;
        foreach (var (name, value) in DataStore.ContextOf(request))
            Write(record, name, value);
        FillWithEmpty(record, 2);
        return record;
    }

    private static bool IsRecord(MessageDescriptor type) => DataStore.IsStorable(type) || DataStore.IsKeptByContext(type);

    /// <summary>
    /// The token's user for UserDto fields; other DTOs by the user's id field of their name (idDomain...); a repeated
    /// field gets the stored DTOs of its type in the user's domain (GetCurrentUserCompanies...).
    /// </summary>
    private void AnswerCurrentUser(IMessage response, Session session)
    {
        var user = tokens.UserOf(session)
                   ?? throw new RpcException(new Status(StatusCode.Unauthenticated, "The token's user no longer exists"));

        IMessage? Related(MessageDescriptor type)
        {
            if (type.FullName == user.Descriptor.FullName)
                return user;
            var entity = type.Name.EndsWith("Dto") ? type.Name[..^3] : type.Name;
            var idField = user.Descriptor.Fields.InDeclarationOrder().FirstOrDefault(o =>
                IsIdName(o.Name) && o.Name.EndsWith(entity, StringComparison.OrdinalIgnoreCase));
            var id = idField is null ? null : ReadNumber(user, idField);
            return id is null or 0 ? null : store.Query(type, null).FirstOrDefault(o => ReadId(o, "id") == id);
        }

        if (IsStoredDto(response.Descriptor) && Related(response.Descriptor) is { } itself)
            response.MergeFrom(itself.ToByteString());
        foreach (var field in MessageFieldsOf(response.Descriptor))
            if (!field.IsRepeated && Related(field.MessageType) is { } related)
                WriteMessages(response, field, [related]);
            else if (field.IsRepeated && DataStore.IsStorable(field.MessageType))
                WriteMessages(response, field, store.Query(field.MessageType, null).Where(o =>
                    Find(o.Descriptor, "idDomain") is null || ReadId(o, "idDomain") == session.IdDomain));
    }

    /// <summary>
    /// Stores the records the request carries, in its own fields and in messages that hold them, with the request's
    /// id and period fields as their context. A single record is stored once per value of a request's id list that
    /// it leaves unset (idEmployees: one course per employee). A list whose records name a single record's type
    /// (idTimetable of TimetableDto) is that record's child list: stored under its id, in place of the list stored
    /// before, also when it comes empty. A list sent with a fromDate and toDate replaces the records of its type stored
    /// for that period; one sent with the id of the record owning its items (idShiftModel) replaces that owner's.
    /// The client's temporary negative ids get new ids, also where another record of the request names them.
    /// A list of items with no key fields and no DTO name (AuthorizationItem) is kept whole under the request's id
    /// fields, in place of the list kept before. An "idXsToDelete" list removes those XDtos. A request carrying ids only (idEmployee, idClockingTerminals)
    /// stores the set of links of the record the method names.
    /// </summary>
    private void AnswerStore(ServiceMethod method, IMessage? request, IMessage response)
    {
        if (request is null)
            return;
        var context = DataStore.ContextOf(request);
        var singles = new List<IMessage>();
        var lists = new List<IMessage>();
        var listTypes = new List<MessageDescriptor>();
        CarriedRecords(request, singles, lists, listTypes);
        var newIds = new Dictionary<long, long>();
        var saved = new List<IMessage>();

        IMessage Save(IMessage dto)
        {
            foreach (var field in dto.Descriptor.Fields.InDeclarationOrder().Where(o => IsIdName(o.Name) && o.Name != "id"))
                if (ReadNumber(dto, field) is < 0 and var temporary && newIds.TryGetValue(temporary, out var id))
                    Write(dto, field.Name, id);
            var stored = store.Store(dto, context);
            if (DataStore.IdField(dto.Descriptor) is { } idField && ReadNumber(dto, idField) is < 0 and var old)
                newIds[old] = ReadId(stored, idField.Name);
            saved.Add(stored);
            return stored;
        }

        var parents = new List<IMessage>();
        foreach (var single in singles)
        foreach (var copy in Assigned(request, single))
            parents.Add(Save(copy));

        foreach (var type in listTypes.DistinctBy(o => o.FullName))
        {
            var group = lists.Where(o => o.Descriptor.FullName == type.FullName).ToList();
            var linked = parents.Select(o => (Parent: o, Link: Find(type, "id" + Entity(o.Descriptor))))
                .Where(o => o.Link is { IsRepeated: false }).ToList();
            if (linked.Count == 0)
            {
                RemovePeriod(request, type, context);
                RemoveOwned(request, type, context, group);
                // Records sent again first, so new ones get ids above theirs.
                foreach (var item in group.OrderBy(o => ReadId(o, "id") <= 0))
                    Save(item);
                continue;
            }

            foreach (var (parent, link) in linked)
            {
                var idParent = ReadId(parent, "id");
                RemoveAllBut(type, linked.Count > 1 ? [] : group, o => ReadNumber(o, link!) == idParent);
                foreach (var item in group)
                {
                    var child = Clone(item);
                    Write(child, link!.Name, idParent);
                    if (linked.Count > 1)
                        Write(child, "id", 0L);
                    Save(child);
                }
            }
        }

        foreach (var field in MessageFieldsOf(request.Descriptor).Where(o => o.IsRepeated && DataStore.IsListItem(o.MessageType)))
            store.StoreList(field.MessageType, ((System.Collections.IEnumerable)field.Accessor.GetValue(request)).Cast<IMessage>(), context);

        foreach (var field in request.Descriptor.Fields.InDeclarationOrder().Where(o => o.IsRepeated && IsIdName(o.Name)))
        {
            var ids = ReadNumbers(request, field).ToHashSet();
            if (field.Name.EndsWith(ToDelete, StringComparison.Ordinal))
            {
                if (catalogue.Messages.TryGetValue(DataStore.Singular(field.Name[2..^ToDelete.Length]) + "Dto", out var type)
                    && DataStore.IdField(type) is { } idField)
                    store.Remove(type, o => ReadNumber(o, idField) is long id && ids.Contains(id));
            }
            else if (singles.Count == 0 && lists.Count == 0 && !SaveLinks(method, field, ids, context))
                SetOnListed(request, field, ids);
        }

        if (IsStoredDto(response.Descriptor) && saved.FirstOrDefault(o => o.Descriptor == response.Descriptor) is { } itself)
            response.MergeFrom(itself.ToByteString());
        foreach (var field in MessageFieldsOf(response.Descriptor))
            WriteMessages(response, field, saved.Where(o => o.Descriptor.FullName == field.MessageType.FullName));
        if (saved.Count > 0 && Find(response.Descriptor, "id") is { IsRepeated: false } && Find(saved[0].Descriptor, "id") is not null)
            Write(response, "id", ReadId(saved[0], "id"));
    }

    /// <summary>
    /// The records a message carries: stored DTO types (and DTOs kept by context) as singles or lists, looked for
    /// inside the other messages it holds.
    /// </summary>
    private static void CarriedRecords(IMessage message, List<IMessage> singles, List<IMessage> lists, List<MessageDescriptor> listTypes)
    {
        foreach (var field in MessageFieldsOf(message.Descriptor))
        {
            var value = field.Accessor.GetValue(message);
            var items = field.IsRepeated ? ((System.Collections.IEnumerable)value).Cast<IMessage>().ToList()
                : value is IMessage item ? [item] : [];
            if (IsRecord(field.MessageType))
                (field.IsRepeated ? lists : singles).AddRange(items);
            else
                foreach (var holder in items)
                    CarriedRecords(holder, singles, lists, listTypes);
            if (IsRecord(field.MessageType) && field.IsRepeated)
                listTypes.Add(field.MessageType);
        }
    }

    /// <summary>
    /// Before a list sent with the ids of the records owning its items (idShiftModel of ShiftModelItemDto, idEmployee)
    /// is stored, where it has no period and no "idXsToDelete" list: removes those owners' other items of its type.
    /// </summary>
    private void RemoveOwned(IMessage request, MessageDescriptor type, IReadOnlyDictionary<string, long> context, List<IMessage> sent)
    {
        var owners = context.Where(o => IsIdName(o.Key) && Find(type, o.Key) is { IsRepeated: false }).ToList();
        if (owners.Count > 0 && Find(request.Descriptor, "fromDate") is null
            && !request.Descriptor.Fields.InDeclarationOrder().Any(o => o.Name.EndsWith(ToDelete, StringComparison.Ordinal)))
            RemoveAllBut(type, sent, o => owners.All(owner => ReadId(o, owner.Key) == owner.Value));
    }

    /// <summary>
    /// Removes the stored records of that type that the predicate picks but those sent again (by their id), which keep
    /// their ids when stored, as a list sent in their place; new records then get ids above theirs.
    /// </summary>
    private void RemoveAllBut(MessageDescriptor type, IEnumerable<IMessage> sent, Func<IMessage, bool> picked)
    {
        var ids = sent.Select(o => ReadId(o, "id")).Where(o => o > 0).ToHashSet();
        store.Remove(type, o => picked(o) && !ids.Contains(ReadId(o, "id")));
    }

    /// <summary>The record once per value of a request's id list "idXs" whose "idX" it leaves unset, else itself.</summary>
    private static IEnumerable<IMessage> Assigned(IMessage request, IMessage record)
    {
        foreach (var list in request.Descriptor.Fields.InDeclarationOrder().Where(o =>
                     o.IsRepeated && IsIdName(o.Name) && !o.Name.EndsWith(ToDelete, StringComparison.Ordinal)))
        {
            if (Find(record.Descriptor, DataStore.Singular(list.Name)) is not { IsRepeated: false } field
                || ReadNumber(record, field) is not (null or 0))
                continue;
            var copies = ReadNumbers(request, list).Select(id =>
            {
                var copy = Clone(record);
                Write(copy, field.Name, id);
                return copy;
            }).ToList();
            if (copies.Count > 0)
                return copies;
        }

        return [record];
    }

    /// <summary>
    /// Before a list sent with a fromDate and toDate is stored: removes the records of its type in the request's
    /// context whose first time falls in those days.
    /// </summary>
    private void RemovePeriod(IMessage request, MessageDescriptor type, IReadOnlyDictionary<string, long> context)
    {
        if (ReadTime(request, Find(request.Descriptor, "fromDate")) is not { } from
            || ReadPeriodEnd(request) is not { } to
            || FirstTimeField(type) is not { } timeField)
            return;
        var owners = context.Select(o => (Field: DataStore.DtoField(type, o.Key), o.Value)).Where(o => o.Field is not null).ToList();
        store.Remove(type, o => owners.All(owner => ReadNumber(o, owner.Field!) == owner.Value)
                                && ReadTime(o, timeField) is { } time && time.Date >= from.Date && time.Date <= to.Date);
    }

    /// <summary>
    /// An ids-only save: the DTO the method names holds one record per link (EmployeeClockingTerminalDto: idEmployee,
    /// idClockingTerminal); those of the request's single ids are replaced by one per value of its id list.
    /// </summary>
    private bool SaveLinks(ServiceMethod method, FieldDescriptor list, HashSet<long> ids, IReadOnlyDictionary<string, long> context)
    {
        var linkName = DataStore.Singular(list.Name);
        var type = NamedTypes(method).FirstOrDefault(o => Find(o, linkName) is { IsRepeated: false } && context.Keys.Any(name => Find(o, name) is not null));
        if (type is null)
            return false;
        var owners = context.Where(o => Find(type, o.Key) is not null).ToList();
        store.Remove(type, o => owners.All(owner => ReadId(o, owner.Key) == owner.Value));
        foreach (var id in ids)
        {
            var link = Create(type)!;
            foreach (var (name, value) in owners)
                Write(link, name, value);
            Write(link, linkName, id);
            store.Store(link, context);
        }

        return true;
    }

    /// <summary>
    /// An ids-only call on records it lists (AssignToPlanningUnit: idEmployees, idPlanningUnit): the request's
    /// single id fields that the listed records have of their own are set on each of them (an unset nullable one
    /// clears it).
    /// </summary>
    private void SetOnListed(IMessage request, FieldDescriptor list, HashSet<long> ids)
    {
        if (!catalogue.Messages.TryGetValue(DataStore.Singular(list.Name[2..]) + "Dto", out var type) || DataStore.IdField(type) is not { } idField)
            return;
        var fields = request.Descriptor.Fields.InDeclarationOrder().Where(o => !o.IsRepeated && IsIdName(o.Name)
            && Find(type, o.Name) is { IsRepeated: false } own && own != idField).ToList();
        if (fields.Count == 0)
            return;
        foreach (var record in store.Query(type, null).Where(o => ReadNumber(o, idField) is long id && ids.Contains(id)))
        {
            foreach (var field in fields)
                if (Find(type, field.Name) is { FieldType: FieldType.Message } wrapper)
                    wrapper.Accessor.SetValue(record, ReadNumber(request, field));
                else if (ReadNumber(request, field) is long value and not 0)
                    Write(record, field.Name, value);
            store.Store(record);
        }
    }

    /// <summary>
    /// Removes the request's DTOs, else the DTOs named by the method (DeleteX: XDto), else those that the service's
    /// queries list where they list one type (DeleteUserTask: the tasks of GetCompanyUserTasks), else the service's
    /// own (DocumentAssignedGrpcService: DocumentAssignedDto), matching its id fields, or those with the ids of its
    /// one id list that names none of their fields (idAssignments); with the child lists kept under them.
    /// </summary>
    private void AnswerDelete(ServiceMethod method, IMessage? request)
    {
        if (request is null)
            return;
        var dtos = DtosIn(request).ToList();
        foreach (var dto in dtos)
            if (store.Remove(dto) > 0)
                RemoveChildren(dto.Descriptor, [ReadId(dto, "id")]);
        if (dtos.Count > 0)
            return;

        var types = NamedTypes(method).ToList();
        if (types.Count == 0)
        {
            var listed = catalogue.Methods.Where(o => o.ServiceName == method.ServiceName
                                                      && QueryPrefixes.Any(prefix => o.Name.StartsWith(prefix, StringComparison.Ordinal)))
                .SelectMany(o => MessageFieldsOf(o.Output)).Where(o => DataStore.IsStorable(o.MessageType))
                .Select(o => o.MessageType).DistinctBy(o => o.FullName).ToList();
            if (listed.Count == 1)
                types = listed;
        }
        if (types.Count == 0 && catalogue.Messages.TryGetValue(method.ServiceName.Split('.')[^1].Replace("GrpcService", "Dto"), out var served))
            types = [served];

        foreach (var type in types)
        {
            var byIds = request.Descriptor.Fields.InDeclarationOrder().Where(o => o.IsRepeated && IsIdName(o.Name)
                && DataStore.DtoField(type, DataStore.Singular(o.Name)) is null).Select(o => ReadNumbers(request, o).ToHashSet()).ToList();
            if (byIds is [var ids] && DataStore.IdField(type) is not null)
            {
                if (store.Remove(type, o => ids.Contains(ReadId(o, "id"))) > 0)
                    RemoveChildren(type, ids);
            }
            else
            {
                var matched = store.Query(type, request).Select(o => ReadId(o, "id")).ToHashSet();
                if (store.Remove(type, request) > 0)
                    RemoveChildren(type, matched);
            }
        }
    }

    /// <summary>
    /// Removes the child lists kept under the records of that type with those ids, and theirs: the lists that saves
    /// carry beside such a record and whose records name it (MealReservationItemDto by idMealReservation).
    /// </summary>
    private void RemoveChildren(MessageDescriptor type, HashSet<long> ids)
    {
        foreach (var method in catalogue.Methods.Where(o => StorePrefixes.Any(prefix => o.Name.StartsWith(prefix, StringComparison.Ordinal))))
        {
            var (singles, lists) = (new List<MessageDescriptor>(), new List<MessageDescriptor>());
            CarriedTypes(method.Input, singles, lists, 3);
            if (singles.Any(o => o.FullName == type.FullName))
                foreach (var child in lists.Where(o => o.FullName != type.FullName))
                    if (Find(child, "id" + Entity(type)) is { IsRepeated: false } link)
                    {
                        bool Owned(IMessage o) => ReadNumber(o, link) is long id && ids.Contains(id);
                        var removed = store.Query(child, null).Where(Owned).Select(o => ReadId(o, "id")).ToHashSet();
                        if (store.Remove(child, Owned) > 0)
                            RemoveChildren(child, removed);
                    }
        }
    }

    /// <summary>The record types a message carries, singles and lists, as <see cref="CarriedRecords"/> finds them.</summary>
    private static void CarriedTypes(MessageDescriptor message, List<MessageDescriptor> singles, List<MessageDescriptor> lists, int depth)
    {
        foreach (var field in MessageFieldsOf(message))
            if (IsRecord(field.MessageType))
                (field.IsRepeated ? lists : singles).Add(field.MessageType);
            else if (depth > 0)
                CarriedTypes(field.MessageType, singles, lists, depth - 1);
    }

    /// <summary>
    /// <c>…UploadData</c>: the upload address on this server (as the app reached it) and one entry per file the request
    /// lists: its name, the header "key" the file is posted with, and what the file will be: the record of the file
    /// (attachmentCandidate, saved by the client once the file is posted) or the id of a record reserved for it
    /// (idDocumentReserved: the document that <see cref="AnswerConfirmUpload"/> stores).
    /// </summary>
    private void AnswerUploadData(IMessage request, IMessage response, HttpRequest http)
    {
        var holder = response;
        if (Find(response.Descriptor, "postUri") is null)
        {
            if (MessageFieldsOf(response.Descriptor).FirstOrDefault(o => !o.IsRepeated && Find(o.MessageType, "postUri") is not null)
                is not { } field)
                return;
            holder = Create(field.MessageType)!;
            field.Accessor.SetValue(response, holder);
        }

        Write(holder, "postUri", $"{AddressOf(http)}{UploadedFiles.Path}");
        if (MessageFieldsOf(holder.Descriptor).FirstOrDefault(o => o.IsRepeated) is not { } entries
            || MessageFieldsOf(request.Descriptor).FirstOrDefault(o => o.IsRepeated) is not { } requested)
            return;
        foreach (var file in ((System.Collections.IEnumerable)requested.Accessor.GetValue(request)).Cast<IMessage>())
        {
            var name = ReadString(file, "fileName") ?? ReadString(file, "name") ?? string.Empty;
            var size = file.Descriptor.Fields.InDeclarationOrder().Select(o => ReadNumber(file, o)).FirstOrDefault(o => o is not null) ?? 0;
            var entry = Create(entries.MessageType)!;
            var key = Guid.NewGuid().ToString("N");
            foreach (var field in entry.Descriptor.Fields.InDeclarationOrder().Where(o => IsIdName(o.Name) && o.Name.EndsWith("Reserved")))
                if (catalogue.Messages.TryGetValue(field.Name[2..^"Reserved".Length] + "Dto", out var type) && DataStore.IdField(type) is not null)
                {
                    var id = store.ReserveId(type);
                    Write(entry, field.Name, id);
                    key = FileKey(type, id);
                }

            foreach (var field in entry.Descriptor.Fields.InDeclarationOrder())
                if (field.IsMap)
                    ((System.Collections.IDictionary)field.Accessor.GetValue(entry))[UploadedFiles.KeyName] = key;
                else if (field is { FieldType: FieldType.String, IsRepeated: false })
                    Write(entry, field.Name, name);
                else if (field is { FieldType: FieldType.Message, IsRepeated: false } && IsRecord(field.MessageType))
                    field.Accessor.SetValue(entry, FileRecord(field.MessageType, request, name, size, key));
            WriteMessages(holder, entries, [entry]);
        }
    }

    /// <summary>
    /// <c>Confirm…Upload</c>: stores, for each id of the request's id list whose file was posted (idDocuments), the
    /// record reserved for it with the request's id fields it has (idCompany, idDocumentCategory) and the year and
    /// month it came in.
    /// </summary>
    private void AnswerConfirmUpload(IMessage request)
    {
        var context = DataStore.ContextOf(request);
        foreach (var list in request.Descriptor.Fields.InDeclarationOrder().Where(o => o.IsRepeated && IsIdName(o.Name)))
        {
            if (!catalogue.Messages.TryGetValue(DataStore.Singular(list.Name[2..]) + "Dto", out var type) || DataStore.IdField(type) is null)
                continue;
            foreach (var id in ReadNumbers(request, list).Where(o => files.Find(FileKey(type, o)) is not null))
            {
                var record = NewRecord(type, request);
                Write(record, "id", id);
                Write(record, "year", DateTime.Today.Year);
                Write(record, "month", DateTime.Today.Month);
                store.Store(record, context);
            }
        }
    }

    /// <summary>
    /// <c>…DownloadUrl…</c>: the download address of the file kept for the record the request's "idX" names
    /// (idDocument), else of the stored record of a file (storageFileName) that matches the request's ids and texts;
    /// empty where none.
    /// </summary>
    private void AnswerDownloadUrl(IMessage? request, IMessage response, HttpRequest http)
    {
        if (request is null)
            return;
        string? key = null;
        foreach (var field in request.Descriptor.Fields.InDeclarationOrder().Where(o => IsIdName(o.Name) && o.Name.Length > 2))
            if (catalogue.Messages.TryGetValue(field.Name[2..] + "Dto", out var type)
                && files.Find(FileKey(type, ReadId(request, field.Name))) is not null)
                key = FileKey(type, ReadId(request, field.Name));
        if (DataStore.ContextOf(request).Count == 0)
            return;
        key ??= catalogue.Messages.Values.Where(o => IsRecord(o) && Find(o, "storageFileName") is not null)
            .SelectMany(o => store.Query(o, request)).Select(o => ReadString(o, "storageFileName"))
            .FirstOrDefault(o => o is not null && files.Find(o) is not null);
        if (key is not null)
            WriteFirstString(response, $"{AddressOf(http)}{UploadedFiles.Path}/{Uri.EscapeDataString(key)}");
    }

    /// <summary>
    /// The record of a file (AttachmentDto): the request's id fields, and its text and choice fields whose names end
    /// with the record's (attachmentStoreKey: storeKey, targetType), the file's name, extension and size, the key it
    /// is kept under as its storage name, and the time.
    /// </summary>
    private static IMessage FileRecord(MessageDescriptor type, IMessage? request, string name, long size, string key)
    {
        var record = NewRecord(type, request);
        foreach (var field in request?.Descriptor.Fields.InDeclarationOrder() ?? [])
            if (field is { IsRepeated: false, FieldType: FieldType.String or FieldType.Enum }
                && type.Fields.InDeclarationOrder().FirstOrDefault(o => o.FieldType == field.FieldType && !o.IsRepeated
                    && field.Name.EndsWith(o.Name, StringComparison.OrdinalIgnoreCase)) is { } same)
                same.Accessor.SetValue(record, field.Accessor.GetValue(request));
        Write(record, "name", name);
        Write(record, "sourceFileName", name);
        Write(record, "extension", Path.GetExtension(name));
        Write(record, "size", size);
        Write(record, "storageFileName", key);
        Write(record, "created", DateTime.UtcNow);
        return record;
    }

    /// <summary>
    /// This server's address as the app reached it: the call's Origin (the app's page, which this server hosts), else
    /// the address the call came in at.
    /// </summary>
    private static string AddressOf(HttpRequest http) =>
        http.Headers.Origin.FirstOrDefault() is { Length: > 0 } origin ? origin : $"{http.Scheme}://{http.Host}";

    /// <summary>The key a file posted for a record reserved for it is kept under (Document7).</summary>
    private static string FileKey(MessageDescriptor type, long id) => Entity(type) + id;

    /// <summary>The DTO types that a method's name gives after its verb (DeleteX, SaveXs: XDto).</summary>
    private IEnumerable<MessageDescriptor> NamedTypes(ServiceMethod method)
    {
        var entity = method.Name[(1 + method.Name.Skip(1).TakeWhile(char.IsLower).Count())..];
        string[] names = [entity + "Dto", DataStore.Singular(entity) + "Dto"];
        foreach (var name in names.Distinct())
            if (catalogue.Messages.TryGetValue(name, out var type))
                yield return type;
    }

    private static string Entity(MessageDescriptor type) => type.Name.EndsWith("Dto") ? type.Name[..^3] : type.Name;

    /// <summary>The storable DTOs a request carries, single or repeated.</summary>
    private static IEnumerable<IMessage> DtosIn(IMessage request)
    {
        foreach (var field in MessageFieldsOf(request.Descriptor).Where(o => DataStore.IsStorable(o.MessageType)))
        {
            var value = field.Accessor.GetValue(request);
            if (field.IsRepeated)
                foreach (var item in ((System.Collections.IEnumerable)value).Cast<IMessage>())
                    yield return item;
            else if (value is IMessage item)
                yield return item;
        }
    }

    private static bool IsStoredDto(MessageDescriptor type) => type.Name.EndsWith("Dto") && DataStore.IsStorable(type);

    private void WriteToken(IMessage response, Session session)
    {
        Write(response, "token", tokens.TokenOf(session));
        Write(response, "expiration", session.ExpirationUtc);
    }

    private static string Text(IMessage? request, string name) => request is null ? string.Empty : ReadString(request, name) ?? string.Empty;

    private static string FirstString(IMessage? request) =>
        request?.Descriptor.Fields.InDeclarationOrder().FirstOrDefault(o => o is { FieldType: FieldType.String, IsRepeated: false })
            is { } field ? (string)field.Accessor.GetValue(request) : string.Empty;

    private static void WriteFirstString(IMessage response, string value)
    {
        if (response.Descriptor.Fields.InDeclarationOrder().FirstOrDefault(o => o is { FieldType: FieldType.String, IsRepeated: false })
            is { } field)
            field.Accessor.SetValue(response, value);
    }

    private static void WriteTime(IMessage response, DateTime utc)
    {
        if (response is Timestamp timestamp)
            timestamp.MergeFrom(Timestamp.FromDateTime(utc));
        foreach (var field in response.Descriptor.Fields.InDeclarationOrder()
                     .Where(o => o is { FieldType: FieldType.Message, IsRepeated: false } && o.MessageType.FullName == Timestamp.Descriptor.FullName))
            field.Accessor.SetValue(response, Timestamp.FromDateTime(utc));
    }

    /// <summary>
    /// Sets every unset single message field to an empty message (all flags false), and so on inside those, a few
    /// levels deep; messages already set are left as they are, and so is a record that the request names by its own
    /// id and that is not there (see <see cref="FoundOrNew"/>).
    /// </summary>
    private static void FillWithEmpty(IMessage message, int depth, IMessage? request = null)
    {
        if (depth == 0)
            return;
        foreach (var field in MessageFieldsOf(message.Descriptor).Where(o => !o.IsRepeated && !AsksById(o.MessageType, request)))
        {
            if (field.Accessor.GetValue(message) is IMessage || Create(field.MessageType) is not { } value)
                continue;
            field.Accessor.SetValue(message, value);
            FillWithEmpty(value, depth - 1);
        }
    }
}
