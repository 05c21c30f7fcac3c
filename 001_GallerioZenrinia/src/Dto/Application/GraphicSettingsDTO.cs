/*
 * Carries three optional colour strings for manual clockings, clockings with a causal and
 * clockings with a job.
 */
namespace Gallerio.Zenrinia.Dto.Application
{
    public class GraphicSettingsDTO
    {
        public string? ManualClockingColor { get; set; }
        public string? ClockingWithCausalColor { get; set; }
        public string? ClockingWithJobColor { get; set; }
    }
}
