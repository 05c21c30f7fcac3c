using Gallerio.Zenrinia.DomainModel.Attendance;
using Xunit;
using Zenrinia.Spa.Views.Components.Attendance.Timesheet.ResultEdit;

namespace Zenrinia.Tests.Spa
{
    // Timesheet result edit: a result needs a voice, and a zero value is refused unless "force zero" is set. The value is
    // checked in the unit of the chosen voice (days for an AsDays voice).
    public class ResultEditValidatorTests
    {
        private static ResultEditDialogModel Model(decimal value, bool forceZero)
        {
            var voice = new BaseVoice2 { Id = 7, Code = "FER", ComputingType = VoiceUnitType2.AsDays };
            var model = new ResultEditDialogModel(new CurrentResult2 { IdVoice = 7, ResultValue = value }, new[] { voice });
            model.ForceZeroResult = forceZero;
            return model;
        }

        [Fact]
        public void Zero_days_are_refused_unless_forced_and_a_voice_is_required()
        {
            var validator = new ResultEditDialogModelValidator();

            Assert.Equal(VoiceUnitType2.AsDays, Model(0m, false).SelectedVoiceType);
            Assert.False(validator.Validate(Model(0m, false)).IsValid);
            Assert.True(validator.Validate(Model(0m, true)).IsValid);
            Assert.True(validator.Validate(Model(1m, false)).IsValid);

            var noVoice = new ResultEditDialogModel(new CurrentResult2 { ResultValue = 60m }, new BaseVoice2[0]);
            Assert.False(validator.Validate(noVoice).IsValid);
        }
    }
}
