namespace AgroTesterNdvi.UI
{
    using System.Windows.Forms;

    /// <summary>
    /// Lets the user choose a folder
    /// </summary>
    public class FolderSelectDialog
    {
        /// <summary>
        /// Full path of the chosen folder
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Shows the folder dialog
        /// </summary>
        /// <returns>true when the user confirmed a folder</returns>
        public bool ShowDialog()
        {
            using (FolderBrowserDialog cDialog = new FolderBrowserDialog())
            {
                if (cDialog.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                FileName = cDialog.SelectedPath;
                return true;
            }
        }
    }
}
