/*
 * Wraps a FluentValidationValidator so a parent can run form validation on demand. It renders the
 * validator inside the cascaded EditContext with assembly scanning turned off, captures a
 * reference to it, and Validate and ValidateAsync forward to that reference.
 */
using Blazored.FluentValidation;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;

namespace Zenrinia.Spa.Views.Bases.Validation;

public class AsFluentValidator : ComponentBase
{
	[CascadingParameter] private EditContext EditContext { get; set; } = null!;
	
	private FluentValidationValidator? FluentValidator { get; set; }

	public EditContext Context => EditContext;

	public async Task<bool> ValidateAsync()
	{
		return await FluentValidator!.ValidateAsync();
	}

	public bool Validate()
	{
		return FluentValidator!.Validate();
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<FluentValidationValidator>(0);
		builder.AddAttribute(1, "DisableAssemblyScanning", true);
		// The reference is assigned only when this component first renders, so Validate and
		// ValidateAsync must not be called before that.
		builder.AddComponentReferenceCapture(2, component => FluentValidator = (FluentValidationValidator)component);
		builder.CloseComponent();
	}
}
