/*
 * Maps meal reservation operations onto the generated gRPC client, converting between
 * MealReservation2 and MealReservationItem2 domain entities and their wire messages. Deletion goes
 * through GrpcClientHelper.Call, while the other methods await the client directly. Searching
 * returns MealReservationItemInfo records built field by field from the reply, with dates
 * converted by the no-UTC helpers in both directions. Two SaveMealReservationAsync overloads
 * exist: one sends only the reservation, the other also sends its items in the same request.
 */
using Gallerio.Zenrinia.Dto.Canteen;
using Gallerio.Zenrinia.DomainModel.Canteen;
using Zenrinia.Grpc.Services.Canteen.MealReservation;
using Zenrinia.Grpc.Services.Canteen.MealReservation.Model;
using Zenrinia.Grpc.Shared.Extensions;
using Zenrinia.Grpc.Shared.Extensions.Model.Canteen;
using Zenrinia.Spa.Helpers;

namespace Zenrinia.Spa.Rpc.Canteen.MealReservations;

public class MealReservationRpc : IMealReservationRpc
{
    private readonly MealReservationGrpcService.MealReservationGrpcServiceClient _mealReservationClient;

    public MealReservationRpc(
        MealReservationGrpcService.MealReservationGrpcServiceClient mealReservationClient)
    {
        _mealReservationClient = mealReservationClient;
    }

    public async Task DeleteMealReservationsAsync(IEnumerable<long> idMealReservations)
    {
        var req = new DeleteMealReservationsRequest();
        // Repeated protobuf fields have no setter, so the ids are copied into the request with
        // AddRange.
        req.IdMealReservations.AddRange(idMealReservations);
        // The request is built outside the lambda, so the wrapped call only sends it.
        await GrpcClientHelper.Call(async () => { await _mealReservationClient.DeleteMealReservationsAsync(req); });
    }

    public async Task<global::Gallerio.Zenrinia.DomainModel.Canteen.MealReservation2?> GetMealReservationAsync(long mealCategoryId)
    {
        var reply =
            await _mealReservationClient.GetMealReservationAsync(
                new GetMealReservationRequest { IdMealReservation = mealCategoryId });
        return reply.MealReservation.ToEntity();
    }

    public async Task<global::Gallerio.Zenrinia.DomainModel.Canteen.MealReservation2> SaveMealReservationAsync(
        global::Gallerio.Zenrinia.DomainModel.Canteen.MealReservation2 mealReservation)
    {
        var reply =
            await _mealReservationClient.SaveMealReservationAsync(
                new SaveMealReservationRequest { MealReservation = mealReservation.ToDto() });
        return reply.MealReservation.ToEntity();
    }

    public async Task<IEnumerable<MealReservationItemInfo>> SearchMealReservationsItemsAsync(
        long idCompany, IEnumerable<long> idEmployees, DateTime fromDate, DateTime toDate)
    {
        // Both ends of the date range go through AsTimestampNoUtc before they are set on the
        // request.
        var request = new SearchMealReservationsItemsRequest
        {
            IdCompany = idCompany,
            FromDate = fromDate.AsTimestampNoUtc(),
            ToDate = toDate.AsTimestampNoUtc()
        };
        // The employee filter is added only when idEmployees is non-null and has at least one
        // element. For null, ?. yields null and ?? turns it into false, so both null and an empty
        // list leave IdEmployees empty in the request.
        if (idEmployees?.Any() ?? false)
            request.IdEmployees.AddRange(idEmployees);

        var reply = await _mealReservationClient.SearchMealReservationsItemsAsync(request);
        // Select is lazy, so this projection runs each time the returned sequence is enumerated,
        // not when the method returns.
        return reply.Results.Select(o =>
            new MealReservationItemInfo
            {
                GuestName = o.GuestName,
                Id = o.Id,
                IdMealReservation = o.IdMealReservation,
                IdEmployee = o.IdEmployee,
                IdMealCategory = o.IdMealCategory,
                IdMealVoice = o.IdMealVoice,
                ReservationDate = o.ReservationDate.AsDateNoUtcNotNull()
            }
        );
    }

    public async Task<IEnumerable<global::Gallerio.Zenrinia.DomainModel.Canteen.MealReservationItem2>> GetMealReservationItemsAsync(
        long idMealReservation)
    {
        var reply =
            await _mealReservationClient.GetMealReservationItemsAsync(
                new GetMealReservationItemsRequest { IdMealReservation = idMealReservation });
        return reply.MealReservationItems.ToEntities();
    }

    /// <summary>
    /// This overload accepts a nullable reservation and sends it together with its items in one
    /// SaveMealReservationRequest. The reply's reservation is what gets returned; the items are not
    /// mapped back.
    /// </summary>
    public async Task<global::Gallerio.Zenrinia.DomainModel.Canteen.MealReservation2> SaveMealReservationAsync(global::Gallerio.Zenrinia.DomainModel.Canteen.MealReservation2? mealReservation,
        IEnumerable<global::Gallerio.Zenrinia.DomainModel.Canteen.MealReservationItem2> modelItems)
    {
        var req = new SaveMealReservationRequest { MealReservation = mealReservation.ToDto() };
        // Items are converted with ToDtos and appended to the repeated ReservationItems field, so
        // an empty sequence sends the reservation with no items.
        req.ReservationItems.AddRange(modelItems.ToDtos());

        var reply =
            await _mealReservationClient.SaveMealReservationAsync(req);
        return reply.MealReservation.ToEntity();
    }
}
