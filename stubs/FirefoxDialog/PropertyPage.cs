// Stands in for Control.FirefoxDialog.PropertyPage of the outside FirefoxDialog library:
// one page of the FirefoxDialog, a UserControl whose hooks the dialog calls.
using System.Windows.Forms;

namespace Control.FirefoxDialog
{
    public class PropertyPage : UserControl
    {
        /// <summary>Called once by FirefoxDialog.Init, before any page is shown: load the settings.</summary>
        public virtual void OnInit()
        {
        }

        /// <summary>Called each time the page is shown.</summary>
        public virtual void OnSetActive()
        {
        }

        /// <summary>Called by OK and Apply: save the settings.</summary>
        public virtual void OnApply()
        {
        }
    }
}
