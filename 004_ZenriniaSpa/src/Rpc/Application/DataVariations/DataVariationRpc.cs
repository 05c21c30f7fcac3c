/*
 * Sends a data-variation search to the gRPC service and reshapes the reply into a
 * SearchDataVariationsResult. Each optional single filter becomes a repeated request field that
 * holds zero or one entry. The object descriptions in the reply are regrouped into a lookup keyed
 * first by object type and then by object id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Google.Protobuf.WellKnownTypes;
using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Grpc.Services.Application.DataVariations;
using Zenrinia.Grpc.Shared.Extensions;
using Zenrinia.Grpc.Shared.Extensions.Model.Application;
using Zenrinia.Spa.Rpc.Application.Data;

namespace Zenrinia.Spa.Rpc.Application.DataVariations
{
   public class DataVariationRpc : IDataVariationRpc
   {
      private readonly DataVariationGrpcService.DataVariationGrpcServiceClient _dataVariationClient;

      public DataVariationRpc(DataVariationGrpcService.DataVariationGrpcServiceClient dataVariationClient)
         => _dataVariationClient = dataVariationClient;

      public async Task<SearchDataVariationsResult> SearchDataVariationsAsync(SearchDataVariationsArgs args)
      {
         var request = new SearchDataVariationsRequest
         {
            FromDate = args.FromDate.AsTimestampNoUtc(),
            IdCompaniesGroup = args.IdCompaniesGroup,
            IdCompany = args.IdCompany,
            IdUser = args.IdUser,
            UntilDate = args.UntilDate.AsTimestampNoUtc(),
         };
         // Employee ids are copied in order, and an empty sequence leaves the field empty.
         request.IdEmployees.AddRange(args.IdEmployees);
         // A null value adds nothing, so the list stays empty, and a set value is cast by number
         // to the gRPC enum.
         if (args.SelectObjectType.HasValue)
            request.SelectObjectTypes.Add((Zenrinia.Grpc.Model.Application.AuditObjectType)args.SelectObjectType.Value);
         if (args.VariationType.HasValue)
            request.VariationTypes.Add((Zenrinia.Grpc.Model.Application.AuditVariationType)args.VariationType.Value);
         
         var response = await _dataVariationClient.SearchDataVariationsAsync(request);
         
         // GroupBy makes the type keys unique, but the inner ToDictionary throws ArgumentException
         // if one type lists the same IdObject twice. For example, two descriptions for id 7 under
         // the same type fail the whole call.
         var result = new SearchDataVariationsResult()
         {
            DataVariations = response.DataVariations.ToEntities(),
            ObjectDescriptionByTypeAndVariation = response.ObjectsDescriptions.GroupBy(o => (AuditObjectType)o.ObjectType)
               .ToDictionary(o => o.Key, o => o.ToDictionary(desc => desc.IdObject, desc => desc.Description))
         };

         return result;
      }
   }
}
