// Replacement for the third-party wizard framework WizardDialog (not served by a registry): pages
// (WizardPage) shown one at a time in a wizard form (WizardSheet) with Back, Next, Finish and Cancel.
// A page's OnWizardNext / OnWizardBack answer the name of the page to show, null for the next or
// previous one; a page that names itself stays.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace WizardDialog
{
    [Flags]
    public enum WizardButton { Back = 1, Next = 2, Finish = 4 }

    public class WizardPage : UserControl
    {
        public WizardSheet Wizard { get; internal set; }

        /// <summary>Called before the page is shown; false keeps the page from showing.</summary>
        protected internal virtual bool OnSetActive() { return true; }
        protected internal virtual string OnWizardNext() { return null; }
        protected internal virtual string OnWizardBack() { return null; }
        /// <summary>Called by Finish; false keeps the wizard open.</summary>
        protected internal virtual bool OnWizardFinish() { return true; }
    }

    public class WizardSheet : Form
    {
        readonly Panel pagePanel = new Panel { Dock = DockStyle.Fill };
        readonly FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
        protected readonly Button backButton = new Button { Name = "backButton", Text = "< &Back" };
        protected readonly Button nextButton = new Button { Name = "nextButton", Text = "&Next >" };
        protected readonly Button finishButton = new Button { Name = "finishButton", Text = "&Finish" };
        protected readonly Button cancelButton = new Button { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel };

        public List<WizardPage> Pages { get; } = new List<WizardPage>();
        public WizardPage CurrentPage { get; private set; }

        public WizardSheet()
        {
            buttons.Controls.AddRange(new Control[] { cancelButton, finishButton, nextButton, backButton });
            Controls.Add(pagePanel);
            Controls.Add(buttons);
            CancelButton = cancelButton;
            StartPosition = FormStartPosition.CenterScreen;
            backButton.Click += (s, e) => Move(CurrentPage.OnWizardBack(), -1);
            nextButton.Click += (s, e) => Move(CurrentPage.OnWizardNext(), +1);
            finishButton.Click += (s, e) =>
            {
                if (CurrentPage.OnWizardFinish())
                    DialogResult = DialogResult.OK;
            };
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (Pages.Count == 0) return;
            // As big as its largest page, above the row of buttons.
            ClientSize = new Size(Pages.Max(p => p.Width), Pages.Max(p => p.Height) + buttons.Height);
            SetActivePage(Pages[0]);
        }

        public void SetWizardButtons(WizardButton buttons)
        {
            backButton.Enabled = (buttons & WizardButton.Back) != 0;
            nextButton.Enabled = (buttons & WizardButton.Next) != 0;
            finishButton.Enabled = (buttons & WizardButton.Finish) != 0;
        }

        void Move(string pageName, int step)
        {
            int index = Pages.IndexOf(CurrentPage) + step;
            WizardPage page = pageName == null ? (index >= 0 && index < Pages.Count ? Pages[index] : null) : Pages.Find(p => p.Name == pageName);
            if (page != null && page != CurrentPage) SetActivePage(page);
        }

        /// <summary>Shows the page, with Back unless it is the first and Finish instead of Next on the last.</summary>
        public bool SetActivePage(WizardPage page)
        {
            page.Wizard = this;
            if (!page.OnSetActive()) return false;
            if (CurrentPage != null) CurrentPage.Visible = false;
            CurrentPage = page;
            if (!pagePanel.Controls.Contains(page)) pagePanel.Controls.Add(page);
            page.Visible = true;
            int index = Pages.IndexOf(page);
            SetWizardButtons((index > 0 ? WizardButton.Back : 0) | (index < Pages.Count - 1 ? WizardButton.Next : WizardButton.Finish));
            return true;
        }
    }
}
