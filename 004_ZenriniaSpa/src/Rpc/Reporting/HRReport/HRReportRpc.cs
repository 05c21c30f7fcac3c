/*
 * Wraps the HR reporting gRPC client. Each method builds a request from a company id plus ids or
 * dates, awaits the matching call on the shared client, and converts the response result with
 * ToEntity. Id lists are added with AddRange after the initializer, and all dates pass through
 * AsTimestampNoUtc.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Google.Protobuf.WellKnownTypes;
using Gallerio.Zenrinia.Data.Reporting;
using Zenrinia.Grpc.Services.Reporting.HRReport;
using Zenrinia.Grpc.Shared.Extensions;
using Zenrinia.Grpc.Shared.Extensions.Dto.Reporting;
using static Zenrinia.Grpc.Services.Reporting.HRReport.HRReportGrpcService;

namespace Zenrinia.Spa.Rpc.Reporting.HRReport {
  public class HRReportRpc : IHRReportRpc {
    private readonly HRReportGrpcServiceClient _hrReportClient;

    public HRReportRpc(HRReportGrpcServiceClient hrReportClient) {
      _hrReportClient = hrReportClient;
    }

    public async Task<ReportCreationResult> PrintCoursesEmployeesReportAsync(long idCompany,
      IEnumerable<long> idCourseTypes) {
      var request = new PrintCoursesEmployeesReportRequest() {
        IdCompany = idCompany
      };
      // The parameter is named idCourseTypes, but its ids fill the request's IdCourses list.
      request.IdCourses.AddRange(idCourseTypes);
      var response = await _hrReportClient.PrintCoursesEmployeesReportAsync(request);
      return response.Result.ToEntity();
    }


    public async Task<ReportCreationResult> PrintCoursesPerformedReportAsync(long idCompany, DateTime fromDate,
      DateTime toDate) {
      // The from and to dates are required here, unlike the nullable delivery bounds below, and
      // they are sent with no check on their order.
      var request = new PrintCoursesPerformedReportRequest() {
        IdCompany = idCompany,
        FromDate = fromDate.AsTimestampNoUtc(),
        ToDate = toDate.AsTimestampNoUtc(),
      };
      var response = await _hrReportClient.PrintCoursesPerformedReportAsync(request);
      return response.Result.ToEntity();
    }


    public async Task<ReportCreationResult> PrintEmployeesCoursesReportAsync(long idCompany,
      IEnumerable<long> idEmployees) {
      var request = new PrintEmployeesCoursesReportRequest() {
        IdCompany = idCompany
      };
      request.IdEmployees.AddRange(idEmployees);
      var response = await _hrReportClient.PrintEmployeesCoursesReportAsync(request);
      return response.Result.ToEntity();
    }

    public async Task<ReportCreationResult> PrintProtectionDevicesDeliveryReportAsync(long idCompany,
      IEnumerable<long> idEmployees,
      DateTime? fromDeliveryDate, DateTime? toDeliveryDate) {
      // Each optional date is sent as a flag plus a date. For example, a null fromDeliveryDate and
      // a toDeliveryDate of d give LimitFromDeliveryDate false, FromDeliveryDate 1 January 2000,
      // LimitToDeliveryDate true and ToDeliveryDate d. The flags, not the dates, tell whether each
      // bound was given.
      DateTime defaultValue = new DateTime(2000, 1, 1);
      var request = new PrintProtectionDevicesDeliveryReportRequest() {
        IdCompany = idCompany,
        LimitFromDeliveryDate = fromDeliveryDate.HasValue,
        LimitToDeliveryDate = toDeliveryDate.HasValue,
        FromDeliveryDate = fromDeliveryDate.GetValueOrDefault(defaultValue).AsTimestampNoUtc(),
        ToDeliveryDate = toDeliveryDate.GetValueOrDefault(defaultValue).AsTimestampNoUtc(),
      };

      request.IdEmployees.AddRange(idEmployees);

      var response = await _hrReportClient.PrintProtectionDevicesDeliveryReportAsync(request);
      return response.Result.ToEntity();
    }
  }
}
