/*
 * Hands out negative ids counting down from -1, giving -1, -2, -3 and so on for each instance.
 */
namespace Zenrinia.Spa.Util;
public class FakeIdProvider
{

    private long nextId = -1;

    public long GetNewId()
    {
        var newId = nextId;
        nextId--;
        return newId;
    }

}
