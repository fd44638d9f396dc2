using System.Windows.Forms;
using System.Drawing;

namespace TopMostMessageBox
{
    /// <summary>
    /// Shows a message box kept above other windows by giving it a hidden 1x1 topmost form as its
    /// owner, and returns the user's choice.
    /// </summary>
    public static class TopMostMessageBox
    {
        public static DialogResult Show(string message, string title,
                MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            //Create a host form that is a TopMost window which will be the parent of the MessageBox.
            Form topmostHost = new Form()
            {
                Size = new System.Drawing.Size(1, 1),
                StartPosition = FormStartPosition.Manual,
            };

            // Keeps the helper form out of the taskbar.
            topmostHost.ShowInTaskbar = false;

            System.Drawing.Rectangle rect = SystemInformation.VirtualScreen;

            topmostHost.Location = new System.Drawing.Point(rect.Bottom + 30, rect.Right + 30);

            topmostHost.Show();
            topmostHost.Focus();
            topmostHost.BringToFront();
            topmostHost.TopMost = true;

            //Show the MessageBox with topmostHost as the parent, which will force it to
            //be a topmost window.
            DialogResult result = MessageBox.Show(topmostHost, message, title, buttons, icon);

            // MessageBox.Show blocks until the box closes, so the host can be disposed here.
            topmostHost.Dispose();

            return result;
        }
    }
}
