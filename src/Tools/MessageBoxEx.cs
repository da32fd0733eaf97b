/*
 * Shows message boxes owned by a visible form, running them on that form's thread.
 */
namespace LANRONIX.Tools
{
    using System.Windows.Forms;

    // Ensures that MessageBoxes are modal and tied to the main program Window.
    static class MessageBoxEx
    {
        private delegate void ShowDelegate();

        public static DialogResult Show(Form owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            var result = DialogResult.None;
            if (owner != null && owner.Visible)
            {
                // Invoke runs the lambda on the owner's UI thread and blocks until the box closes,
                // so result is set before it is returned.
                owner.Invoke(new ShowDelegate(() => result = System.Windows.Forms.MessageBox.Show(owner, text, caption, buttons, icon)));
            }
            else
            {
                // A null or hidden owner gets an unowned box on the calling thread.
                result = System.Windows.Forms.MessageBox.Show(text, caption, buttons, icon);
            }
            return result;
        }
    }
}
