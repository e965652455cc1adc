/*
 * Exercises each job of the main window end to end through FormDriver: listing folders of
 * generated videos, building the chart, clicking and hovering it, playing, exporting, resetting
 * and launching outside programs. Each test writes its videos with OpenCV into a fresh temporary
 * folder, opens a MainForm, presses its controls by name and lets a Dialogs instance answer the
 * modal dialogs, counting message boxes in iMessages. OpenWithChart's videos last three seconds
 * each, two red then one blue, so each of their series holds three points. Most assertions follow
 * a press at once; playback and launched programs are polled with WaitFor instead.
 */
using System;
using System.Diagnostics;
using System.Drawing;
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
                // Before any folder is opened the chart holds no series, only its titled axes.
                Assert.Empty(cChart.Series);
            }
        }

        [Fact]
        public void OpenFolder_ListsVideosCheckedAndSetsMeters()
        {
            string csFolder = FormDriver.NewFolder();
            // a.MOV lasts one second; b.mov lasts four and has a lower-case extension, which must
            // be listed too, while notes.txt must not.
            FormDriver.MakeVideo(csFolder, "a.MOV", FormDriver.Red);
            FormDriver.MakeVideo(csFolder, "b.mov", FormDriver.Red, FormDriver.Red, FormDriver.Red, FormDriver.Red);
            File.WriteAllText(Path.Combine(csFolder, "notes.txt"), "");
            using (MainForm cForm = FormDriver.Open())
            {
                cForm.OpenFolder(csFolder);
                CheckedListBox cList = cForm.Find<CheckedListBox>("checkedListBox1");
                // The test does not fix the order in which the folder is listed, so it reads which
                // video came first and expects rows Filare 1 and Filare 2 in that order.
                string csFirst = cList.Items[0].ToString().EndsWith("a") ? "a" : "b";
                string csLast = csFirst == "a" ? "b" : "a";
                Assert.Equal(new[] { "Filare 1\t" + csFirst, "Filare 2\t" + csLast }, cList.Items.Cast<string>());
                Assert.Equal(2, cList.CheckedItems.Count);
                // Expected meters follow the last-listed video: 1 when that is the one-second
                // a.MOV, 4 when it is the four-second b.mov.
                Assert.Equal(csLast == "a" ? 1 : 4, cForm.Find<NumericUpDown>("c_nudMeters").Value);

                string csSecond = FormDriver.NewFolder();
                FormDriver.MakeVideo(csSecond, "c.MOV", FormDriver.Red);
                FormDriver.MakeVideo(csSecond, "d.MOV", FormDriver.Red);
                // With a row selected, opening a second folder appends its two videos, all four
                // rows checked, and generating then draws one series per checked row.
                cList.SelectedIndex = 0;
                cForm.OpenFolder(csSecond);
                Assert.Equal(4, cList.CheckedItems.Count);
                cForm.Press("btnGenerateChart");
                Assert.Equal(4, cForm.Find<Chart>("m_cNdviChart").Series.Count);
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
                // Only the message box about the empty folder is counted; the folder dialog has a
                // tree view and is answered rather than counted.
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
                // Red seconds give 100 and the blue second gives 0, one point per second of video.
                Assert.Equal(new double[] { 100, 100, 0 }, cChart.Series["Filare 1"].Points.Select(cPoint => cPoint.YValues[0]));
                Assert.Equal(new double[] { 100, 100, 0 }, cChart.Series["Filare 2"].Points.Select(cPoint => cPoint.YValues[0]));
            }
            using (MainForm cForm = FormDriver.OpenWithChart(true))
            {
                Chart cChart = cForm.Find<Chart>("m_cNdviChart");
                Assert.Equal(new double[] { 100, 100, 0 }, cChart.Series["Filare 1"].Points.Select(cPoint => cPoint.YValues[0]));
                // With reverse checked, the second row (an even row) is read backwards, 0, 100,
                // 100, while Filare 1 keeps its order.
                Assert.Equal(new double[] { 0, 100, 100 }, cChart.Series["Filare 2"].Points.Select(cPoint => cPoint.YValues[0]));
            }
        }
    
        [Fact]
        public void ClickChart_OnSeriesOpensFrameAtMeter_ElsewhereHidesPictures()
        {
            using (MainForm cForm = FormDriver.OpenWithChart())
            {
                // Meter 2.9 falls in the last, blue second, so the shown frame must be blue at
                // pixel 320,180 and the clicked series' row becomes the selected list item.
                string csFilare = cForm.ClickSeries(2.9);
                PictureBox cSource = cForm.Find<PictureBox>("m_cPctSource");
                Assert.True(cSource.Visible);
                Assert.True(((Bitmap)cSource.Image).GetPixel(320, 180).B > 200);
                Assert.True(cForm.Find<CheckBox>("m_cCheckBoxNdvi").Visible);
                Assert.StartsWith(csFilare + "\t", cForm.Find<CheckedListBox>("checkedListBox1").SelectedItem.ToString());

                Chart cChart = cForm.Find<Chart>("m_cNdviChart");
                // The plot area starts at y = 10 in Chart.DoLayout, so y = 1 lies above every
                // line: the cursor stays default and the click hides the frame and the NDVI
                // checkbox.
                cChart.Mouse("OnMouseMove", 100, 1);
                Assert.Equal(Cursors.Default, cForm.Cursor);
                cChart.Mouse("OnMouseClick", 100, 1);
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
                // Unchecking the selected row disables its series in place and checking enables it
                // again, without generating a new chart.
                cList.SetItemChecked(0, false);
                Assert.False(cChart.Series["Filare 1"].Enabled);
                cList.SetItemChecked(0, true);
                Assert.True(cChart.Series["Filare 1"].Enabled);

                cList.SetItemChecked(0, false);
                // A chart generated with row 0 unchecked holds only Filare 2, keeping the list's
                // numbering; checking the row again and regenerating brings back both series.
                cForm.Press("btnGenerateChart");
                Assert.Equal(new[] { "Filare 2" }, cChart.Series.Select(cItem => cItem.Name));
                cList.SetItemChecked(0, true);
                cForm.Press("btnGenerateChart");
                Assert.Equal(2, cChart.Series.Count);
            }
        }
    
        [Fact]
        public void Bands_PercentBandsStayBelowNdviBands()
        {
            using (MainForm cForm = FormDriver.Open())
            using (Dialogs cMessages = new Dialogs())
            {
                NumericUpDown cPercBands = cForm.Find<NumericUpDown>("c_nudPercBands");
                // Raising the NDVI bands to 5 pulls the percent bands down to 4 without a message;
                // setting the percent bands to 5 is refused, reset to 4 and reported by one
                // message box.
                cForm.Find<NumericUpDown>("c_nudBands").Value = 5;
                Assert.Equal(4, cPercBands.Value);
                Assert.Equal(0, cMessages.iMessages);
                cPercBands.Value = 5;
                Assert.Equal(4, cPercBands.Value);
                Assert.Equal(1, cMessages.iMessages);
            }
        }

        [Fact]
        public void NdviCheckBox_SwitchesBetweenFrameAndNdviImage()
        {
            using (MainForm cForm = FormDriver.Open())
            {
                CheckBox cNdvi = cForm.Find<CheckBox>("m_cCheckBoxNdvi");
                // The checkbox decides which of the two picture boxes is visible, never both.
                cNdvi.Checked = true;
                Assert.True(cForm.Find<PictureBox>("m_cPctNDVI").Visible);
                Assert.False(cForm.Find<PictureBox>("m_cPctSource").Visible);
                cNdvi.Checked = false;
                Assert.False(cForm.Find<PictureBox>("m_cPctNDVI").Visible);
                Assert.True(cForm.Find<PictureBox>("m_cPctSource").Visible);
            }
        }

        [Fact]
        public void HoverFrame_ShowsNdviOfPixelRounded()
        {
            string csFolder = FormDriver.NewFolder();
            // Both seconds are the BGR colour (60, 0, 180); the hovered pixel's NDVI must show
            // within 0.47 to 0.53 in at most four characters.
            FormDriver.MakeVideo(csFolder, "a.MOV", new OpenCvSharp.Scalar(60, 0, 180), new OpenCvSharp.Scalar(60, 0, 180));
            using (MainForm cForm = FormDriver.Open())
            {
                cForm.OpenFolder(csFolder);
                cForm.Press("btnGenerateChart");
                // Clicking the series at meter 1 loads a frame into the source picture, which the
                // hover then reads.
                cForm.ClickSeries(1);
                cForm.Find<PictureBox>("m_cPctSource").Mouse("OnMouseMove", 320, 180);
                string csValue = cForm.Find<Label>("m_lblNdviPoint").Text;
                Assert.InRange(double.Parse(csValue), 0.47, 0.53);
                Assert.True(csValue.Length <= 4);
            }
        }

        [Fact]
        public void PlayStop_PlaysSelectedVideoUntilStopped()
        {
            string csFolder = FormDriver.NewFolder();
            // Thirty seconds of video at 10 frames a second leave playback running long enough to
            // be stopped midway.
            string csVideo = FormDriver.MakeVideo(csFolder, "a.MOV", Enumerable.Repeat(FormDriver.Red, 30).ToArray());
            using (MainForm cForm = FormDriver.Open())
            using (Dialogs cMessages = new Dialogs(csFolder))
            {
                cForm.Press("btnOpenFolder");
                Button cPlay = cForm.Find<Button>("btnPlay");
                PictureBox cSource = cForm.Find<PictureBox>("m_cPctSource");
                // With no row selected, Play shows one message box and loads no image.
                cForm.Press("btnPlay");
                Assert.Equal(1, cMessages.iMessages);
                Assert.Null(cSource.Image);

                cForm.Find<CheckedListBox>("checkedListBox1").SelectedIndex = 0;
                cForm.Press("btnPlay");
                Assert.True(FormDriver.WaitFor(() => cPlay.Text == "Stop" && cSource.Image != null && cForm.Find<PictureBox>("m_cPctNDVI").Image != null));
                cForm.Press("btnPlay");
                Assert.Equal("Play", cPlay.Text);
                // After Stop the shown image must stay the same object for another second, so no
                // late frame arrives, and the video file must end up closed, as IsOpen checks by
                // scanning /proc/self/fd.
                FormDriver.WaitFor(() => false, 1);
                Image cLast = cSource.Image;
                FormDriver.WaitFor(() => false, 1);
                Assert.Same(cLast, cSource.Image);
                Assert.True(FormDriver.WaitFor(() => !FormDriver.IsOpen(csVideo)));
            }
        }

        [Fact]
        public void ExportCsv_WritesSeriesNamesThenOneRowPerMeter()
        {
            // Export writes into the user's Personal folder, named with today's date in
            // dd-MM-yyyy; the file is deleted first so an earlier run cannot satisfy the test.
            string csCsv = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                "ChartValues " + DateTime.Today.ToString("dd-MM-yyyy") + ".csv");
            File.Delete(csCsv);
            using (MainForm cForm = FormDriver.Open())
            using (new Dialogs())
            {
                cForm.Press("m_btnExportCsv");
                // Without a chart, export writes no file.
                Assert.False(File.Exists(csCsv));
            }
            using (MainForm cForm = FormDriver.OpenWithChart())
            using (new Dialogs())
            {
                cForm.Press("m_btnExportCsv");
            }
            string[] aLines = File.ReadAllLines(csCsv);
            File.Delete(csCsv);
            // The header holds the series names in either order, then one row per meter: 100,100
            // twice for the red seconds and 0,0 for the blue one.
            Assert.Equal(new[] { "Filare 1", "Filare 2" }, aLines[0].Split(',').OrderBy(cItem => cItem));
            Assert.Equal(new[] { "100,100", "100,100", "0,0" }, aLines.Skip(1));
        }

        [Fact]
        public void Reset_EmptiesListChartAndPictures()
        {
            using (MainForm cForm = FormDriver.OpenWithChart())
            {
                cForm.ClickSeries(1);
                cForm.Press("btnResetList");
                Assert.Empty(cForm.Find<CheckedListBox>("checkedListBox1").Items);
                Assert.Empty(cForm.Find<Chart>("m_cNdviChart").Series);
                Assert.False(cForm.Find<PictureBox>("m_cPctSource").Visible);
                Assert.False(cForm.Find<CheckBox>("m_cCheckBoxNdvi").Visible);
            }
        }

        [Fact]
        public void CurrentFolderAndHelp_RunExplorerWithVideoAndBrowser()
        {
            string csBin = FormDriver.NewFolder();
            Directory.CreateDirectory(csBin);
            foreach (string csHost in new[] { "explorer.exe", "www.vendor-support.example" })
            {
                // Each fake program writes its arguments to its own name plus .args; putting their
                // folder first on PATH makes a launch by those names run them.
                File.WriteAllText(Path.Combine(csBin, csHost), "#!/bin/sh\necho \"$@\" > \"$0.args\"\n");
                Process.Start("chmod", "+x \"" + Path.Combine(csBin, csHost) + "\"").WaitForExit();
            }
            Environment.SetEnvironmentVariable("PATH", csBin + ":" + Environment.GetEnvironmentVariable("PATH"));
            string csFolder = FormDriver.NewFolder();
            string csVideo = FormDriver.MakeVideo(csFolder, "a.MOV", FormDriver.Red);
            using (MainForm cForm = FormDriver.Open())
            using (Dialogs cMessages = new Dialogs(csFolder))
            {
                cForm.Press("btnOpenFolder");
                // Before a row is selected, the current-folder button only shows one message box.
                cForm.Press("btnCurrentFolder");
                Assert.Equal(1, cMessages.iMessages);

                cForm.Find<CheckedListBox>("checkedListBox1").SelectedIndex = 0;
                cForm.Press("btnCurrentFolder");
                cForm.Press("btnHelpButton");
                string csExplorer = Path.Combine(csBin, "explorer.exe.args");
                Assert.True(FormDriver.WaitFor(() => File.Exists(csExplorer) && File.Exists(Path.Combine(csBin, "www.vendor-support.example.args"))));
                // The explorer program receives "/select, " followed by the selected video's full
                // path.
                Assert.Equal("/select, " + csVideo, File.ReadAllText(csExplorer).Trim());
            }
        }

        [Fact]
        public void OpenFile_GivesConfirmedFile_OrBadParameterWhenCancelled()
        {
            string csFile = FormDriver.MakeVideo(FormDriver.NewFolder(), "a.MOV", FormDriver.Red);
            string csChosen = "";
            using (new Dialogs(csFile))
            {
                // A confirmed file dialog yields Success and the chosen path in the ref argument.
                Assert.Equal(ANPAgro.Status.Success, new ANPAgro().OpenFile(ref csChosen));
            }
            Assert.Equal(csFile, csChosen);
            csChosen = "";
            using (new Dialogs())
            {
                // Dialogs without an answer closes the file dialog, which OpenFile reports as
                // BadParameter.
                Assert.Equal(ANPAgro.Status.BadParameter, new ANPAgro().OpenFile(ref csChosen));
            }
        }
    }
}
