/*
 * A base ILcdService whose Initialize and Unload do nothing. ToString returns Description, so a
 * subclass that overrides Description also changes its display text.
 */
using System.Windows.Forms;
using System.Xml.Serialization;
using System.ComponentModel;

namespace BririRo.Plugins.LcdPlugin {
    class AbstractLcdStudioService : ILcdService {
        public virtual void Initialize() {
        }

        public override string ToString() {
            return Description;
        }

        public virtual void Unload() {
        }

        public virtual string Description {
            get { return "Abstract service"; }
        }
    }
}
