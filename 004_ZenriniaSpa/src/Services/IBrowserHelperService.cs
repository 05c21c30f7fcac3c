namespace Zenrinia.Spa.Services;

/// <summary>
/// Agrupa a funciones de ayuda para peticiones al navegador.
/// </summary>
public class IBrowserHelperService
{

}
