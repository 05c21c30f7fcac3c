using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.Util;
using Xunit;

namespace Zenrinia.Tests.Domain
{
    // Drop-down lists show enum values through their ApplicationStrings label; the trailing '2' of
    // the OEM enum names is dropped to find the key.
    public class EnumLabelTests
    {
        [Fact]
        public void GetEnumLabel_reads_the_resource_text_of_the_enum_without_its_trailing_2()
        {
            string label = UtilLocalization.GetEnumLabel(AbsenceProofType2.CompleteFlexible);

            Assert.Equal("Complete flexible", label);
        }
    }
}
