using System.Windows.Forms;

namespace TouchExplorer
{
    /// <summary>
    /// What Form1 saves to and reads from Setting.xml.
    /// </summary>
    public class Setting
    {
        public bool IsDeleteDirectoryWithoutQuestion;
        public View ListViewView;
    }
}
