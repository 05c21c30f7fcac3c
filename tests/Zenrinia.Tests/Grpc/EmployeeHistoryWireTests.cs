using System;
using Gallerio.Zenrinia.DomainModel.Companies;
using Google.Protobuf;
using Xunit;
using Zenrinia.Grpc.Model.Companies;
using Zenrinia.Grpc.Shared.Extensions.Model.Companies;

namespace Zenrinia.Tests.Grpc
{
    // An employee history record crosses the wire as EmployeeHistoryDto: amounts as GrpcDecimal,
    // calendar dates as NoUtc timestamps. Both must come back unchanged after serialization.
    public class EmployeeHistoryWireTests
    {
        [Fact]
        public void Amounts_and_dates_survive_the_round_trip_through_the_wire_message()
        {
            var entity = new EmployeeHistory2
            {
                GrossSalary = 2345.67m,
                HourlyCost = -0.125m,
                BirthDate = new DateTime(1980, 5, 17),
                HiringDate = new DateTime(2021, 3, 1)
            };

            byte[] wire = entity.ToDto().ToByteArray();
            EmployeeHistory2 back = EmployeeHistoryDto.Parser.ParseFrom(wire).ToEntity();

            Assert.Equal(2345.67m, back.GrossSalary);
            Assert.Equal(-0.125m, back.HourlyCost);
            Assert.Equal(new DateTime(1980, 5, 17), back.BirthDate);
            Assert.Equal(new DateTime(2021, 3, 1), back.HiringDate);
        }
    }
}
