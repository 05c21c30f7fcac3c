/*
 * Grid settings menu actions, covering column setup and saving, deleting or choosing
 * configurations.
 */
using JetBrains.Annotations;

namespace Zenrinia.Spa.Views.Bases.Grid;

[PublicAPI]
internal enum GridBaseSettingsMenuItemType {
    ConfigureColumns,
    ConfigurationSave,
    ConfigurationSaveAs,
    ConfigurationDelete,
    DefaultConfiguration,
    CustomConfiguration
}
