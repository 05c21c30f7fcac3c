/*
 * Holds one company's access configuration (point of control). It stores a description, an
 * external matching key, a comma-separated list of terminal ids and a long of
 * AccessIntervalBitSettings flags. GetTerminalIds turns the stored list into a distinct, trimmed
 * array. The flag methods read and write BitSettings by casting it to and from the enum. The
 * Smartclock pair works on the same field in the same way as SetFlag/HasFlag, so a flag set
 * through one pair is visible through the other.
 */
using System;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Accesses.SmartClock;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Accesses
{
    public class AccessConfiguration2 : BaseEntity
    {
        /// <summary>
        /// Id Company
        /// </summary>
        public long IdCompany { get; set; }
        public Company2 Company { get; set; }

        /// <summary>
        /// Campo de texto con la descripción -> se podría utilizar para indicar el tipo de acceso smartclock
        /// </summary>
        public string Description { get; set; } = String.Empty;
      
        /// <summary>
        /// Raw storage for AccessIntervalBitSettings flags; read and written only through the cast
        /// in the flag methods below.
        /// </summary>
        public long BitSettings { get; set; }

        /// <summary>
        /// To match with tasks and employees. CAN ONLY BE UNIQUE FOR ONE ACCESS CONFIGURATION!
        /// </summary>
        public string RelExt { get; set; } = String.Empty;

        /// <summary>
        /// Used to link terminals with this point of control
        /// Those are:
        /// 1. Terminal ids related to this access configuration (0 = not restricted.)
        /// 2. Active terminals without any assigned access configuration.
        /// Ids are separated with commas ie: '7,12,22,35,40'
        /// </summary>
        public string TerminalIds { get; set; } = String.Empty;
       
        public string[] GetTerminalIds()
        {
            // Null, empty or whitespace-only input gives an empty array instead of splitting.
            if (string.IsNullOrWhiteSpace(TerminalIds))
                return Array.Empty<string>();
            
            // Splits on commas, drops empty pieces, trims each piece and removes duplicates,
            // keeping first occurrences in order. For example, "7, 12,,7" gives ["7","12"].
            return TerminalIds.Split(new char[] {','}, StringSplitOptions.RemoveEmptyEntries)
                .Select(o => o.Trim()).Distinct().ToArray();
        }

        public void SetFlag(AccessIntervalBitSettings flag, bool active)
        {
            var value = (AccessIntervalBitSettings) BitSettings;
            if (active)
            {
                value |= flag;
            }
            else
            {
                // Bits are cleared only when every bit of flag is already set. A multi-bit flag
                // that is only partly set is left unchanged.
                if (HasFlag(flag))
                {
                    value &= ~flag;
                }
            }

            this.BitSettings = (long) value;
        }

        public bool HasFlag(AccessIntervalBitSettings flag)
        {
            var value = (AccessIntervalBitSettings) BitSettings;
            // True only when all bits of flag are set. For example, BitSettings 5 with a flag of
            // value 4 gives 5 & 4 = 4, which is true. A flag of value 0 always tests true.
            return (value & flag) == flag;
        }
        
        public void SetSmartclockFlag(AccessIntervalBitSettings flag, bool active)
        {
            var value = (AccessIntervalBitSettings) BitSettings;
            if (active)
            {
                value |= flag;
            }
            else
            {
                if (HasSmartclockFlag(flag))
                {
                    value &= ~flag;
                }
            }

            this.BitSettings = (long) value;
        }

        public bool HasSmartclockFlag(AccessIntervalBitSettings flag)
        {
            var value = (AccessIntervalBitSettings) BitSettings;
            return (value & flag) == flag;
        }
    }
}
