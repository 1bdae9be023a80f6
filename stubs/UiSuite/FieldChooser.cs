// Stand-in for the outside ActiveX UI control suite's field chooser control (AxXtremeReportControl.AxFieldChooser),
// rebuilt on Windows Forms. Only the members the program uses: the window that a report grid's
// FieldChooser points to (frmFieldChooser.wndFieldChooser.GetOcx()). Its State is stored, not read.
using System.ComponentModel;
using System.Windows.Forms;
using XtremeReportControl;

namespace AxXtremeReportControl
{
    /// <summary>A list of column captions; the grid that takes it as its FieldChooser may fill it with its hidden columns.</summary>
    public class AxFieldChooser : ListBox, ISupportInitialize, FieldChooser
    {
        public AxHost.State OcxState { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
        /// <summary>The control object itself, castable to XtremeReportControl.FieldChooser.</summary>
        public object GetOcx() { return this; }
    }
}
