/*
 * Holds one simulated screen's display options as a plain serializable object: an ID, five path
 * strings, slideshow start and delay, two button action codes, visibility and a description.
 * SimScreenSettings2 extends it with a brightness byte and an inversion flag, so it can be stored
 * or passed wherever the base type is expected. No property validates or transforms its value.
 */
using System;

namespace BririRo.ConfigurationSettings
{
    [Serializable]
    public class SimScreenSettings {
        private string id;
        private string path1;
        private string path2;
        private string path3;
        private string path4;
        private string path5;
        private bool autoStartSlideshow;
        /// <summary>
        /// Nothing here bounds the delay, so zero or negative values are stored as given.
        /// </summary>
        private int slideshowDelay;
        /// <summary>
        /// Each button action is a byte, so any of 0–255 is accepted, and a new instance starts at
        /// 0.
        /// </summary>
        private byte buttonAction1;
        private byte buttonAction2;

        public string ID {
            get { return id; }
            set { id = value; }
        }

        public string Path1 {
            get { return path1; }
            set { path1 = value; }
        }

        public string Path2 {
            get { return path2; }
            set { path2 = value; }
        }

        public string Path3 {
            get { return path3; }
            set { path3 = value; }
        }

        public string Path4 {
            get { return path4; }
            set { path4 = value; }
        }

        public string Path5 {
            get { return path5; }
            set { path5 = value; }
        }

        public bool AutoStartSlideshow {
            get { return autoStartSlideshow; }
            set { autoStartSlideshow = value; }
        }

        public int SlideshowDelay {
            get { return slideshowDelay; }
            set { slideshowDelay = value; }
        }

        public byte ButtonAction1 {
            get { return buttonAction1; }
            set { buttonAction1 = value; }
        }

        public byte ButtonAction2 {
            get { return buttonAction2; }
            set { buttonAction2 = value; }
        }

        /// <summary>
        /// Auto-properties are serialized with the object like the explicit fields above.
        /// </summary>
        public bool IsVisible { get; set; }

        public string Description { get; set; }
    }

    /// <summary>
    /// Adds two settings without changing the base members.
    /// </summary>
    [Serializable]
    public class SimScreenSettings2 : SimScreenSettings {
        /// <summary>
        /// As a byte, brightness is limited to 0–255 by its type alone; there is no further
        /// clamping.
        /// </summary>
        private byte brightness;

        public byte Brightness {
            get { return brightness; }
            set { brightness = value; }
        }

        public bool Inversed { get; set; }
    }
}
