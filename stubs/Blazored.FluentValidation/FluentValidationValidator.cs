// Stand-in for Blazored.FluentValidation's FluentValidationValidator: runs the FluentValidation validator of the form's
// model on the enclosing EditContext - the changed field on each change, the whole model on submit or when asked -
// and shows its errors as the form's validation messages.
using System.Collections;
using System.Reflection;
using System.Text.RegularExpressions;
using FluentValidation;
using FluentValidation.Results;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;

namespace Blazored.FluentValidation;

public class FluentValidationValidator : ComponentBase, IDisposable
{
    [CascadingParameter] private EditContext? CurrentEditContext { get; set; }
    [Inject] private IServiceProvider ServiceProvider { get; set; } = default!;

    /// <summary>True: the validator comes only from dependency injection; false: the model's assembly is searched too.</summary>
    [Parameter] public bool DisableAssemblyScanning { get; set; }

    private ValidationMessageStore? _messages;
    private EditContext? _subscribedContext;

    protected override void OnParametersSet()
    {
        if (CurrentEditContext == null)
        {
            throw new InvalidOperationException($"{nameof(FluentValidationValidator)} needs a cascading EditContext: put it inside an EditForm.");
        }
        if (ReferenceEquals(CurrentEditContext, _subscribedContext)) return;
        Unsubscribe();
        _subscribedContext = CurrentEditContext;
        _messages = new ValidationMessageStore(CurrentEditContext);
        CurrentEditContext.OnValidationRequested += HandleValidationRequested;
        CurrentEditContext.OnFieldChanged += HandleFieldChanged;
    }

    /// <summary>Validates the whole model and tells whether the form (this and any other validator) has no errors.</summary>
    public bool Validate() => CurrentEditContext!.Validate();

    /// <summary>Validates the whole model, asynchronous rules included; true when it has no errors.</summary>
    public async Task<bool> ValidateAsync()
    {
        var context = CurrentEditContext!;
        var result = await RunAsync(context.Model);
        Apply(context, result, null);
        return result.IsValid && !context.GetValidationMessages().Any();
    }

    private void HandleValidationRequested(object? sender, ValidationRequestedEventArgs e)
    {
        var context = CurrentEditContext!;
        Apply(context, Run(context), null);
    }

    private void HandleFieldChanged(object? sender, FieldChangedEventArgs e)
    {
        var context = CurrentEditContext!;
        Apply(context, Run(context), e.FieldIdentifier);
    }

    /// <summary>Runs the validator synchronously; a validator with asynchronous rules runs asynchronously and updates the form when done.</summary>
    private ValidationResult Run(EditContext context)
    {
        try
        {
            var validator = FindValidator(context.Model.GetType());
            return validator == null
                ? new ValidationResult()
                : validator.Validate(new ValidationContext<object>(context.Model));
        }
        catch (AsyncValidatorInvokedSynchronouslyException)
        {
            _ = InvokeAsync(async () => Apply(context, await RunAsync(context.Model), null));
            return new ValidationResult();
        }
    }

    private async Task<ValidationResult> RunAsync(object model)
    {
        var validator = FindValidator(model.GetType());
        return validator == null ? new ValidationResult() : await validator.ValidateAsync(new ValidationContext<object>(model));
    }

    /// <summary>Replaces the messages of one field (or of all fields) by the result's errors.</summary>
    private void Apply(EditContext context, ValidationResult result, FieldIdentifier? onlyField)
    {
        if (_messages == null) return;
        if (onlyField.HasValue) _messages.Clear(onlyField.Value);
        else _messages.Clear();
        foreach (var error in result.Errors)
        {
            var field = ToFieldIdentifier(context.Model, error.PropertyName);
            if (onlyField.HasValue && !field.Equals(onlyField.Value)) continue;
            _messages.Add(field, error.ErrorMessage);
        }
        context.NotifyValidationStateChanged();
    }

    private IValidator? FindValidator(Type modelType)
    {
        for (var type = modelType; type != null && type != typeof(object); type = type.BaseType)
        {
            if (ServiceProvider.GetService(typeof(IValidator<>).MakeGenericType(type)) is IValidator validator) return validator;
        }
        if (DisableAssemblyScanning) return null;
        var validatorType = modelType.Assembly.GetTypes().FirstOrDefault(type =>
            !type.IsAbstract && !type.IsGenericTypeDefinition && type.GetConstructor(Type.EmptyTypes) != null &&
            typeof(IValidator<>).MakeGenericType(modelType).IsAssignableFrom(type));
        return validatorType == null ? null : (IValidator)Activator.CreateInstance(validatorType)!;
    }

    /// <summary>The model object and property an error's path ("Address.Street", "Lines[2].Amount") points at.</summary>
    private static FieldIdentifier ToFieldIdentifier(object model, string propertyPath)
    {
        var parts = propertyPath.Split('.');
        object current = model;
        for (var i = 0; i < parts.Length - 1; i++)
        {
            var next = Step(current, parts[i]);
            if (next == null) return new FieldIdentifier(current, string.Join('.', parts.Skip(i)));
            current = next;
        }
        return new FieldIdentifier(current, parts[^1]);
    }

    private static object? Step(object target, string part)
    {
        var indexed = Regex.Match(part, @"^(\w+)\[(\d+)\]$");
        var name = indexed.Success ? indexed.Groups[1].Value : part;
        var value = target.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance)?.GetValue(target);
        if (!indexed.Success) return value;
        var index = int.Parse(indexed.Groups[2].Value);
        return value is IEnumerable items ? items.Cast<object>().ElementAtOrDefault(index) : null;
    }

    private void Unsubscribe()
    {
        if (_subscribedContext == null) return;
        _subscribedContext.OnValidationRequested -= HandleValidationRequested;
        _subscribedContext.OnFieldChanged -= HandleFieldChanged;
        _messages?.Clear();
        _subscribedContext = null;
    }

    public void Dispose() => Unsubscribe();
}
