/*
 * Shows a modal dialog that waits for the first button press reported by GlobalNotificationServer,
 * then closes with OK and exposes which board and button it was. It subscribes to the shared
 * ButtonPressed event when built and unsubscribes in Dispose. The handler hands its work to the
 * form's thread with BeginInvoke, where setting DialogResult closes the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BririRo.Common.Framework.Keys;

namespace BririRo.Plugins.NordaNorControllerPlugin
{
    /// <summary>
    /// Learn: waits for a button pressed on a board and closes with OK, giving that board's
    /// number (GlobalNotificationServer.ControllerId) and the button's.
    /// </summary>
    internal class ButtonInfoForm : Form
    {
        private Label lblMessage;
        private Button btnCancel;

        public ButtonInfoForm()
        {
            this.lblMessage = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = "Press the button on the board." };
            this.btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            this.ClientSize = new Size(300, 100);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnCancel);
            this.CancelButton = this.btnCancel;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Learn button";
            // The server is a static singleton, so this subscription keeps the form reachable
            // until Dispose removes it.
            GlobalNotificationServer.SingleInstance.ButtonPressed += NotificationServer_ButtonPressed;
        }

        public int ControllerId { get; private set; }

        public int ButtonNumber { get; private set; }

        private void NotificationServer_ButtonPressed(object sender, ButtonData buttonData)
        {
            // Releases are ignored and only a press counts. BeginInvoke needs a window handle, so
            // presses that arrive while no handle exists are dropped.
            if (!buttonData.Status || !this.IsHandleCreated)
            {
                return;
            }
            this.BeginInvoke((MethodInvoker)delegate
            {
                // Publish registers the serial number before raising the event, so the pressing
                // board's number is at least 1 here, counted in first-press order.
                this.ControllerId = GlobalNotificationServer.SingleInstance.ControllerId(buttonData.SerialNumber);
                this.ButtonNumber = buttonData.ButtonNumber;
                this.DialogResult = DialogResult.OK;
            });
        }

        protected override void Dispose(bool disposing)
        {
            GlobalNotificationServer.SingleInstance.ButtonPressed -= NotificationServer_ButtonPressed;
            base.Dispose(disposing);
        }
    }
}
