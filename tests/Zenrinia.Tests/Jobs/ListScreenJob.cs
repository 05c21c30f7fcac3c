using System;
using System.Linq;
using System.Threading.Tasks;
using FluentValidation;
using Gallerio.Zenrinia.Model;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.ViewModels;

namespace Zenrinia.Tests.Jobs
{
    // A list screen job (JOBS.md) as its component and edit dialog make it: the screen's
    // view model lists the stored rows; two new records (the view model's new item, filled) pass the dialog's
    // validator and are saved through the shared state (or the dialog's own save); one is edited from its row, the
    // other deleted from the grid with the user's confirmation; the dialog's validator refuses the empty form (or the
    // given mistake); the screen reopened on state reloaded from the server lists the stored rows and the edit. The
    // screen opens as its page sets it up (open: its mode, say).
    internal static class ListScreenJob
    {
        public static async Task RunAsync<TViewModel, TState, TView, TEntity>(IServiceProvider services,
            Action<TEntity, string> fill, Func<TView, string> label, Func<TEntity, object> dialogModel,
            Func<TState, TEntity, Task<TEntity>> save = null, Action<TEntity> mistake = null, Action<TViewModel> open = null)
            where TViewModel : BaseSharedStateGridViewModel<TView, TEntity>
            where TState : IEntitySharedStateServiceBase<TEntity>
            where TView : class, IEntity
            where TEntity : IEntity, new()
        {
            var state = services.GetRequiredService<TState>();
            save ??= (o, entity) => o.SaveEntityAsync(entity);
            var screen = services.GetRequiredService<TViewModel>();
            open?.Invoke(screen);
            await screen.InitAsync();
            var stored = screen.Data.DataItems.Select(label).ToArray();

            async Task<TEntity> SaveAsync(TEntity entity, string text)
            {
                fill(entity, text);
                Assert.True(await IsValidAsync(services, dialogModel(entity)), text);
                return await save(state, entity);
            }

            var first = await SaveAsync(screen.GetNewItemForEdit(), "First");
            var second = await SaveAsync(screen.GetNewItemForEdit(), "Second");
            var listed = screen.Data.DataItems.Select(label).ToArray();
            await SaveAsync(screen.GetItemForEdit(first.Id), "First edited");
            screen.DeleteItems([second.Id]);
            services.GetRequiredService<GlobalDialogsStateService>().State.DeleteConfirmCallback(true);
            // A copy is read: the delete changes the list from another thread.
            for (var i = 0; i < 250 && (await state.GetEntitiesAsync()).ToArray().Any(o => o?.Id == second.Id); i++)
                await Task.Delay(20);
            var wrong = screen.GetNewItemForEdit();
            mistake?.Invoke(wrong);
            var refused = !await IsValidAsync(services, dialogModel(wrong));
            await state.ResetStateAsync();
            var reopened = services.GetRequiredService<TViewModel>();
            open?.Invoke(reopened);
            await reopened.InitAsync();

            Assert.Equal([.. stored, "First", "Second"], listed);
            Assert.Equal([.. stored, "First edited"], reopened.Data.DataItems.Select(label));
            Assert.True(refused);
        }

        // As AsFluentValidator does: the validator of the dialog's model from the app's registration.
        public static async Task<bool> IsValidAsync(IServiceProvider services, object dialogModel)
        {
            var validator = (IValidator)services.GetRequiredService(typeof(IValidator<>).MakeGenericType(dialogModel.GetType()));
            return (await validator.ValidateAsync(new ValidationContext<object>(dialogModel))).IsValid;
        }
    }
}
