/*
 * Wraps an access configuration for its edit dialog; the parameterless constructor creates a fresh
 * entity, and both constructors build Flags around that same entity instance. IsNewEntity is true
 * while Id is zero, which the dialog can use to tell a new record from an existing one.
 */
using Gallerio.Zenrinia.DomainModel.Accesses;
using Gallerio.Zenrinia.Helpers.Accesses;

namespace Zenrinia.Spa.Views.Components.Accesses.AccessConfigurations;

public class AccessConfigurationEditDialogModel
{
    private readonly AccessConfiguration2 _accessConfiguration;

    public AccessConfigurationEditDialogModel()
    {
        _accessConfiguration = new AccessConfiguration2();
        Flags = new AccessConfigurationBitSettingsHelper(_accessConfiguration);
    }

    public AccessConfigurationEditDialogModel(AccessConfiguration2 accessConfiguration)
    {
        _accessConfiguration = accessConfiguration;
        Flags = new AccessConfigurationBitSettingsHelper(_accessConfiguration);
    }

    public AccessConfiguration2 AccessConfiguration => _accessConfiguration;

    public bool IsNewEntity => _accessConfiguration.Id == 0;

    /// <summary>
    /// Only settable during construction or an object initializer.
    /// </summary>
    public AccessConfigurationBitSettingsHelper Flags { get; init; }
}
