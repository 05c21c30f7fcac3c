/*
 * Adapts the generated meal voice gRPC client to MealVoice2 domain entities: each method wraps its
 * arguments in a request message, awaits one call and maps the reply back with the shared canteen
 * extension mappers. A lookup by id returns null when the reply carries no MealVoice, and save
 * returns the entity rebuilt from the reply.
 */
using Gallerio.Zenrinia.DomainModel.Canteen;
using Zenrinia.Grpc.Services.Canteen.MealVoice;
using Zenrinia.Grpc.Services.Canteen.MealVoice.Model;
using Zenrinia.Grpc.Shared.Extensions.Model.Canteen;

namespace Zenrinia.Spa.Rpc.Canteen.MealVoices;

public class MealVoiceRpc : IMealVoiceRpc
{
    /// <summary>
    /// Holds the MealVoiceGrpcServiceClient passed to the constructor; all four methods call
    /// through it.
    /// </summary>
    private readonly MealVoiceGrpcService.MealVoiceGrpcServiceClient _mealCategoryClient;

    public MealVoiceRpc(MealVoiceGrpcService.MealVoiceGrpcServiceClient mealCategoryClient)
    {
        _mealCategoryClient = mealCategoryClient;
    }

    public async Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Canteen.MealVoice2>> GetMealVoicesAsync(
        long idCompaniesGroup)
    {
        var request = new GetMealVoicesRequest { IdCompaniesGroup = idCompaniesGroup };
        var reply = await _mealCategoryClient.GetMealVoicesAsync(request);
        // ToEntities maps the repeated MealVoices field of the reply for the given group id.
        return reply.MealVoices.ToEntities();
    }

    public async Task<Gallerio.Zenrinia.DomainModel.Canteen.MealVoice2?> GetMealVoiceAsync(long id)
    {
        var reply = await _mealCategoryClient.GetMealVoiceAsync(new GetMealVoiceRequest { Id = id });
        return reply.MealVoice?.ToEntity();
    }

    public async Task DeleteMealVoiceAsync(long id)
    {
        // The call is awaited directly, with nothing returned to the caller.
        await _mealCategoryClient.DeleteMealVoiceAsync(new DeleteMealVoiceRequest { Id = id });
    }

    public async Task<Gallerio.Zenrinia.DomainModel.Canteen.MealVoice2> SaveMealVoiceAsync(
        Gallerio.Zenrinia.DomainModel.Canteen.MealVoice2 entity)
    {
        var reply =
            await _mealCategoryClient.SaveMealVoiceAsync(
                new SaveMealVoiceRequest { MealVoice = entity.ToDto() });
        return reply.MealVoice.ToEntity();
    }
}
