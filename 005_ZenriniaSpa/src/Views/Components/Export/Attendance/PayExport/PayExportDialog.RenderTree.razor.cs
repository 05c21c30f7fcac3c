/*
 * Builds the dialog's markup only while IsVisible is true: a 700px modal, maximizable window with
 * a localized title, holding the pay export component and a button bar. The hosted component
 * receives the employee id filter set by Show and is captured into PayExportComponent so the OK
 * handler can call it. OK routes to ConfirmDialog and Close to CancelDialog. A checkbox bound to
 * CreateAsExportTask is placed in the button bar only while CanChangeCreateAsExportTask is true,
 * so a locked export-task mode shows no toggle.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Window;
namespace Zenrinia.Spa.Views.Components.Export.Attendance.PayExport;


public partial class PayExportDialog
{
	protected override void BuildRenderTree(RenderTreeBuilder __builder)
	{
		// When hidden, nothing is rendered, so the window and its export component leave the
		// render tree and are created again on the next Show.
		if ( IsVisible )
		{
			__builder.OpenComponent<AsWindowBase>(0);
			__builder.AddAttribute(1, "Width", "700px");
			__builder.AddAttribute(2, "IsModal", true);
			__builder.AddAttribute(3, "CssClass", "as-pay-export-dialog");
			__builder.AddAttribute(4, "IsVisible", IsVisible);
			__builder.AddAttribute(5, "ShowMaximize", true);
			__builder.AddAttribute(6, "Title", (RenderFragment)((__builder2) =>
			{
				__builder2.AddContent(7, MainStrings.PayExportDialog_Title);
			}));
			__builder.AddAttribute(8, "Content", (RenderFragment)((__builder2) =>
			{
				__builder2.OpenComponent<PayExportComponent>(9);
				__builder2.AddAttribute(10, "IdIncludeOnlyEmployees", IncludeOnlyIdEmployees);
				// The captured reference is assigned when the component is created; ConfirmDialog
				// calls through it, so OK relies on the window having rendered at least once.
				__builder2.AddComponentReferenceCapture(11, (__value) =>
				{
					PayExportComponent = (PayExportComponent)__value;
				});
				__builder2.CloseComponent();
				__builder2.AddMarkupContent(12, "\r\n\r\n            ");
				__builder2.OpenComponent<DefaultWindowButtons>(13);
				__builder2.AddAttribute(14, "OkLabel", MainStrings.PayExportDialog_OkButton);
				__builder2.AddAttribute(15, "CancelLabel", Zenrinia.Spa.Resources.AppStrings.Button_Close);
				__builder2.AddAttribute(16, "OkCssIcon", "fas fa-download");
				__builder2.AddAttribute(17, "OnClickOk", Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, ConfirmDialog));
				__builder2.AddAttribute(18, "OnClickCancel", Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, CancelDialog));
				__builder2.AddAttribute(19, "ChildContent", (RenderFragment)((__builder3) =>
				{
					// Hidden when Show was called with taskEnqueueOnly, which leaves
					// CreateAsExportTask forced to true.
					if ( CanChangeCreateAsExportTask )
					{
						__builder3.OpenElement(20, "div");
						__builder3.AddAttribute(21, "class", "as-pay-export-dialog__printing-task");
						__builder3.OpenComponent<Views.Bases.Controls.AsCheckBox>(22);
						__builder3.AddAttribute(23, "Id", IdProvider.GetId("export-task"));
						__builder3.AddAttribute(24, "Label", Zenrinia.Spa.Resources.AppStrings.Commons_EnqueueExportProcess);
						__builder3.AddAttribute(25, "Value", CreateAsExportTask);
						// Two-way binding: each checkbox change assigns CreateAsExportTask, which
						// ConfirmDialog then passes to the export call.
						__builder3.AddAttribute(26, "ValueChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => CreateAsExportTask = __value, CreateAsExportTask)));
						__builder3.CloseComponent();
						__builder3.CloseElement();
					}
				}));
				__builder2.CloseComponent();
			}));
			__builder.CloseComponent();
		}
	}
}
