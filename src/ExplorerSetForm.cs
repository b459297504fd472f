using System.Windows.Forms;

namespace sysOpenSet
{
    /// <summary>
    /// 檔案總管設定 (opened by DisableSpecialKeys on Alt+F10)
    /// </summary>
    public partial class ExplorerSetForm : Form
    {
        public ExplorerSetForm()
        {
            InitializeComponent();
        }
    }
}
