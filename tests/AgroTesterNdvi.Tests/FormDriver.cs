using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using OpenCvSharp;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AgroTesterNdvi.Tests
{
    /// <summary>
    /// Drives MainForm as a user does: its controls by name, its dialogs answered
    /// </summary>
    internal static class FormDriver
    {
        /// <summary>
        /// Colours are BGR. A red pixel has index 1 and falls in the top band (100 %); a blue one
        /// has -1 (0 %).
        /// </summary>
        public static readonly Scalar Red = new Scalar(0, 0, 255);
        public static readonly Scalar Blue = new Scalar(255, 0, 0);

        /// <summary>
        /// Mono's WinForms loads GTK+ 2 when it starts, and GTK+ 2 must come before the GTK+ 3
        /// that OpenCV brings: each use of OpenCV in the tests goes through this class
        /// </summary>
        static FormDriver()
        {
            Application.DoEvents();
        }

        public static MainForm Open()
        {
            MainForm cForm = new MainForm();
            cForm.Show();
            Application.DoEvents();
            return cForm;
        }

        public static T Find<T>(this Form cForm, string csName) where T : Control
        {
            // Searches nested controls too. Single throws when the name is missing or repeated.
            return (T)cForm.Controls.Find(csName, true).Single();
        }

        public static void Press(this Form cForm, string csName)
        {
            cForm.Find<Button>(csName).PerformClick();
        }

        /// <summary>
        /// Raises a mouse event (OnMouseClick, OnMouseMove) of a control at a pixel
        /// </summary>
        public static void Mouse(this Control cControl, string csEvent, int x, int y)
        {
            // Uses reflection because these handlers are protected on Control.
            typeof(Control).GetMethod(csEvent, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(cControl, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        /// <summary>
        /// Finds the pixel of a drawn series at a meter of the chart and clicks it
        /// </summary>
        /// <returns>Name of the series clicked</returns>
        public static string ClickSeries(this MainForm cForm, double dMeter)
        {
            Chart cChart = cForm.Find<Chart>("m_cNdviChart");
            // First pixel column at or past the meter on the X axis.
            int iX = Enumerable.Range(0, cChart.Width).First(x => cChart.ChartAreas[0].AxisX.PixelPositionToValue(x) >= dMeter);
            // First row from the top that hits a series in that column.
            int iY = Enumerable.Range(0, cChart.Height).First(y => cChart.HitTest(iX, y).Series != null);
            // Moving first lets the form set its hover cursor, which is checked before the click.
            cChart.Mouse("OnMouseMove", iX, iY);
            Assert.Equal(Cursors.Hand, cForm.Cursor);
            cChart.Mouse("OnMouseClick", iX, iY);
            return cChart.HitTest(iX, iY).Series.Name;
        }

        /// <summary>
        /// Pumps the form's messages until the condition holds or the seconds pass
        /// </summary>
        public static bool WaitFor(Func<bool> fCondition, double dSeconds = 20)
        {
            DateTime dtEnd = DateTime.Now.AddSeconds(dSeconds);
            while (!fCondition() && DateTime.Now < dtEnd)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            // Checks once more after the deadline, so the result matches the state after the last
            // pump. With a condition that is always false, this only pumps messages for the given
            // seconds.
            return fCondition();
        }

        [DllImport("libc")]
        private static extern long readlink(string csPath, byte[] aBuffer, long lSize);

        /// <summary>
        /// True while a file descriptor of this process still holds the file
        /// </summary>
        public static bool IsOpen(string csFile)
        {
            byte[] aLink = new byte[4096];
            // Each /proc/self/fd entry links to the opened file. The path must match exactly as
            // the kernel writes it, so callers pass absolute paths. Descriptors above 4095 are not
            // checked.
            return Enumerable.Range(0, 4096).Any(iFd =>
            {
                // readlink returns -1 for a missing descriptor and adds no terminator, so only the
                // returned length is decoded.
                long lLength = readlink("/proc/self/fd/" + iFd, aLink, aLink.Length);
                return lLength > 0 && Encoding.UTF8.GetString(aLink, 0, (int)lLength) == csFile;
            });
        }

        /// <summary>
        /// Writes a 64x36 .MOV of one colour per second, 10 frames a second
        /// </summary>
        public static string MakeVideo(string csFolder, string csName, params Scalar[] aColors)
        {
            Directory.CreateDirectory(csFolder);
            string csPath = Path.Combine(csFolder, csName);
            // At 10 frames a second, each colour becomes 10 frames, so three colours make a
            // 30-frame video.
            using (VideoWriter cWriter = new VideoWriter(csPath, FourCC.MP4V, 10, new OpenCvSharp.Size(64, 36)))
            {
                foreach (Scalar cColor in aColors)
                {
                    // Mat takes rows before columns: 36 high, 64 wide. The app later scales this
                    // tenfold to 640x360.
                    using (Mat cFrame = new Mat(36, 64, MatType.CV_8UC3, cColor))
                    {
                        for (int i = 0; i < 10; i++)
                        {
                            cWriter.Write(cFrame);
                        }
                    }
                }
            }
            return csPath;
        }

        /// <summary>
        /// Builds a frame of one row of the given BGR pixels
        /// </summary>
        public static Mat Frame(params Vec3b[] aPixels)
        {
            Mat cFrame = new Mat(1, aPixels.Length, MatType.CV_8UC3);
            for (int i = 0; i < aPixels.Length; i++)
            {
                cFrame.Set(0, i, aPixels[i]);
            }
            return cFrame;
        }

        public static string NewFolder()
        {
            // Only builds a path; MakeVideo or the caller creates the folder.
            return Path.Combine(Path.GetTempPath(), "agro-" + Guid.NewGuid().ToString("N"));
        }

        /// <summary>
        /// Opens the folder through "Open Folder", choosing it in the folder dialog
        /// </summary>
        public static void OpenFolder(this MainForm cForm, string csFolder)
        {
            // The answerer must be running before the press, because the dialog blocks inside the
            // press until it is answered.
            using (new Dialogs(csFolder))
            {
                cForm.Press("btnOpenFolder");
            }
        }

        /// <summary>
        /// Lists two videos, red for 2 s then blue for 1 s, and generates the chart
        /// </summary>
        public static MainForm OpenWithChart(bool bReverse = false)
        {
            // Each video has 20 red frames, then 10 blue, so with one sample per second the chart
            // reads 100, 100, 0.
            string csFolder = NewFolder();
            MakeVideo(csFolder, "a.MOV", Red, Red, Blue);
            MakeVideo(csFolder, "b.MOV", Red, Red, Blue);
            MainForm cForm = Open();
            cForm.OpenFolder(csFolder);
            cForm.Find<CheckBox>("m_ckbReverse").Checked = bReverse;
            cForm.Press("btnGenerateChart");
            return cForm;
        }
    }

    /// <summary>
    /// While alive, answers each modal dialog: a folder or file dialog gets the given path
    /// and is confirmed, any other dialog (a message box) is closed and counted
    /// </summary>
    internal sealed class Dialogs : IDisposable
    {
        /// <summary>
        /// A WinForms timer ticks on the UI thread, including inside a modal dialog's message loop.
        /// That is how dialogs are answered while ShowDialog blocks.
        /// </summary>
        private readonly Timer m_cTimer = new Timer { Interval = 100 };
        /// <summary>
        /// Dialogs already handled are skipped, since one can stay open for a tick after being
        /// confirmed or closed.
        /// </summary>
        private readonly System.Collections.Generic.List<Form> m_lAnswered = new System.Collections.Generic.List<Form>();
        public int iMessages;

        public Dialogs(string csAnswer = null)
        {
            m_cTimer.Tick += (sender, e) =>
            {
                foreach (Form cDialog in Application.OpenForms.Cast<Form>().Where(cItem => cItem.Modal).Except(m_lAnswered).ToList())
                {
                    m_lAnswered.Add(cDialog);
                    TreeView cTree = cDialog.Controls.OfType<TreeView>().FirstOrDefault();
                    // A tree marks the folder dialog, and an editable combo box marks the file
                    // dialog's name field.
                    ComboBox cName = cDialog.Controls.OfType<ComboBox>().FirstOrDefault(cItem => cItem.DropDownStyle == ComboBoxStyle.DropDown);
                    if (csAnswer != null && (cTree != null || cName != null))
                    {
                        if (cTree != null)
                        {
                            cTree.SelectedNode = FindFolder(cTree, csAnswer);
                        }
                        else
                        {
                            cName.Text = csAnswer;
                        }
                        // Clicked through BeginInvoke, so the click runs after this tick handler
                        // returns.
                        cDialog.BeginInvoke((MethodInvoker)cDialog.Controls.OfType<Button>().First(b => b.Text == "OK" || b.Text == "Open").PerformClick);
                    }
                    else
                    {
                        // Only dialogs with neither a tree nor a name box are counted. A file or
                        // folder dialog given no answer is closed as a cancel without being
                        // counted.
                        iMessages += cTree == null && cName == null ? 1 : 0;
                        cDialog.Close();
                    }
                }
            };
            m_cTimer.Start();
        }

        private static TreeNode FindFolder(TreeView cTree, string csPath)
        {
            // The path must be absolute and '/'-separated. Its first part picks the drive node
            // under "My Computer".
            string[] aParts = csPath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            TreeNode cNode = cTree.Nodes[0].Nodes.Cast<TreeNode>().Single(cItem => cItem.Text == "My Computer");
            cNode.Expand();
            cNode = cNode.Nodes.Cast<TreeNode>().First(cDrive => Child(cDrive, aParts[0]) != null);
            // A missing part makes Child return null, and the next step then throws, failing the
            // test.
            return aParts.Aggregate(cNode, Child);
        }

        private static TreeNode Child(TreeNode cNode, string csName)
        {
            // Nodes are filled when expanded, so expand before reading the children.
            cNode.Expand();
            return cNode.Nodes.Cast<TreeNode>().FirstOrDefault(cItem => cItem.Text == csName);
        }

        public void Dispose()
        {
            // Dialogs opened after this are no longer answered.
            m_cTimer.Dispose();
        }
    }
}
