/*
 * Holds one employee's row in a monthly absence plan: a name, an id, and one text value plus one
 * description per day of the month, stored in two fixed 31-slot arrays. The Day01 to Day31
 * properties give named access to the day values. GetDay and SetDay reach the same values by a
 * 1-based month day. Both paths read and write the same array, so a value stored with SetDay(5, x)
 * is what Day05 returns.
 */
namespace Zenrinia.Spa.Model.Attendance.AbsencePlan;

public class AbsencePlanRowModel
{
    /// <summary>
    /// Slot 0 is day 1. Slots for days a month lacks, such as 31 in April, stay null unless set, as
    /// does any day never assigned.
    /// </summary>
    private readonly string[] _days = new string[31];
    /// <summary>
    /// Descriptions have no named properties; only GetDayDescription and SetDayDescription reach
    /// them.
    /// </summary>
    private readonly string[] _daysDescriptions = new string[31];

    public string EmployeeName { get; set; } = string.Empty;

    public long EmployeeId { get; set; }

    /// <summary>
    /// Each DayNN property maps to slot NN-1, so Day01 is _days[0] and Day31 is _days[30].
    /// </summary>
    public string Day01
    {
        get => _days[0];
        set => _days[0] = value;
    }

    public string Day02
    {
        get => _days[1];
        set => _days[1] = value;
    }

    public string Day03
    {
        get => _days[2];
        set => _days[2] = value;
    }

    public string Day04
    {
        get => _days[3];
        set => _days[3] = value;
    }

    public string Day05
    {
        get => _days[4];
        set => _days[4] = value;
    }

    public string Day06
    {
        get => _days[5];
        set => _days[5] = value;
    }

    public string Day07
    {
        get => _days[6];
        set => _days[6] = value;
    }

    public string Day08
    {
        get => _days[7];
        set => _days[7] = value;
    }

    public string Day09
    {
        get => _days[8];
        set => _days[8] = value;
    }

    public string Day10
    {
        get => _days[9];
        set => _days[9] = value;
    }

    public string Day11
    {
        get => _days[10];
        set => _days[10] = value;
    }

    public string Day12
    {
        get => _days[11];
        set => _days[11] = value;
    }

    public string Day13
    {
        get => _days[12];
        set => _days[12] = value;
    }

    public string Day14
    {
        get => _days[13];
        set => _days[13] = value;
    }

    public string Day15
    {
        get => _days[14];
        set => _days[14] = value;
    }

    public string Day16
    {
        get => _days[15];
        set => _days[15] = value;
    }

    public string Day17
    {
        get => _days[16];
        set => _days[16] = value;
    }

    public string Day18
    {
        get => _days[17];
        set => _days[17] = value;
    }

    public string Day19
    {
        get => _days[18];
        set => _days[18] = value;
    }

    public string Day20
    {
        get => _days[19];
        set => _days[19] = value;
    }

    public string Day21
    {
        get => _days[20];
        set => _days[20] = value;
    }

    public string Day22
    {
        get => _days[21];
        set => _days[21] = value;
    }

    public string Day23
    {
        get => _days[22];
        set => _days[22] = value;
    }

    public string Day24
    {
        get => _days[23];
        set => _days[23] = value;
    }

    public string Day25
    {
        get => _days[24];
        set => _days[24] = value;
    }

    public string Day26
    {
        get => _days[25];
        set => _days[25] = value;
    }

    public string Day27
    {
        get => _days[26];
        set => _days[26] = value;
    }

    public string Day28
    {
        get => _days[27];
        set => _days[27] = value;
    }

    public string Day29
    {
        get => _days[28];
        set => _days[28] = value;
    }

    public string Day30
    {
        get => _days[29];
        set => _days[29] = value;
    }

    public string Day31
    {
        get => _days[30];
        set => _days[30] = value;
    }

    /// <summary>
    /// monthDay is 1-based: GetDay(1) reads slot 0 and GetDay(31) reads slot 30. Passing 0, or any
    /// value above 31, throws IndexOutOfRangeException.
    /// </summary>
    public string GetDay (int monthDay) => _days[monthDay - 1];

    public void SetDay (int monthDay, string value) => _days[monthDay - 1] = value;


    /// <summary>
    /// Same 1-based mapping and range as GetDay, but over the separate description array.
    /// </summary>
    public string GetDayDescription (int monthDay) => _daysDescriptions[monthDay - 1];

    public void SetDayDescription (int monthDay, string value) => _daysDescriptions[monthDay - 1] = value;
}
