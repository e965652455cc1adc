using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace AgroTesterNdvi.Tests
{
    /// <summary>
    /// One test a job of the main window
    /// </summary>
    public class JobTests
    {
        [Fact]
        public void Start_ShowsEmptyChartWithAxisTitles()
        {
            using (MainForm cForm = FormDriver.Open())
            {
                Chart cChart = cForm.Find<Chart>("m_cNdviChart");
                Assert.Equal("Meters", cChart.ChartAreas[0].AxisX.Title);
                Assert.Equal("% Green", cChart.ChartAreas[0].AxisY.Title);
                Assert.Empty(cChart.Series);
            }
        }

        [Fact]
        public void OpenFolder_ListsVideosCheckedAndSetsMeters()
        {
            string csFolder = FormDriver.NewFolder();
            FormDriver.MakeVideo(csFolder, "a.MOV", FormDriver.Red);
            FormDriver.MakeVideo(csFolder, "b.mov", FormDriver.Red, FormDriver.Red, FormDriver.Red, FormDriver.Red);
            File.WriteAllText(Path.Combine(csFolder, "notes.txt"), "");
            using (MainForm cForm = FormDriver.Open())
            {
                cForm.OpenFolder(csFolder);
                CheckedListBox cList = cForm.Find<CheckedListBox>("checkedListBox1");
                string csFirst = cList.Items[0].ToString().EndsWith("a") ? "a" : "b";
                string csLast = csFirst == "a" ? "b" : "a";
                Assert.Equal(new[] { "Filare 1\t" + csFirst, "Filare 2\t" + csLast }, cList.Items.Cast<string>());
                Assert.Equal(2, cList.CheckedItems.Count);
                Assert.Equal(csLast == "a" ? 1 : 4, cForm.Find<NumericUpDown>("c_nudMeters").Value);
            }
        }

        [Fact]
        public void OpenFolder_WithoutVideos_ListsNothing()
        {
            string csFolder = FormDriver.NewFolder();
            Directory.CreateDirectory(csFolder);
            using (MainForm cForm = FormDriver.Open())
            using (Dialogs cMessages = new Dialogs(csFolder))
            {
                cForm.Press("btnOpenFolder");
                Assert.Empty(cForm.Find<CheckedListBox>("checkedListBox1").Items);
                Assert.Equal(1, cMessages.iMessages);
            }
        }

        [Fact]
        public void GenerateChart_OneSeriesPerVideo_ReverseReadsEvenRowsBackwards()
        {
            using (MainForm cForm = FormDriver.OpenWithChart())
            {
                Chart cChart = cForm.Find<Chart>("m_cNdviChart");
                Assert.Equal(new[] { "Filare 1", "Filare 2" }, cChart.Series.Select(cItem => cItem.Name).OrderBy(cItem => cItem));
                Assert.Equal(new double[] { 100, 100, 0 }, cChart.Series["Filare 1"].Points.Select(cPoint => cPoint.YValues[0]));
                Assert.Equal(new double[] { 100, 100, 0 }, cChart.Series["Filare 2"].Points.Select(cPoint => cPoint.YValues[0]));
            }
            using (MainForm cForm = FormDriver.OpenWithChart(true))
            {
                Chart cChart = cForm.Find<Chart>("m_cNdviChart");
                Assert.Equal(new double[] { 100, 100, 0 }, cChart.Series["Filare 1"].Points.Select(cPoint => cPoint.YValues[0]));
                Assert.Equal(new double[] { 0, 100, 100 }, cChart.Series["Filare 2"].Points.Select(cPoint => cPoint.YValues[0]));
            }
        }
    
        [Fact]
        public void ClickChart_OnSeriesOpensFrameAtMeter_ElsewhereHidesPictures()
        {
            using (MainForm cForm = FormDriver.OpenWithChart())
            {
                Chart cChart = cForm.Find<Chart>("m_cNdviChart");
                int iX = Enumerable.Range(0, cChart.Width).First(x => cChart.ChartAreas[0].AxisX.PixelPositionToValue(x) >= 2.9);
                int iY = Enumerable.Range(0, cChart.Height).First(y => cChart.HitTest(iX, y).Series != null);
                string csFilare = cChart.HitTest(iX, iY).Series.Name;
                cChart.Mouse("OnMouseMove", iX, iY);
                Assert.Equal(Cursors.Hand, cForm.Cursor);
                cChart.Mouse("OnMouseClick", iX, iY);
                PictureBox cSource = cForm.Find<PictureBox>("m_cPctSource");
                Assert.True(cSource.Visible);
                Assert.True(((System.Drawing.Bitmap)cSource.Image).GetPixel(320, 180).B > 200);
                Assert.True(cForm.Find<CheckBox>("m_cCheckBoxNdvi").Visible);
                Assert.StartsWith(csFilare + "\t", cForm.Find<CheckedListBox>("checkedListBox1").SelectedItem.ToString());

                cChart.Mouse("OnMouseMove", iX, 1);
                Assert.Equal(Cursors.Default, cForm.Cursor);
                cChart.Mouse("OnMouseClick", iX, 1);
                Assert.False(cSource.Visible);
                Assert.False(cForm.Find<CheckBox>("m_cCheckBoxNdvi").Visible);
            }
        }

        [Fact]
        public void CheckVideo_HidesAndShowsSeries_AndChoosesFilesOfNextChart()
        {
            using (MainForm cForm = FormDriver.OpenWithChart())
            {
                Chart cChart = cForm.Find<Chart>("m_cNdviChart");
                CheckedListBox cList = cForm.Find<CheckedListBox>("checkedListBox1");
                cList.SelectedIndex = 0;
                cList.SetItemChecked(0, false);
                Assert.False(cChart.Series["Filare 1"].Enabled);
                cList.SetItemChecked(0, true);
                Assert.True(cChart.Series["Filare 1"].Enabled);

                cList.SetItemChecked(0, false);
                cForm.Press("btnGenerateChart");
                Assert.Equal(new[] { "Filare 2" }, cChart.Series.Select(cItem => cItem.Name));
                cList.SetItemChecked(0, true);
                cForm.Press("btnGenerateChart");
                Assert.Equal(2, cChart.Series.Count);
            }
        }
    }
}
