using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Docs;
using Zenrinia.Grpc.Model.Docs;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Docs
{
    public static class DocumentExtensions
    {
        //Dto -> Entity
        public static Document2 ToEntity(this DocumentDto dto)
        {
            var entity = new Document2();


            return entity;
        }

        //Entity -> Dto
        public static DocumentDto ToDto(this Document2 entity)
        {
            var dto = new DocumentDto();


            return dto;
        }
    }
}
