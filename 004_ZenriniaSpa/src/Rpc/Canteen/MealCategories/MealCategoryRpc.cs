/*
 * Wraps the generated meal category gRPC client so callers work with MealCategory2 domain entities
 * instead of protobuf messages. Each method builds a request message, awaits one unary call on the
 * injected client and converts the reply with the ToEntity, ToEntities or ToDto extension mappers.
 * The only state is the readonly client, so the calls need no particular order.
 */
using Gallerio.Zenrinia.DomainModel.Canteen;
using Zenrinia.Grpc.Services.Canteen.MealCategory;
using Zenrinia.Grpc.Services.Canteen.MealCategory.Model;
using Zenrinia.Grpc.Shared.Extensions.Model.Canteen;

namespace Zenrinia.Spa.Rpc.Canteen.MealCategories;

public class MealCategoryRpc : IMealCategoryRpc
{
    private readonly MealCategoryGrpcService.MealCategoryGrpcServiceClient _mealCategoryClient;

    public MealCategoryRpc(MealCategoryGrpcService.MealCategoryGrpcServiceClient mealCategoryClient)
    {
        _mealCategoryClient = mealCategoryClient;
    }

    public async Task<IEnumerable<global::Gallerio.Zenrinia.DomainModel.Canteen.MealCategory2>> GetMealCategoriesAsync(
        long idCompaniesGroup)
    {
        var request = new GetMealCategoriesRequest { IdCompaniesGroup = idCompaniesGroup };
        // The request carries only the group id, so the list holds whatever categories the service
        // returns for that group.
        var reply = await _mealCategoryClient.GetMealCategoriesAsync(request);
        return reply.MealCategories.ToEntities();
    }

    public async Task<global::Gallerio.Zenrinia.DomainModel.Canteen.MealCategory2?> GetMealCategoryAsync(long id)
    {
        var reply = await _mealCategoryClient.GetMealCategoryAsync(new GetMealCategoryRequest { Id = id });
        // The reply's MealCategory is null-checked, so a reply without a category gives null
        // instead of mapping a null message.
        return reply.MealCategory?.ToEntity();
    }

    public async Task DeleteMealCategoryAsync(long id)
    {
        await _mealCategoryClient.DeleteMealCategoryAsync(new DeleteMealCategoryRequest { Id = id });
    }

    public async Task<global::Gallerio.Zenrinia.DomainModel.Canteen.MealCategory2> SaveMealCategoryAsync(
        global::Gallerio.Zenrinia.DomainModel.Canteen.MealCategory2 entity)
    {
        var reply =
            await _mealCategoryClient.SaveMealCategoryAsync(
                new SaveMealCategoryRequest { MealCategory = entity.ToDto() });
        // The result is built from the reply, not from the entity that was passed in.
        return reply.MealCategory.ToEntity();
    }
}
