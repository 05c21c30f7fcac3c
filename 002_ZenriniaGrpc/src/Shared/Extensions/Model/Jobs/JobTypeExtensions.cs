/*
 * Converts job types between JobTypeDto and the JobType2 entity by copying the id, company id and
 * name unchanged. Unlike JobExtensions, the collection methods return deferred Select sequences.
 */
using Gallerio.Zenrinia.DomainModel.Jobs;
using Zenrinia.Grpc.Model.Jobs;
using System.Collections.Generic;
using System.Linq;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Jobs
{
    public static class JobTypeExtensions
    {
        //Dto -> Entity
        public static JobType2 ToEntity(this JobTypeDto dto)
        {
            var entity = new JobType2();

            entity.Id = dto.Id;         
            entity.IdCompany = dto.IdCompany;
            entity.Name = dto.Name;

            return entity;           
        }

        //Entity -> Dto
        public static JobTypeDto ToDto(this JobType2 entity)
        {
            var dto = new JobTypeDto();

            dto.Id = entity.Id;
            dto.IdCompany = entity.IdCompany;
            dto.Name = entity.Name;

            return dto;
        }

        //Entity -> Dto
        public static IEnumerable<JobTypeDto> ToDtos(this IEnumerable<JobType2> entities)
        {
            // Without ToArray, conversion runs lazily on each enumeration and produces new DTO
            // instances every time. Reference comparisons between two enumerations of the result
            // therefore never match.
            return entities
                .Select(o => o.ToDto());
        }

        public static IEnumerable<JobType2> ToEntities(this IEnumerable<JobTypeDto> entities)
        {
            return entities
                .Select(o => o.ToEntity());
        }        
    }
}
