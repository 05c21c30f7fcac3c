using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.DomainModel.HR;
using Gallerio.Zenrinia.Dto.Company;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Util;

namespace Zenrinia.Spa.Model.Companies.NotificationCenter;

/// <summary>
/// Model of the notification centre dialog: the company's notification settings, the sending times
/// and recipients being edited, and the due date notifications chosen for each user. The edited
/// lists are written back to the company and to the settings by the Update methods.
/// </summary>
public class NotificationCenterDialogModel
{
    public NotificationCenterDialogModel() : this(new Company2())
    {
    }

    public NotificationCenterDialogModel(Company2 company)
    {
        Company = company;

        foreach (var time in company.GetNotificationTimes())
        {
            AddSendingTime(time);
        }

        SortSendingTimes();

        foreach (var recipient in company.GetNotificationRecipients())
        {
            AddNotificationRecipient(recipient);
        }
    }

    public Company2 Company { get; }

    public IEnumerable<TypedValueLabelItem<NotificationFrequency2>> NotificationsFrequencies { get; } =
        UtilAppLocalization.GetEnumTranslationLabels<NotificationFrequency2>();

    public DateTime? SendingTimeToAdd { get; set; }

    /// <summary>
    /// The sending times as times of the zero date.
    /// </summary>
    public List<TypedValueLabelItem<DateTime>> SendingTimes { get; private set; } = new();

    public string NotificationRecipientToAdd { get; set; } = string.Empty;

    public List<ValueLabelItem> NotificationRecipients { get; private set; } = new();

    public string TestEmailRecipient { get; set; } = string.Empty;

    public IEnumerable<LongValueLabel> CompanyUsers { get; set; } = Enumerable.Empty<LongValueLabel>();

    public NotificationSettingsDTO NotificationSettings { get; set; } = new();

    public Dictionary<long, List<DueDateTypeForSearch>> DueDateTypesToNotifyByIdUser { get; } = new();

    /// <summary>
    /// One item per due date type; the dialog ticks the ones the selected user is notified of.
    /// </summary>
    public IEnumerable<ValueLabelItem> NotificationTypesForSelectedUser { get; } =
        UtilAppLocalization.GetEnumTranslationLabels<DueDateTypeForSearch>()
            .Select(o => new ValueLabelItem(o.Value, o.Label))
            .ToArray();

    /// <summary>
    /// A time already in the list is not added twice.
    /// </summary>
    public void AddSendingTime(TimeSpan time)
    {
        if (SendingTimes.Any(o => o.Value.TimeOfDay == time))
            return;

        SendingTimes.Add(new TypedValueLabelItem<DateTime>(UtilDateTime.ZeroDateTime.Add(time), UtilFormat.Time(time)));
    }

    public void DeleteSendingTime(TimeSpan time)
    {
        SendingTimes = SendingTimes.Where(o => o.Value.TimeOfDay != time).ToList();
    }

    public void SortSendingTimes()
    {
        SendingTimes = SendingTimes.OrderBy(o => o.Value).ToList();
    }

    public void AddNotificationRecipient(string recipient)
    {
        NotificationRecipients = NotificationRecipients.Append(new ValueLabelItem(recipient, recipient)).ToList();
    }

    public void DeleteNotificationRecipient(string recipient)
    {
        NotificationRecipients = NotificationRecipients.Where(o => (string)o.Value != recipient).ToList();
    }

    /// <summary>
    /// Writes the edited sending times and recipients into the company.
    /// </summary>
    public void UpdateCompanySettings()
    {
        Company.SetNotificationTimes(SendingTimes.Select(o => o.Value.TimeOfDay));
        Company.SetNotificationRecipients(NotificationRecipients.Select(o => (string)o.Value));
    }

    /// <summary>
    /// Writes, for each due date type, the users to notify of it into the settings.
    /// </summary>
    public void UpdateNotificationSettings()
    {
        var idUsersByDueDateType = DueDateTypesToNotifyByIdUser
            .SelectMany(o => o.Value.Select(dueDateType => (dueDateType, idUser: o.Key)))
            .GroupBy(o => o.dueDateType)
            .ToDictionary(o => o.Key, o => o.Select(x => x.idUser).Distinct());

        NotificationSettings.SetIdUsersToNotifyByDueDateValues(idUsersByDueDateType);
    }
}
