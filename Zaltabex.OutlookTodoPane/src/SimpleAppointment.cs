using System;
using Microsoft.Office.Interop.Outlook;

namespace Zaltabex.OutlookTodoPane
{
    /// <summary>
    /// Copy of an Outlook appointment's values, so the pane holds no live Outlook objects.
    /// </summary>
    public class SimpleAppointment : ICloneable
    {
        /// <summary>
        /// Computed once at construction over all values, so two loads of the same data give the
        /// same hash and OutlookHelper.CheckForEquality sees any change.
        /// </summary>
        private int hashCode;

        public string Oid { get; protected set; }
        public string StoreID { get; protected set; }
        public string FolderID { get; protected set; }
        public DateTime Start { get; protected set; }
        public DateTime End { get; protected set; }
        /// <summary>
        /// Day under which the item is listed; the per-day copies of a multi-day item change only
        /// this.
        /// </summary>
        public DateTime VirtualStart { get; set; }
        public string Subject { get; protected set; }
        public string BodyText { get; protected set; }
        public string Location { get; protected set; }
        public OlBusyStatus BusyStatus { get; protected set; }
        public string Categories { get; protected set; }
        public bool IsAllDay { get; protected set; }
        public bool IsRecurring { get; protected set; }

        public SimpleAppointment(string storeId, string folderId, DateTime start, DateTime end, string subject, string bodyText, string location, OlBusyStatus busyStatus, string categories, bool isAllDay, bool isRecurring, string entryId)
        {
            StoreID = storeId;
            FolderID = folderId;
            Start = start;
            End = end;
            VirtualStart = start;
            Subject = subject;
            BodyText = bodyText;
            Location = location;
            BusyStatus = busyStatus;
            Categories = categories;
            IsAllDay = isAllDay;
            IsRecurring = isRecurring;
            Oid = entryId;
            hashCode = ConstructHashCode();
        }

        private int ConstructHashCode()
        {
            unchecked
            {
                int hash = 17;
                foreach (object value in new object[] { Oid, StoreID, FolderID, Start, End, Subject, BodyText, Location, BusyStatus, Categories, IsAllDay, IsRecurring })
                {
                    hash = hash * 31 + (value?.GetHashCode() ?? 0);
                }
                return hash;
            }
        }

        public object Clone()
        {
            return MemberwiseClone();
        }

        public override int GetHashCode()
        {
            return hashCode;
        }
    }
}
