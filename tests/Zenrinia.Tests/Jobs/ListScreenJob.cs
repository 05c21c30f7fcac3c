using System;
using System.Linq;
using System.Threading.Tasks;
using FluentValidation;
using Gallerio.Zenrinia.Model;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using Zenrinia.Spa.State;
using Zenrinia.Spa.ViewModels;

namespace Zenrinia.Tests.Jobs
{
    // A list screen job (JOBS.md) as its component and edit dialog make it: the screen's view model lists the stored
    // rows on opening; the dialog saves two new records (the view model's new item, filled) through the shared state
    // (with the dialog's own save where it has one) and they are listed; one is edited from its row and saved, the
    // other deleted; the screen reopened on state reloaded from the server lists the stored rows and the edit; the
    // dialog's validator refuses an empty form.
    internal static class ListScreenJob
    {
        public static async Task RunAsync<TViewModel, TState, TView, TEntity>(IServiceProvider services,
            Action<TEntity, string> fill, Func<TView, string> label, Func<TEntity, object> dialogModel,
            Func<TState, TEntity, Task<TEntity>> save = null)
            where TViewModel : BaseSharedStateGridViewModel<TView, TEntity>
            where TState : IEntitySharedStateServiceBase<TEntity>
            where TView : class, IEntity
            where TEntity : IEntity, new()
        {
            var state = services.GetRequiredService<TState>();
            save ??= (o, entity) => o.SaveEntityAsync(entity);
            var screen = services.GetRequiredService<TViewModel>();
            await screen.InitAsync();
            var stored = screen.Data.DataItems.Select(label).ToArray();

            var first = await save(state, New(screen, fill, "First"));
            var second = await save(state, New(screen, fill, "Second"));
            var listed = screen.Data.DataItems.Select(label).ToArray();
            var edited = screen.GetItemForEdit(first.Id);
            fill(edited, "First edited");
            await save(state, edited);
            await state.DeleteEntityAsync(second.Id);
            await state.ResetStateAsync();
            var reopened = services.GetRequiredService<TViewModel>();
            await reopened.InitAsync();

            Assert.Equal([.. stored, "First", "Second"], listed);
            Assert.Equal([.. stored, "First edited"], reopened.Data.DataItems.Select(label));
            Assert.False(await IsValidAsync(services, dialogModel(screen.GetNewItemForEdit())));
        }

        // As AsFluentValidator does: the validator of the dialog's model from the app's registration.
        public static async Task<bool> IsValidAsync(IServiceProvider services, object dialogModel)
        {
            var validator = (IValidator)services.GetRequiredService(typeof(IValidator<>).MakeGenericType(dialogModel.GetType()));
            return (await validator.ValidateAsync(new ValidationContext<object>(dialogModel))).IsValid;
        }

        private static TEntity New<TView, TEntity>(BaseSharedStateGridViewModel<TView, TEntity> screen, Action<TEntity, string> fill, string text)
            where TView : class, IEntity
            where TEntity : IEntity, new()
        {
            var entity = screen.GetNewItemForEdit();
            fill(entity, text);
            return entity;
        }
    }
}
