
/*
 * Exposes one parameterless void call that updates the scope and cannot be awaited.
 */
namespace Zenrinia.Spa.Services.Application.Sentry;

public interface ISentrySupportService {

    void UpdateScope();
}
