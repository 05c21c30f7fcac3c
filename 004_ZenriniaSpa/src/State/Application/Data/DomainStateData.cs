/*
 * Record wrapping a single Domain2 value as a piece of state data.
 */
using Gallerio.Zenrinia.DomainModel.Application;

namespace Zenrinia.Spa.State.Application.Data;

public record DomainStateData(Domain2 Domain);
