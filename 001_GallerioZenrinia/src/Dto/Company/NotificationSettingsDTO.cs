/*
 * Stores, per due date type, the ids of users to notify, packed into one string. The setter turns
 * each enum key into invariant integer text and each id list into comma-joined text before
 * UtilSimpleSerializer packs the dictionary; the getter reverses these steps.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.Dto.Company
{
    public class NotificationSettingsDTO
    {
        public string IdUsersToNotifyByDueDate { get; set; } = null!;

        public void SetIdUsersToNotifyByDueDateValues(Dictionary<DueDateTypeForSearch, IEnumerable<long>> dic)
        {
            // Example: a key whose value is 3 with ids 12 and 40 becomes the entry "3" mapped to
            // "12,40", and an empty id list becomes an empty string.
            var d = dic.ToDictionary(
                o => ((int)o.Key).ToString(CultureInfo.InvariantCulture),
                o => string.Join(',', o.Value)
                );

            IdUsersToNotifyByDueDate = UtilSimpleSerializer.DictionaryToSimpleString(d);
        }
        public Dictionary<DueDateTypeForSearch, long[]> GetIdUsersToNotifyByDueDateValues()
        {
            var d = UtilSimpleSerializer.DictionaryFromSimpleString(this.IdUsersToNotifyByDueDate);

            var dic = new Dictionary<DueDateTypeForSearch, long[]>();

            foreach (var kp in d)
            {
                // Entries whose key is not an integer, or not a defined DueDateTypeForSearch
                // value, are dropped. Ids that do not parse as long are skipped, and empty pieces
                // such as those from doubled commas are removed.
                if (
                    int.TryParse(kp.Key, out int k)
                    && System.Enum.IsDefined(typeof(DueDateTypeForSearch), k)
                    )
                {
                    var arr = kp.Value.AsString().Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);

                    var l = new List<long>();
                    foreach (var a in arr)
                    {
                        if (long.TryParse(a, out long i))
                            l.Add(i);
                    }

                    dic.Add((DueDateTypeForSearch)k, l.ToArray());
                }
            }

            return dic;
        }
    }
}
