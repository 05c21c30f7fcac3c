/*
 * Copies the three clocking colour values from the gRPC GraphicSettingsDto into a new
 * GraphicSettingsDTO, unchanged; only this inbound direction exists.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.Dto.Application;
using Zenrinia.Grpc.Model.Application;

namespace Zenrinia.Grpc.Shared.Extensions.Dto.Application
{
    public static class GraphicSettingsExtensions
    {
        //Dto -> Entity
        public static GraphicSettingsDTO ToEntity(this GraphicSettingsDto dto)
        {
            var entity = new GraphicSettingsDTO();

            entity.ManualClockingColor = dto.ManualClockingColor;
            entity.ClockingWithCausalColor = dto.ClockingWithCausalColor;
            entity.ClockingWithJobColor = dto.ClockingWithJobColor;

            return entity;
        }
    }
}
