using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Canteen;
using System;
using System.Linq.Expressions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Canteen;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Canteen.MealCategories
{
  public class MealCategoryEditDialog : ComponentBase
  {
    #region Injects

    [Inject]
    private IAppCommonsService AppCommons { get; set; }

    [Inject]
    private IdProviderService IdProvider { get; set; }

    [Inject]
    private ICommonsJsInterop CommonJs { get; set; }

    [Inject]
    private MealCategoriesSharedStateService MealCategoriesSharedStateService { get; set; }

    #endregion

    private Action<DialogClosedResult, MealCategory2> _closedCallback;
    private bool _defaultFocuseSet;

    private bool IsVisible { get; set; }

    private AsFluentValidator Validator { get; set; }

    MealCategoryEditDialogModel Model { get; set; } = new MealCategoryEditDialogModel();


    /// <inheritdoc />
    protected override void OnAfterRender(bool firstRender)
    {
      base.OnAfterRender(firstRender);

      if (!_defaultFocuseSet)
      {
        _defaultFocuseSet = true;
        CommonJs.FocusInputFromBlazor($"#{IdProvider.GetId(baseName: "name")}", selectContent: true);
      }
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
      if (!IsVisible)
      {
        return;
      }

      builder.OpenComponent<AsWindowBase>(0);
      builder.AddAttribute(1, "CssClass", "as-meal-category-edit-dialog");
      builder.AddAttribute(2, "IsVisible", IsVisible);
      builder.AddAttribute(3, "Title", (RenderFragment)BuildTitle);
      builder.AddAttribute(4, "Content", (RenderFragment)BuildContent);
      builder.CloseComponent();
    }

    private void BuildTitle(RenderTreeBuilder builder)
    {
      if (Model.IsNewEntity)
      {
        builder.AddContent(0, MainStrings.MealCategoryEditDialog_TitleNew);
        return;
      }

      builder.AddContent(1, HtmlHelper.ToHtml(new[] { DataStrings.MealCategory, " - [ID ", Model.MealCategory.Id.ToString(), "]" }));
    }

    private void BuildContent(RenderTreeBuilder builder)
    {
      builder.OpenComponent<AsEditForm>(0);
      builder.AddAttribute(1, "Model", Model);
      builder.AddAttribute(2, "ChildContent", (RenderFragment)BuildFormContent);
      builder.CloseComponent();

      builder.OpenComponent<DefaultWindowButtons>(3);
      builder.AddAttribute(4, "OnClickOk", EventCallback.Factory.Create(this, new Action(ConfirmDialog)));
      builder.AddAttribute(5, "OnClickCancel", EventCallback.Factory.Create(this, new Action(CancelDialog)));
      builder.CloseComponent();
    }

    private void BuildFormContent(RenderTreeBuilder builder)
    {
      builder.OpenComponent<AsFluentValidator>(0);
      builder.AddComponentReferenceCapture(1, value => Validator = (AsFluentValidator)value);
      builder.CloseComponent();

      builder.OpenElement(2, "fieldset");
      builder.AddAttribute(3, "class", "as-meal-category-edit-dialog__form grid-form");

      builder.OpenElement(4, "div");
      builder.AddAttribute(5, "class", "as-meal-category-edit-dialog__name");
      builder.OpenComponent<AsTextBox>(6);
      builder.AddAttribute(7, "Id", IdProvider.GetId("name"));
      builder.AddAttribute(8, "Label", DataStrings.MealCategories_Name);
      builder.AddAttribute(9, "Validate", (Expression<Func<string>>)(() => Model.MealCategory.Name));
      builder.AddAttribute(10, "Value", Model.MealCategory.Name);
      builder.AddAttribute(11, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.MealCategory.Name = value));
      builder.CloseComponent();
      builder.CloseElement();

      builder.OpenElement(12, "div");
      builder.AddAttribute(13, "class", "as-meal-category-edit-dialog__placeholder");
      builder.OpenComponent<AsTextBox>(14);
      builder.AddAttribute(15, "MaxLength", (int?)1);
      builder.AddAttribute(16, "Label", DataStrings.MealCategories_Placeholder);
      builder.AddAttribute(17, "Validate", (Expression<Func<string>>)(() => Model.MealCategory.Placeholder));
      builder.AddAttribute(18, "Value", Model.MealCategory.Placeholder);
      builder.AddAttribute(19, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.MealCategory.Placeholder = value));
      builder.CloseComponent();
      builder.CloseElement();

      builder.CloseElement();
    }

    private async void ConfirmDialog()
    {
      if (await Validator.ValidateAsync() is false)
      {
        return;
      }

      var entity = Model.MealCategory;

      var errors = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(Zenrinia.Spa.State.RequestedOperationType.Processing,
        async () =>
        {
          entity = await MealCategoriesSharedStateService.SaveEntityAsync(entity);
        });

      if (errors is not null)
      {
        return;
      }

      CloseAndNotify(DialogClosedResult.Saved);
    }
    private void CancelDialog()
    {
      if (Validator.Context.IsModified())
      {
        AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() => CloseAndNotify(DialogClosedResult.Cancel));
      }
      else
      {
        CloseAndNotify(DialogClosedResult.Cancel);
      }
    }

    private void CloseAndNotify(DialogClosedResult result)
    {
      Hide();
      _closedCallback?.Invoke(result, Model.MealCategory);
    }
    private void Hide()
    {
      IsVisible = false;
      StateHasChanged();
    }

    public void Show(MealCategory2 mealCategory, Action<DialogClosedResult, MealCategory2> closedCallback = null)
    {
      _defaultFocuseSet = false;
      IdProvider.Reset();
      Model = new MealCategoryEditDialogModel(mealCategory);
      _closedCallback = closedCallback;
      IsVisible = true;
      StateHasChanged();
    }
  }
}
