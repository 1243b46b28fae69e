/*
 * Holds the content of a message being composed: recipients, HTML body, subject, attachments,
 * restrictions and an optional scheduled recall.
 */
using DesktopApp.ViewModels.EmailComposing;
using System;
using System.Collections.Generic;
using xClientInterfaces;

namespace DesktopApp.Structs
{
    class eMailItem
    {
        internal eRecipientContainer Recipients { get; set; } = new eRecipientContainer();

        internal string HTMLBody { get; set; } = string.Empty;

        internal string Subject { get; set; } = string.Empty;

        internal eMailItem() { }

        /// <summary>
        /// Unlike Recipients, HTMLBody and Subject, this has no initializer and stays null until
        /// assigned.
        /// </summary>
        internal List<eComposeAttachmentVM> Attachments { get; set; }

        internal eRestrictions Restrictions { get; set; }

        internal DateTime ScheduledRecallTime { get; set; }

        /// <summary>
        /// Stored separately from ScheduledRecallTime, which keeps its value whether or not this
        /// flag is set.
        /// </summary>
        internal bool UseScheduledRecallTime { get; set; }
    }
}
