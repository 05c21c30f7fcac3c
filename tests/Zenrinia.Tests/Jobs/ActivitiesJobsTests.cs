using System;
using System.Linq;
using System.Threading.Tasks;
using Google.Protobuf.WellKnownTypes;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using Zenrinia.Grpc.Model.Attendance;
using Zenrinia.Grpc.Services.Attendance.WorkingDayAnomaly;
using Zenrinia.Spa.DataViews.Attendance;
using Zenrinia.Spa.Metadata.Attendance;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Components.Attendance.WorkingDayAnomalies;

namespace Zenrinia.Tests.Jobs
{
    // The Activities jobs (T1-T17 of shared/JOBS.md) of the administrator on the seeded "Demo Company": the screens'
    // own view models, facades and Rpc, as the screens call them when the user does the job.
    [Collection(StandInServerCollection.Name)]
    public class ActivitiesJobsTests(StandInServer server) : IClassFixture<StandInServer>
    {
        private async Task<IServiceProvider> SignInAsync(IServiceScope scope)
        {
            await server.SignInAsync(scope.ServiceProvider, "admin@demo", "admin");
            await server.SelectCompanyAsync(scope.ServiceProvider);
            return scope.ServiceProvider;
        }

        [Fact]
        public async Task T3_anomalies_are_listed_with_the_employees_names()
        {
            using var scope = server.Services.CreateScope();
            var services = await SignInAsync(scope);
            // What the back end's computation found for Giulia Bianchi (2).
            server.Store.Store(new WorkingDayAnomalyDataDto { IdEmployee = 2, Date = Timestamp.FromDateTime(new DateTime(2026, 3, 2, 0, 0, 0, DateTimeKind.Utc)),
                AnomalyType = WorkingDayAnomalyType.EvenClockings, AnomalyLevel = WorkingDayAnomalyLevel.Blocking });
            var screen = services.GetRequiredService<WorkingDayAnomaliesComponentViewModel>();
            await screen.InitAsync();
            screen.SearchFormModel.FromDate = screen.SearchFormModel.ToDate = new DateTime(2026, 3, 2);

            await screen.PerformSearchAsync([2]);

            var descriptor = new WorkingDayAnomalyDataViewDescriptor();
            descriptor.Build();
            var columns = new GridBaseHelper().BuildColumnsFromMetadata<WorkingDayAnomalyDataView>(descriptor.Fields);
            var row = Assert.Single(screen.DataItems);
            var cells = columns.Where(o => o.Visible).Select(o => typeof(WorkingDayAnomalyDataView).GetProperty(o.Field)!.GetValue(row)?.ToString());
            Assert.Equal([row.Id.ToString(), "Bianchi Giulia", row.Date.ToString(), "Even clockings", "Blocking"], cells);
        }
    }
}
