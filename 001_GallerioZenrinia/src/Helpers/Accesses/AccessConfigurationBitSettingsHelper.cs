/*
 * Exposes each access interval bit as a bool property over one AccessConfiguration2. Getters call
 * HasFlag and setters call SetFlag with the matching AccessIntervalBitSettings member. The helper
 * keeps no flag state of its own, and every write goes straight to the wrapped configuration.
 */
using Gallerio.Zenrinia.DomainModel.Accesses;
using Gallerio.Zenrinia.DomainModel.Accesses.SmartClock;

namespace Gallerio.Zenrinia.Helpers.Accesses
{
    public class AccessConfigurationBitSettingsHelper
    {
        /// <summary>
        /// Every property reads and writes through this one reference, which is assigned only in
        /// the constructor.
        /// </summary>
        private readonly AccessConfiguration2 _accessConfiguration;
#pragma warning disable 1591 // Commento XML mancante

        public AccessConfigurationBitSettingsHelper(AccessConfiguration2 accessConfiguration)
        {
            _accessConfiguration = accessConfiguration;
        }

        #region SmartClock
        /// <summary>
        /// Each property below follows the same pattern with its own AccessIntervalBitSettings
        /// member, so a new bit needs one more property that passes the new member to both HasFlag
        /// and SetFlag.
        /// </summary>
        public bool PinFlag
        {
            get { return _accessConfiguration.HasFlag(AccessIntervalBitSettings.Pin); }
            set { _accessConfiguration.SetFlag(AccessIntervalBitSettings.Pin, value); }
        }
        /// <summary>
        /// PinFlag and PinOnlyFlag are separate bits, and nothing here ties one to the other, so
        /// any rule between them must be kept by callers.
        /// </summary>
        public bool PinOnlyFlag
        {
            get { return _accessConfiguration.HasFlag(AccessIntervalBitSettings.PinOnly); }
            set { _accessConfiguration.SetFlag(AccessIntervalBitSettings.PinOnly, value); }
        }
        public bool HeadFlag
        {
            get { return _accessConfiguration.HasFlag(AccessIntervalBitSettings.Head); }
            set { _accessConfiguration.SetFlag(AccessIntervalBitSettings.Head, value); }
        }
        public bool FingerFlag
        {
            get { return _accessConfiguration.HasFlag(AccessIntervalBitSettings.Finger); }
            set { _accessConfiguration.SetFlag(AccessIntervalBitSettings.Finger, value); }
        }
        public bool AntEnFlag
        {
            get { return _accessConfiguration.HasFlag(AccessIntervalBitSettings.AntEn); }
            set { _accessConfiguration.SetFlag(AccessIntervalBitSettings.AntEn, value); }
        }
        public bool ModeFlag
        {
            get { return _accessConfiguration.HasFlag(AccessIntervalBitSettings.Mode); }
            set { _accessConfiguration.SetFlag(AccessIntervalBitSettings.Mode, value); }
        }
        public bool TouEnFlag
        {
            get { return _accessConfiguration.HasFlag(AccessIntervalBitSettings.TouEn); }
            set { _accessConfiguration.SetFlag(AccessIntervalBitSettings.TouEn, value); }
        }
        public bool MemEnFlag
        {
            get { return _accessConfiguration.HasFlag(AccessIntervalBitSettings.MemEn); }
            set { _accessConfiguration.SetFlag(AccessIntervalBitSettings.MemEn, value); }
        }
        public bool CntEnFlag
        {
            get { return _accessConfiguration.HasFlag(AccessIntervalBitSettings.CntEn); }
            set { _accessConfiguration.SetFlag(AccessIntervalBitSettings.CntEn, value); }
        }
        /// <summary>
        /// Rel1OnFlag and Rel2OnFlag are independent bits of the same configuration.
        /// </summary>
        public bool Rel1OnFlag
        {
            get { return _accessConfiguration.HasFlag(AccessIntervalBitSettings.Rel1On); }
            set { _accessConfiguration.SetFlag(AccessIntervalBitSettings.Rel1On, value); }
        }
        public bool Rel2OnFlag
        {
            get { return _accessConfiguration.HasFlag(AccessIntervalBitSettings.Rel2On); }
            set { _accessConfiguration.SetFlag(AccessIntervalBitSettings.Rel2On, value); }
        }
        #endregion SmartClock

#pragma warning restore 1591 // Commento XML mancante
    }
}
