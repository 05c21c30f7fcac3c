/*
 * Pairs a companies-group id with expense causals keyed by id; the map and its values may be null.
 */
using Gallerio.Zenrinia.DomainModel.Jobs;

namespace Zenrinia.Spa.State.JobsAndExpenses.Data;

public record ExpenseCausalsStateData(long IdCompaniesGroup,
                                      Dictionary<long, ExpenseCausal2?>? ExpenseCausals);
