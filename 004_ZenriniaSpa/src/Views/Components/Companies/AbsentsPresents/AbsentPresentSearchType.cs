/*
 * Absents/presents search: both, absents only, or presents only.
 */
namespace Zenrinia.Spa.Views.Components.Companies.AbsentsPresents;

public enum AbsentPresentSearchType {
    Both,
        
    Absents,
        
    Presents
}
