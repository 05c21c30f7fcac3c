/*
 * Holds three text levels of an employee category, each defaulting to an empty string.
 */
namespace Zenrinia.Spa.State.Companies.Data;

public record EmployeeCategory3Levels
{
    public string Level3 { get; set; } = string.Empty;

    public string Level2 { get; set; } = string.Empty;

    public string Level1 { get; set; } = string.Empty;
}
