using Gallerio.Zenrinia.DomainModel.Recalculations;
using Xunit;

namespace Zenrinia.Tests.Domain
{
    // A recalculation action's copy processes in the same direction as the action it was made from.
    public class RecalculationActionCloneTests
    {
        [Fact]
        public void Clone_keeps_backwards_processing()
        {
            var action = new RecalculationAction2 { Id = 4, Description = "Night bonus", Priority = 1, ProcessBackwards = true };

            Assert.True(action.Clone().ProcessBackwards);
        }
    }
}
