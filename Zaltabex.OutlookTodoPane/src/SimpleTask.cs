/*
 * Holds a snapshot of one task or flagged item's identity, timing and progress, plus its folder's
 * display color. The constructor stores the given values, may replace the subject of mail items
 * with one looked up through OutlookHelper, then fixes a hash code from most fields. Any exception
 * along the way is logged instead of thrown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Zaltabex.OutlookTodoPane
{
    public class SimpleTask
    {
        private int hashCode;

        public string StoreID { get; set; }
        public string FolderID { get; set; }
        public string EntryID { get; protected set; }
        public string Subject { get; protected set; }
        public DateTime? CreationTime { get; protected set; }
        public DateTime? LastModificationTime { get; protected set; }
        public string MessageClass { get; protected set; }

        public DateTime? DueDate { get; protected set; }
        public double? PercentComplete { get; protected set; }
        public bool? IsRecurring { get; protected set; }
        public string Categories { get; protected set; }

        public Color FolderColor { get; protected set; }

        /// <summary>
        /// If a step throws, the object is still returned with the fields set so far and a hash
        /// code of zero.
        /// </summary>
        public SimpleTask(Color folderColor, string storeId, string folderId, string id, string subject, DateTime? creationTime, DateTime? lastModification, string msgClass, DateTime? dueDate, double? percentCompleted, bool? isRecurring, string categories)
        {
            try
            {
                FolderColor = folderColor;

                StoreID = storeId;
                FolderID = folderId;
                EntryID = id;

                MessageClass = msgClass;
                // Subject must be set before EnsureSubject, which may overwrite it. MessageClass,
                // EntryID and StoreID must already be set because the lookup reads them.
                Subject = subject;

                EnsureSubject();
            
                CreationTime = creationTime;
                LastModificationTime = lastModification;
                MessageClass = msgClass;
                DueDate = dueDate;
                PercentComplete = percentCompleted;
                IsRecurring = isRecurring;
                Categories = categories;
                hashCode = ConstructHashCode();
            }
            catch (Exception ex)
            {
                ErrorLogger.Log(ex);
            }
        }

        /// <summary>
        /// Acts only for the message class "IPM.Note". A null or empty lookup result keeps the
        /// subject passed in.
        /// </summary>
        private void EnsureSubject()
        {
            if (this.MessageClass == "IPM.Note")
            {
                var subject = OutlookHelper.GetEmailTaskSubject(this.MessageClass, this.EntryID, this.StoreID);

                if (!String.IsNullOrEmpty(subject))
                {
                    this.Subject = subject;
                }
            }
        }

        /// <summary>
        /// Runs once at construction, so later changes to StoreID or FolderID through their public
        /// setters do not change the hash. FolderColor and Categories are left out. A missing
        /// PercentComplete hashes like 0 and a missing IsRecurring like false.
        /// </summary>
        private int ConstructHashCode()
        {
            // Like the other parts, a null id hashes as a blank.
            return (StoreID??" ").GetHashCode() ^ (FolderID??" ").GetHashCode() ^ (EntryID??" ").GetHashCode() ^ (Subject??" ").GetHashCode() ^ (CreationTime??DateTime.MinValue).GetHashCode() ^ (LastModificationTime??DateTime.MinValue).GetHashCode()
                ^ (MessageClass??" ").GetHashCode() ^ (DueDate??DateTime.MinValue).GetHashCode() ^ PercentComplete.GetValueOrDefault().GetHashCode() ^ IsRecurring.GetValueOrDefault().GetHashCode();
        }

        public override int GetHashCode()
        {
            return hashCode;
        }
    }
}
