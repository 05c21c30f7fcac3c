/*
 * Record pairing a companies-group id with attachment categories keyed by long.
 */
using Gallerio.Zenrinia.DomainModel.Application;

namespace Zenrinia.Spa.State.Application.Data;

public record AttachmentCategoriesStateData(long IdCompaniesGroup, Dictionary<long, AttachmentCategory> AttachmentCategories);
