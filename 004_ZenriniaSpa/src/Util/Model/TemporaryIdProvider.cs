/*
 * Generates decreasing ids: -1, -2 and so on by default. Given -5, it returns -5 first, because
 * the constructor stores the start plus one.
 */
namespace Zenrinia.Spa.Util.Model
{
    public class TemporaryIdProvider
    {
        private long _lastIdGenerated;

        public TemporaryIdProvider()
        {
        }

        public TemporaryIdProvider(long idFirstId)
        {
            _lastIdGenerated = idFirstId + 1;
        }

        public long GetNextId()
        {
            _lastIdGenerated--;
            return _lastIdGenerated;
        }
    }
}
