/*
 * Carries a chosen time profile id, its start date and a shift turnation number.
 */
using System;

namespace Gallerio.Zenrinia.Dto.Company
{
    public class SelectedTimeProfileDTO
    {
        public long IdTimeProfile { get; set; }
        public DateTime StartFrom { get; set; }
        public int ShiftTurnation { get; set; }
    }
}
