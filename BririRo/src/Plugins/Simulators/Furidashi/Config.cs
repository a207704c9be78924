/*
 * Provides the settings form for the game's telemetry port. It loads two embedded screenshots when
 * it is built and frees them when the form closes. When the base form asks it to read settings, it
 * fills in the port and the instruction text; when asked to save, it writes the port back and
 * saves the plugin settings. Clicking a thumbnail opens that image in a modal viewer sized to the
 * image, up to the size of the screen.
 */
using BririRo.Common;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace BririRo.Plugins.Simulators.Furidashi
{
    internal partial class Config : BaseConfigForm
    {
        /// <summary>
        /// Put in front of each file name passed to LoadImage to make the full name of the manifest
        /// resource looked up in this assembly.
        /// </summary>
        private const string ResourcePrefix = "BririRo.Plugins.Simulators.Furidashi.";
        private const string INSTRUCTIONS = "In FURIDASHI: Drift Cyber Sport open MAIN MENU > OPTIONS > GAMEPLAY and set \"SEND TELEMETRY DATA\" to \"FORMAT B\" (click the screenshots below to enlarge).\r\n\r\nThe game sends telemetry to UDP port 20782. Only change the port if you are forwarding the data from another application (e.g. SimHub UDP forwarding).";

        public Config()
        {
            // Must run first, because the picture boxes assigned below are created here.
            InitializeComponent();
            picStep1.Image = LoadImage("Image_1.png");
            picStep2.Image = LoadImage("Image_2.png");
        }

        private Image LoadImage(string name)
        {
            // A missing resource gives a null stream, so the thumbnail stays empty and a click on
            // it opens nothing.
            Stream stream = GetType().Assembly.GetManifestResourceStream(ResourcePrefix + name);
            if (stream == null) return null;
            using (stream)
            using (Image image = Image.FromStream(stream))
            {
                // GDI+ needs the stream kept open for the life of an image made with
                // Image.FromStream, so a copy is returned instead; this lets both the stream and
                // the decoded image be disposed here.
                return new Bitmap(image);
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // Each box is cleared before its image is disposed, so the control never holds an
            // image that has already been disposed.
            DisposeImage(picStep1);
            DisposeImage(picStep2);
        }

        private static void DisposeImage(PictureBox box)
        {
            Image image = box.Image;
            box.Image = null;
            if (image != null) image.Dispose();
        }

        protected override void ReadConfiguration()
        {
            // A stored port of zero or less falls back to Setting.DefaultUdpPort. Setting Value
            // raises ValueChanged only when the new value differs from the current one.
            txtPort.Value = GameSetting.UdpPort <= 0 ? (decimal)Setting.DefaultUdpPort : GameSetting.UdpPort;
            // This runs after the port is set, so any port-suffixed text written by ValueChanged
            // is replaced with the plain instructions.
            txtText.Text = INSTRUCTIONS;
        }

        protected override bool SaveConfiguration()
        {
            // The designer limits the control to 0–65535 and sets no decimal places, so the value
            // converts to a whole port number.
            GameSetting.UdpPort = (int)txtPort.Value;
            PluginSettings.Save();
            return true;
        }

        private void txtPort_ValueChanged(object sender, EventArgs e)
        {
            // For example, changing the port to 20783 makes the text end with "Currently set to
            // port 20783."
            string instructions = $"{INSTRUCTIONS} Currently set to port {txtPort.Value}.";
            txtText.Text = instructions;
        }

        private void picStep_Click(object sender, EventArgs e)
        {
            PictureBox box = (PictureBox)sender;
            // picStep1 gets the title "TELEMETRY DATA", and any other sender gets "PORT".
            ShowFullImage(box.Image, box == picStep1 ? "TELEMETRY DATA" : "PORT");
        }

        private void ShowFullImage(Image image, string title)
        {
            if (image == null) return;

            Form viewer = new Form();
            viewer.FormBorderStyle = FormBorderStyle.Sizable;
            viewer.StartPosition = FormStartPosition.CenterParent;
            viewer.Text = $"{PluginSettings.Name} Config - {title} (Click or Esc to close)";
            // The client area is the image plus 16 px, capped by the primary screen's working
            // area. For example, a 1920×1080 image on a 1920×1040 working area gives 1936→1920 and
            // 1096→1040.
            viewer.ClientSize = new Size(
                Math.Min(image.Width + 16, Screen.PrimaryScreen.WorkingArea.Width),
                Math.Min(image.Height + 16, Screen.PrimaryScreen.WorkingArea.Height));

            PictureBox box = new PictureBox();
            box.Dock = DockStyle.Fill;
            box.SizeMode = PictureBoxSizeMode.Zoom;
            box.Image = image;
            box.Click += (s, a) => viewer.Close();

            viewer.Controls.Add(box);
            viewer.KeyDown += (s, k) => { if (k.KeyCode == Keys.Escape) viewer.Close(); };
            viewer.ShowDialog(this);
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // once the dialog returns.
            viewer.Dispose();
        }
    }
}
