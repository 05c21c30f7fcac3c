/*
 * Pairs a companies group id with its qualifications in a positional record.
 */
using Gallerio.Zenrinia.DomainModel.Companies;

namespace Zenrinia.Spa.State.Companies.Data;

public record QualificationsStateData(long IdCompaniesGroup, IEnumerable<Qualification2> Qualifications);
