using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.HR;
using Gallerio.Zenrinia.Model;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using Zenrinia.Spa.DataViews.HR;
using Zenrinia.Spa.Rpc.Application.Attachments;
using Zenrinia.Spa.Rpc.Application.Data;
using Zenrinia.Spa.Rpc.HR.CompanyAssets;
using Zenrinia.Spa.Rpc.HR.CompanyHRConfigurations;
using Zenrinia.Spa.Rpc.HR.Courses;
using Zenrinia.Spa.Rpc.HR.DueDates;
using Zenrinia.Spa.Rpc.HR.EmployeeEventsCategories;
using Zenrinia.Spa.Rpc.HR.PaymentBatches;
using Zenrinia.Spa.Rpc.HR.ProtectionDevices;
using Zenrinia.Spa.Rpc.HR.SanitaryAttributes;
using Zenrinia.Spa.Rpc.HR.WorkRisks;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.HR;
using Zenrinia.Spa.ViewModels;
using Zenrinia.Spa.ViewModels.HR;
using Zenrinia.Spa.Views.Components.HR.CompanyAssets;
using Zenrinia.Spa.Views.Components.HR.Courses;
using Zenrinia.Spa.Views.Components.HR.DueDateTypes;
using Zenrinia.Spa.Views.Components.HR.EmployeeEventsCategories;
using Zenrinia.Spa.Views.Components.HR.ProtectionDevices;
using Zenrinia.Spa.Views.Components.HR.SanitaryAttributes;
using Zenrinia.Spa.Views.Components.HR.WorkRisks;

namespace Zenrinia.Tests.Jobs
{
    // The HR jobs (H1-H19 of shared/JOBS.md), behind the licence check: their screens' view models, state services
    // and Rpc driven directly, as the screens and dialogs call them, for the seeded "Demo Company".
    [Collection(StandInServerCollection.Name)]
    public class HRJobsTests(StandInServer server) : IClassFixture<StandInServer>
    {
        private async Task<IServiceProvider> SignInAsync(IServiceScope scope)
        {
            await server.SignInAsync(scope.ServiceProvider, "admin@demo", "admin");
            await server.SelectCompanyAsync(scope.ServiceProvider);
            return scope.ServiceProvider;
        }

        // A list screen as the user works it: the grid's view model loads its rows, Add gives an item with the
        // context's ids, the edit dialog saves it through the shared state, Edit saves the row changed, Copy saves
        // it again as a new row. Answers the rows the grid lists then.
        internal static async Task<(TEntity Edited, TEntity Copy, TView[] Listed)> AddEditCopyAsync<TViewModel, TView, TEntity, TState>(
            IServiceProvider services, Action<TEntity> fill, Action<TEntity> edit)
            where TViewModel : BaseSharedStateGridViewModel<TView, TEntity>
            where TView : class, IEntity
            where TEntity : IEntity, new()
            where TState : IEntitySharedStateServiceBase<TEntity>
        {
            var viewModel = services.GetRequiredService<TViewModel>();
            var state = services.GetRequiredService<TState>();
            await viewModel.LoadDataFromStateAsync();

            var item = viewModel.GetNewItemForEdit();
            fill(item);
            var saved = await state.SaveEntityAsync(item);
            var forEdit = viewModel.GetItemForEdit(saved.Id);
            edit(forEdit);
            var edited = await state.SaveEntityAsync(forEdit);
            var copy = await state.SaveEntityAsync(viewModel.GetItemAsCopy(saved.Id));

            return (edited, copy, viewModel.Data.DataItems.ToArray());
        }

        [Fact]
        public async Task H1_hr_configuration_keeps_its_values()
        {
            using (var scope = server.Services.CreateScope())
            {
                var services = await SignInAsync(scope);
                var state = services.GetRequiredService<CompanyHRConfigurationSharedStateService>();
                // As HrConfigurationEditDialog: the stored configuration, else a new one for the company.
                var config = (await state.GetEntitiesAsync()).FirstOrDefault() ?? new CompanyHRConfiguration { IdCompany = 1 };
                config.SetDueDatesUrgencySettings(new Dictionary<DueDateTypeForSearch, int> { [DueDateTypeForSearch.ContractTerm] = 45 });
                config.SetRequiredAuditingCommentsTargets(new Dictionary<AuditObjectType, string[]> { [AuditObjectType.Employee] = ["LastName"] });
                await state.SaveEntityAsync(config);
            }

            var stored = await server.Services.CreateScope().ServiceProvider.GetRequiredService<ICompanyHRConfigurationRpc>()
                .GetCompanyHRConfigurationAsync(1);

            Assert.Equal(45, stored.GetDueDatesUrgencySettings()[DueDateTypeForSearch.ContractTerm]);
            Assert.Equal(["LastName"], stored.GetRequiredAuditingCommentsTargets()[AuditObjectType.Employee]);
        }

        [Fact]
        public async Task H2_sanitary_attributes_added_edited_and_copied()
        {
            using var scope = server.Services.CreateScope();
            var services = await SignInAsync(scope);

            var (edited, copy, listed) = await AddEditCopyAsync<SanitaryAttributesComponentViewModel, SanitaryAttributeDataView, SanitaryAttribute2, SanitaryAttributesSharedStateService>(
                services, o => o.Name = "Audiometry", o => o.AttributeType = SanitaryAttributeType.Limitation);
            var stored = await services.GetRequiredService<ISanitaryAttributeRpc>().GetSanitaryAttributesAsync(1);

            Assert.Contains(stored, o => o.Id == edited.Id && o.Name == "Audiometry" && o.AttributeType == SanitaryAttributeType.Limitation);
            Assert.Contains(stored, o => o.Id == copy.Id && o.Id != edited.Id && o.Name.StartsWith("Audiometry "));
            Assert.Equal(2, listed.Count(o => o.Name.StartsWith("Audiometry")));
        }

        [Fact]
        public async Task H3_work_risks_added_edited_and_deleted()
        {
            using var scope = server.Services.CreateScope();
            var services = await SignInAsync(scope);

            var (edited, copy, listed) = await AddEditCopyAsync<WorkRisksComponentViewModel, WorkRiskDataView, WorkRisk2, WorkRisksSharedStateService>(
                services, o => o.Name = "Noise", o => o.Name = "Noise above 85 dB");
            await services.GetRequiredService<WorkRisksSharedStateService>().DeleteEntityAsync(copy.Id);
            var stored = await services.GetRequiredService<IWorkRiskRpc>().GetWorkRisksAsync(1);

            Assert.Equal(["Noise above 85 dB"], stored.Where(o => o.Name.StartsWith("Noise")).Select(o => o.Name));
            Assert.Contains(listed, o => o.Id == edited.Id && o.Name == "Noise above 85 dB");
        }

        // The device's attachment goes as UploadAttachmentsDialog sends it: upload data asked for the selected file,
        // its candidate saved once uploaded; AttachmentsManagementDialog then lists the device's files.
        [Fact]
        public async Task H4_protection_device_keeps_its_uploaded_attachment()
        {
            using var scope = server.Services.CreateScope();
            var services = await SignInAsync(scope);
            var attachmentRpc = services.GetRequiredService<IAttachmentRpc>();

            var (edited, _, _) = await AddEditCopyAsync<ProtectionDevicesComponentViewModel, ProtectionDeviceDataView, ProtectionDevice2, ProtectionDevicesSharedStateService>(
                services, o => o.Name = "Ear plugs", o => o.Name = "Ear plugs EN 352");
            var uploadArgs = new GetAttachmentsUploadDataArgs { IdCompany = 1, AttachmentStoreKey = edited.Id.ToString(), TargetType = AttachmentTargetType.EmployeeProtectionDevice };
            uploadArgs.Files.Add(new UploadFileDto { FileName = "sheet.pdf", FileSize = 4 });
            var uploadData = Assert.Single((await attachmentRpc.GetAttachmentsUploadDataAsync(uploadArgs)).AttachmentsData);
            await attachmentRpc.SaveAttachmentAsync(uploadData.AttachmentCandidate);

            var listed = await attachmentRpc.GetAttachmentsByStoreKeyAndTargetTypeAsync(1, edited.Id.ToString(), AttachmentTargetType.EmployeeProtectionDevice);

            Assert.Equal("Ear plugs EN 352", (await services.GetRequiredService<IProtectionDeviceRpc>().GetProtectionDeviceAsync(edited.Id)).Name);
            Assert.Equal(["sheet.pdf"], listed.Select(o => o.SourceFileName));
        }

        [Fact]
        public async Task H5_courses_added_and_edited()
        {
            using var scope = server.Services.CreateScope();
            var services = await SignInAsync(scope);

            var (edited, copy, _) = await AddEditCopyAsync<CoursesComponentViewModel, CourseDataView, Course2, CoursesSharedStateService>(
                services, o => { o.Code = "FS1"; o.Name = "Fire safety"; o.ValidityYears = 5; o.Minutes = 240; }, o => o.ValidityYears = 3);
            var stored = await services.GetRequiredService<ICourseRpc>().GetCoursesAsync(1);

            Assert.Contains(stored, o => o.Id == edited.Id && o.Name == "Fire safety" && o.ValidityYears == 3 && o.Minutes == 240);
            Assert.Contains(stored, o => o.Id == copy.Id && o.Code == "FS1" && o.ValidityYears == 3);
        }

        [Fact]
        public async Task H6_employee_event_categories_added_and_edited()
        {
            using var scope = server.Services.CreateScope();
            var services = await SignInAsync(scope);

            var (edited, copy, _) = await AddEditCopyAsync<EmployeeEventsCategoriesComponentViewModel, EmployeeEventsCategoryDataView, EmployeeEventsCategory2, EmployeeEventsCategoriesSharedStateService>(
                services, o => o.Name = "Warnings", o => o.OnlyAuthorizedUsers = true);
            var stored = await services.GetRequiredService<IEmployeeEventsCategoryRpc>().GetEmployeeEventsCategoriesAsync(1);

            Assert.Contains(stored, o => o.Id == edited.Id && o.Name == "Warnings" && o.OnlyAuthorizedUsers);
            Assert.Contains(stored, o => o.Id == copy.Id && o.Id != edited.Id);
        }

        [Fact]
        public async Task H7_due_date_types_added_and_edited()
        {
            using var scope = server.Services.CreateScope();
            var services = await SignInAsync(scope);

            var (edited, _, listed) = await AddEditCopyAsync<DueDateTypesComponentViewModel, DueDateTypeDataView, DueDateType, DueDateTypesSharedStateService>(
                services, o => o.Name = "Visa", o => o.Name = "Work visa");
            var stored = await services.GetRequiredService<IDueDateTypeRpc>().GetDueDateTypesAsync(1);

            Assert.Contains(stored, o => o.Id == edited.Id && o.Name == "Work visa");
            Assert.Contains(listed, o => o.Id == edited.Id && o.Name == "Work visa");
        }

        [Fact]
        public async Task H8_company_assets_added_and_assigned()
        {
            using var scope = server.Services.CreateScope();
            var services = await SignInAsync(scope);

            var (edited, copy, _) = await AddEditCopyAsync<CompanyAssetsComponentViewModel, CompanyAssetDataView, CompanyAsset2, CompanyAssetsSharedStateService>(
                services, o => { o.Code = "LAP-1"; o.Name = "Laptop"; }, o => o.IdAssignedEmployee = 2);
            var stored = await services.GetRequiredService<ICompanyAssetRpc>().GetCompanyAssetsAsync(1);

            Assert.Contains(stored, o => o.Id == edited.Id && o.Code == "LAP-1" && o.IdAssignedEmployee == 2);
            Assert.Contains(stored, o => o.Id == copy.Id && o.Name.StartsWith("Laptop "));
        }
    }
}
