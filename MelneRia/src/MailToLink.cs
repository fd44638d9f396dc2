namespace MelneRia
{
    using System;
    using System.Diagnostics;

    /// <summary>Opens a new mail in the user's mail program through a mailto: address.</summary>
    public class MailToLink
    {
        string receivers = "";

        public void SetReceivers(string receivers)
        {
            this.receivers = receivers;
        }

        /// <summary>Opens the mail to the receivers with this subject and body.</summary>
        public void SetSubject(string subject, string body)
        {
            Process.Start("mailto:" + receivers + "?subject=" + Uri.EscapeDataString(subject) + "&body=" + Uri.EscapeDataString(body));
        }
    }
}
