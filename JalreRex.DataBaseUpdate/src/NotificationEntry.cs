/*
 * Carries one notification's data: an icon index, source and target version strings and a status
 * message, each stored exactly as given with no validation.
 */
using System;

namespace JalreRex.DataBaseUpdate
{
    public class NotificationEntry
    {
        /// <summary>
        /// Zero until assigned; nothing here checks it against a range of icons.
        /// </summary>
        private int iconIndex;
        private string sourceVersion;
        private string targetVersion;
        private string messageStatus;

        /// <summary>
        /// Icon Index
        /// </summary>
        public int IconIndex
         {
             get { return iconIndex; }
             set { iconIndex = value; }
         }

        /// <summary>
        /// Source Project Version
        /// </summary>
        public string SourceVersion
        {
            get { return sourceVersion; }
            set { sourceVersion = value; }
        }

        /// <summary>
        /// Target project version
        /// </summary>
        public string TargetVersion
        {
            get { return targetVersion; }
            set { targetVersion = value; }
        }

        /// <summary>
        /// Free-form status text; it stays null until set, like both version strings.
        /// </summary>
        public string MessageStatus
        {
            get { return messageStatus; }
            set { messageStatus = value; }
        }
    }
}
