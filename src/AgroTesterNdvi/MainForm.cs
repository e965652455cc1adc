/*
 * Loads .MOV videos from a folder into a checked list and turns each checked video into a series
 * of "% Green" against meters through ANPAgro. Users can then open single frames from a chart
 * click, or play a video beside its NDVI rendering. Videos live in two lists: m_lListFiles holds
 * everything loaded, and m_lChartFiles holds the checked subset that Generate Chart processes in
 * parallel. Series are named by each video's csFilare label, which is how a chart click finds its
 * video and list entry again. m_mCurrentFrame is shared: chart clicks and the playback thread
 * write it, and hovering a picture box reads the pixel under the cursor.
 */
namespace AgroTesterNdvi
{
    using OpenCvSharp;
    using OpenCvSharp.Extensions;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;
    using System.Linq;
    using AgroTesterNdvi.Model;
    using Status = ANPAgro.Status;

    public partial class MainForm : Form
    {
        /// <summary>
        /// Result of the last ANPAgro.OpenFolder call; only the Open Folder handler reads it.
        /// </summary>
        private Status m_Status;
        private Bitmap m_bImage;
        /// <summary>
        /// Frame whose pixels the hover handler samples. It is written by OpenFrame on chart clicks
        /// and by the playback thread on every shown frame.
        /// </summary>
        private Mat m_mCurrentFrame;
        private Bitmap m_bImageNdvi;
        /// <summary>
        /// Multiplies a video's duration in whole seconds to estimate its meters; 1 means one meter
        /// per second of footage.
        /// </summary>
        private double m_dApproximateSpeed = 1;
        private ANPAgro m_cAgro = new ANPAgro();
        private ToolTip m_Tooltip = new ToolTip();
        /// <summary>
        /// Scratch list filled by OpenFolder and emptied again once its .MOV entries are copied
        /// out.
        /// </summary>
        private List<string> m_lFiles = new List<string>();
        /// <summary>
        /// Every video loaded since the last reset, in list order; all lookups by label, list text
        /// or ID search here.
        /// </summary>
        private List<RawVideo> m_lListFiles = new List<RawVideo>();
        /// <summary>
        /// Videos whose list entry is checked; only these are processed by Generate Chart.
        /// </summary>
        private List<RawVideo> m_lChartFiles = new List<RawVideo>();
        private string m_csFilePath;
        Thread m_tCamera;
        /// <summary>
        /// Set by the Play button and read by the playback thread on each loop pass; clearing it
        /// ends playback after the current frame.
        /// </summary>
        private bool m_bIsVideoRunning;
        public List<AnpNdviChartDataSource> m_cChartDatasource1;
        

        public MainForm()
        {
            // Chart styling runs after InitializeComponent because the chart area and legend only
            // exist once the designer code has created them. The legend stays hidden until a chart
            // has been generated.
            this.InitializeComponent();
            Font cFont = new Font("Microsoft Sans Serif", 12, FontStyle.Bold);
            m_cNdviChart.ChartAreas[0].BackColor = Color.Transparent;
            m_cNdviChart.ChartAreas[0].AxisX.TitleFont = cFont;
            m_cNdviChart.ChartAreas[0].AxisX.Title = "Meters";
            m_cNdviChart.ChartAreas[0].AxisY.TitleFont = cFont;
            m_cNdviChart.ChartAreas[0].AxisY.Title = "% Green";
            m_cNdviChart.Legends[0].Enabled = false;
            
        }

        /// <summary>
        /// On form load, initializes chart objects and binding events, hides labels, textboox, and picturebox
        /// </summary>
        public void MainForm_Load(object sender, EventArgs e)
        {
            // Handlers are wired here rather than in the designer, so none of them fires before
            // the form has loaded.
            this.m_cNdviChart.MouseClick += new MouseEventHandler(this.m_cNdviChart_Click);
            this.m_cNdviChart.MouseMove += new MouseEventHandler(this.m_cNdviChart_MouseMove);
            this.m_cPctSource.MouseMove += new MouseEventHandler(this.m_cPct_MouseMove);
            this.m_cPctNDVI.MouseMove += new MouseEventHandler(this.m_cPct_MouseMove);
            this.checkedListBox1.ItemCheck += new ItemCheckEventHandler(this.CheckedListBox_ItemCheck);
            m_cCheckBoxNdvi.Hide();
            // Removes the designer's placeholder series so the first Generate Chart starts from an
            // empty series list.
            m_cNdviChart.Series.Clear();
            m_cPctNDVI.Visible = false;
            m_cPctSource.Visible = false;
            m_lblNdviPoint.Visible = false;
        }
        /// <summary>
        /// Called when mouse is hovering over Picturebox, publishes NDVI point to textbox
        /// </summary>
        private void m_cPct_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // Get takes the row (e.Y) before the column (e.X). Pixel coordinates line up with
                // the picture box only because frames are shown at 640x360 in 640x360 boxes with
                // centered images. Until a frame is opened or played, m_mCurrentFrame is null and
                // the handler leaves through the catch.
                Vec3b cNdviPoint = m_mCurrentFrame.Clone().Get<Vec3b>(e.Y, e.X);
                Console.WriteLine(e.X + "-" + e.Y + " " + m_mCurrentFrame.Width + "-" + m_mCurrentFrame.Height);
                ANPAgro cAgro = new ANPAgro();
                double ndviPoint = 0;
                if (cAgro.DoNdviCalcPoint(cNdviPoint,out ndviPoint) == Status.Fail)
                {
                    Console.WriteLine("Failed to calculate NDVI");
                    return;
                }
                else
                {
                    DoNdviPublishPoint(ndviPoint);
                }
            }
            catch(Exception ex)
            {
                String msg = ex.Message;
            }
        }


        /// <summary>
        /// Publishes NDVI value in textbox
        /// </summary>
        /// <param name="dNdvi">NDVI value to publish</param>
        /// <returns>Status, Success or Fail in publishing</returns>
        private Status DoNdviPublishPoint(double dNdvi)
        {
            try
            {
                // Rounds to two decimals with banker's rounding, so 0.125 is shown as 0.12 rather
                // than 0.13.
                m_lblNdviPoint.Text = Math.Round( dNdvi,2, MidpointRounding.ToEven).ToString();
                return Status.Success;
            }
            catch(Exception ex)
            {
                String msg = ex.Message;
                return Status.Fail;
            }
        }

        
        /// <summary>
        /// Adds video file to chart files list and checkboxlist
        /// </summary>
        /// <param name="filename">Full path of file</param>
        private void CheckedListboxItemAdd(string filename)
        {
            RawVideo ChartFile = new RawVideo();
            // IDs are 1-based list positions, so the first entry gets 1 and the third gets 3.
            // Chart clicks subtract 1 to select the list row again, and the alternate-rows option
            // uses the parity of this ID. After a reset, numbering restarts at 1.
            ChartFile.iID = checkedListBox1.Items.Count + 1;
            ChartFile.csFullPath = filename;
            // This label later becomes the chart series name. The list text joins it to the file
            // name with a tab, e.g. "Filare 2" + tab + clip name, and the check handler splits on
            // that tab.
            ChartFile.csFilare = "Filare " + ChartFile.iID.ToString();
            ChartFile.csNameInList = ChartFile.csFilare + "\t" + Path.GetFileNameWithoutExtension(filename);
            checkedListBox1.Items.Add(ChartFile.csNameInList);
            // Checking raises ItemCheck before this video is appended to m_lListFiles below. When
            // a row is selected the handler runs, but it finds no matching entry, so the video is
            // added to m_lChartFiles only once, on the next line.
            checkedListBox1.SetItemChecked(checkedListBox1.Items.Count - 1, true);
            m_lChartFiles.Add(ChartFile);
            m_lListFiles.Add(ChartFile);
        }

        /// <summary>
        /// When mouse is hovering over chart, show "hand cursor" if move is over data points
        /// </summary>
        private void m_cNdviChart_MouseMove(object sender, MouseEventArgs e)
        {
            HitTestResult result = m_cNdviChart.HitTest(e.X, e.Y);
            if (result.Series != null)
            {
                this.Cursor = Cursors.Hand;
            }
            else
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Called when user click on chart
        /// Generate images from specific frame and position
        /// </summary>
        private void m_cNdviChart_Click(object sender, MouseEventArgs e)
        {
            HitTestResult result = m_cNdviChart.HitTest(e.X, e.Y);
            if (result.Series != null)
            {
                int iID = 0;
                bool bReverse = false;
                // The hit series name is the csFilare label set when the chart was built, so it
                // maps straight back to the video's ID and path.
                iID = FindIdByFilare(result.Series.Name);
                string csVideoPath = FindPathByFilare(result.Series.Name);
                // With the alternate-rows option checked, even-numbered videos are processed
                // reversed. This uses the same parity rule as Generate Chart, so the clicked
                // position matches the plotted curve.
                if (m_ckbReverse.Checked == true && iID % 2 == 0)
                {
                    bReverse = true;
                }
                else
                {
                    bReverse = false;
                }

                if (csVideoPath == null || iID < 1)
                {
                    return;
                }
                // Converts the click's pixel X into an X-axis value in meters, which OpenFrame
                // uses to pick the frame.
                double dPosition = m_cNdviChart.ChartAreas[0].AxisX.PixelPositionToValue(e.X);

                // Uses the same band, percentage-band and meters settings as chart generation.
                // OpenFrame also replaces m_mCurrentFrame, which the hover handler then samples.
                Status cOpenStatus = m_cAgro.OpenFrame(dPosition, bReverse, csVideoPath, out m_mCurrentFrame, out m_bImage, out m_bImageNdvi,
                    Convert.ToDouble(c_nudBands.Value), Convert.ToInt32(c_nudPercBands.Value), Convert.ToInt32(c_nudMeters.Value));
                int imageId = 0; 

                if (cOpenStatus == Status.Fail)
                {
                    return;
                }
                else if (m_bImage == null)
                {
                    imageId = FindIdByFilare(result.Series.Name) - 1;
                    if (imageId >= 0)
                    {
                        checkedListBox1.SetSelected(imageId, true);
                    }
                    return;
                }
                else 
                {
                    
                    imageId = FindIdByFilare(result.Series.Name) - 1;
                    if (imageId >= 0)
                    {
                        checkedListBox1.SetSelected(imageId, true);
                    }
                    m_cPctSource.Image = m_bImage;
                    m_cPctNDVI.Image = m_bImageNdvi;
                    m_cPctSource.Visible = true;
                    // Unchecking raises CheckedChanged only if the box was checked, and that
                    // handler swaps to the source image. The source box is also made visible
                    // directly above, for when the box was already unchecked.
                    m_cCheckBoxNdvi.Checked = false;
                    m_cCheckBoxNdvi.Visible = true;
                    m_lblNdviPoint.Visible = true;
                }
                
            }
            else
            {
                m_cPctSource.Visible = false;
                m_cPctNDVI.Visible = false;
                m_cCheckBoxNdvi.Visible = false;
            }
        }

        /// <summary>
        /// Finds associated ID given filename in list box
        /// </summary>
        /// <param name="name">name of element</param>
        /// <returns>Associated ID</returns>
        private int FindIdByFilare(string name)
        {
            foreach (RawVideo video in m_lListFiles)
            {

                if (video.csFilare == name)
                {
                    return video.iID;
                }
            }
            // -1 means no loaded video has this label; the chart-click handler stops when the ID
            // is below 1.
            return -1;

        }

        /// <summary>
        /// Return full path of video given filare, for example Filare 2
        /// </summary>
        /// <param name="name">Filare name</param>
        /// <returns>full path of video</returns>
        private string FindPathByFilare(string name)
        {
            foreach (RawVideo video in m_lListFiles)
            {

                if (video.csFilare == name)
                {
                    return video.csFullPath;
                }
            }
            return null;

        }

        /// <summary>
        /// Returns full path given name in list, for example Filare 4 Video.MOV
        /// </summary>
        /// <param name="name"> Names in name list</param>
        /// <returns>Full path of video</returns>
        private string FindPathByFileName(string name)
        {
            foreach (RawVideo video in m_lListFiles)
            {

                if (video.csNameInList == name)
                {
                    return video.csFullPath;
                }
            }
            return null;

        }

        /// <summary>
        /// Called when user click "Open Folder", enables user to choose where to get videos
        /// </summary>
        private void btnOpenFolder_Click(object sender, EventArgs e)
        {
            try
            {
                m_Status = m_cAgro.OpenFolder(ref m_lFiles);
                string csVideoPath = null;
                if (m_Status == Status.Success)
                {
                    int iFound = 0;
                    foreach (string file in m_lFiles)
                    {
                        // Only the exact extensions ".MOV" and ".mov" match; other casings are not
                        // listed. Each match is appended after any videos already loaded, so IDs
                        // keep counting up.
                        if (Path.GetExtension(file) == ".MOV" || Path.GetExtension(file) == ".mov")
                        {
                            CheckedListboxItemAdd(file);
                            iFound++;
                            // Ends up holding the last video found, which alone drives the meters
                            // estimate below.
                            csVideoPath = file;
                        }

                    }
                    if (iFound == 0)
                    {
                        MessageBox.Show("No videos found");
                    }
                    m_lFiles.Clear();

                }
                if (!(String.IsNullOrEmpty(csVideoPath)))
                {
                    // The estimate overwrites the meters spinner, whose range is 1 to 9999. A
                    // value outside it raises an exception, which the catch below absorbs after
                    // the list has already been filled.
                    c_nudMeters.Value = GetMetersFromVideo(csVideoPath);
                }

            }
            catch (Exception ex)
            {
                String msg = ex.Message;
            }
        }

        /// <summary>
        /// Compute and approximates meters of video
        /// </summary>
        /// <param name="VideoPath"> Full path of videofile</param>
        /// <returns>Approximated distance in meters of video in path</returns>
        private int GetMetersFromVideo(string VideoPath)
        {
            VideoCapture capture = new VideoCapture(VideoPath);
            // FrameCount is an int and the frame rate is cast to int, so the division is integer
            // division. Example: 1500 frames at 29.97 fps gives 1500 / 29 = 51 seconds, times 1.0
            // = 51 meters. Fractional seconds are dropped.
            double dMeters = (capture.FrameCount / (int)capture.Get(VideoCaptureProperties.Fps)) * m_dApproximateSpeed;
            capture.Dispose();
            return Convert.ToInt32(dMeters);
        }

        /// <summary>
        /// On Generate chart generates chart using specific parameters and measurement for video columns
        /// </summary>
        private void btnGenerateChart_Click(object sender, EventArgs e)
        {
            try
            {
                // Frame views are hidden because the curves they were opened from are about to be
                // replaced.
                m_cPctNDVI.Visible = false;
                m_cPctSource.Visible = false;
                m_lblNdviPoint.Visible = false;
                m_cCheckBoxNdvi.Visible = false;
                Cursor = Cursors.WaitCursor;
                // Returning here still runs the finally block, which restores the cursor.
                if (m_lChartFiles.Count <= 0)
                {
                    MessageBox.Show("You must check at least one file");
                    return;
                }
                m_cNdviChart.Series.Clear();
             

                ConcurrentBag<AnpNdviChartDataSourceExt> CBags = new ConcurrentBag<AnpNdviChartDataSourceExt>();

                // Each video gets its own ANPAgro instance, and results go into a thread-safe bag.
                // ForEach returns only after every video is done, so the UI thread waits here and
                // the loop below sees the complete bag.
                Parallel.ForEach(m_lChartFiles,
                    video =>
                    {
                        ANPAgro cAgro = new ANPAgro();
                        bool bReverse = false;
                        // Even-numbered videos are reversed when the alternate-rows option is
                        // checked. The chart-click handler applies the same rule.
                        if (m_ckbReverse.Checked == true && video.iID % 2 == 0)
                        {
                            bReverse = true;
                        }
                        else
                        {
                            bReverse = false;
                        }
                        //Computes Ndvi from Video
                        List<AnpNdviChartDataSource> cChartDatasource;
                        cAgro.VideoToMatrix(video.csFullPath, bReverse,out cChartDatasource, Convert.ToDouble(c_nudBands.Value),
                        Convert.ToInt32(c_nudPercBands.Value), Convert.ToInt32(c_nudMeters.Value));
                        //Adds datasource
                        CBags.Add(new AnpNdviChartDataSourceExt(video.csFilare, cChartDatasource));
                    });

                //Adds data to chart
                foreach (AnpNdviChartDataSourceExt ChartsData in CBags)
                {
                    // FileName is built from csFilare, which has no extension, so the series name
                    // equals the label, e.g. "Filare 3". The chart-click and check handlers rely
                    // on that match.
                    string csFile = Path.GetFileNameWithoutExtension(ChartsData.FileName);
                    Series chartSeries = m_cNdviChart.Series.Add(csFile);
                    chartSeries.ChartType = SeriesChartType.Spline;
                    m_cNdviChart.Series[csFile].BorderWidth = 4;

                    foreach (AnpNdviChartDataSource ChartData in ChartsData.AnpNdviChartDataSource)
                    {
                        chartSeries.Points.AddXY(ChartData.X, ChartData.Y);
                    }
                }

                m_cNdviChart.Legends[0].Enabled = true;

            }
            catch (Exception ex)
            {
                Cursor = Cursors.Default;
                MessageBox.Show(ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Exports data from chart to csv
        /// </summary>
        private Status ExportCsv()
        {
            // With no series there is nothing to export; the caller turns BadParameter into a
            // "generate chart first" message.
            int iSeries = m_cNdviChart.Series.Count;

            if (iSeries <= 0)
            {
                return Status.BadParameter;
            }

            string csSavePathHeader = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string csSaveName = Path.DirectorySeparatorChar + "ChartValues ";
            DateTime dt = DateTime.Today;

            // The file goes in the user's Documents folder as "ChartValues dd-MM-yyyy.csv".
            // StreamWriter overwrites an existing file, so a second export on the same day
            // replaces the first.
            using (StreamWriter sw = new StreamWriter(csSavePathHeader+csSaveName+dt.ToString("dd-MM-yyyy")+".csv"))
            {
                // The header row lists series names separated by commas, with a newline after the
                // last one.
                for (int jj = 0; jj < iSeries; jj++)
                {
                    sw.Write(m_cNdviChart.Series[jj].Name);
                    if (jj != iSeries - 1)
                    {
                        sw.Write(",");
                    }
                    else
                    {
                        sw.Write(Environment.NewLine);
                    }
                }
                // Writes one row per point index from 0 up to the meters setting minus 1, holding
                // each series' first Y value. Example: 3 series with meters 20 gives a header plus
                // 20 rows of 3 values.
                for (int kk = 0; kk < c_nudMeters.Value; kk++)
                {
                    for (int jj = 0; jj < iSeries; jj++)
                    {
                        double[] yValues = m_cNdviChart.Series[jj].Points[kk].YValues;
                        sw.Write(yValues[0]);
                        if (jj != iSeries - 1)
                        {
                            sw.Write(",");
                        }
                        else
                        {
                            sw.Write(Environment.NewLine);
                        }
                    }
                }
            }
            
            return Status.Success;
        }

        /// <summary>
        /// onResetPress clears UI data
        /// </summary>
        private void btnResetList_Click(object sender, EventArgs e)
        {
            ResetData();
        }
        /// <summary>
        /// Resets all Ui
        /// </summary>
        /// <returns>Status, Success or Fail</returns>
        private Status ResetData()
        {
            try
            {
                // Clearing the list items, both video lists and the chart series together keeps
                // IDs, labels and series names consistent for the next folder.
                checkedListBox1.Items.Clear();
                m_lFiles.Clear();
                m_lListFiles.Clear();
                m_lChartFiles.Clear();
                m_cNdviChart.Legends[0].Enabled = false;
                m_cNdviChart.Series.Clear();
                
                m_cPctNDVI.Visible = false;
                m_cPctSource.Visible = false;
                m_cCheckBoxNdvi.Visible = false;
                m_lblNdviPoint.Visible = false;
                return Status.Success;
            }
            catch(Exception ex)
            {
                String msg = ex.Message;
                return Status.Fail;
            }
        }

        /// <summary>
        /// When checkbox item is checked or unchecked perform specific actions based upon check state, if unchecked or check, 
        /// add/remove video from list of chart files and show/hide chart data.
        /// </summary>
        /// <param name="sender">List of genereted videos</param>
        /// <param name="e">Generated videos</param>
        private void CheckedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // The handler acts only while a list row is selected; checks made with no selection
            // change neither m_lChartFiles nor series visibility.
            if (checkedListBox1.SelectedItem == null || checkedListBox1.SelectedIndex == -1)
            {
                return;
            }
            // ItemCheck fires before the new state is applied, so this reads the old state.
            // "Checked" here means the item is being unchecked, and "Unchecked" means it is being
            // checked.
            CheckState returnstate = checkedListBox1.GetItemCheckState(e.Index);
            if (returnstate.ToString() == "Checked")
            {
                // Removes the video from the set used by the next Generate Chart; its existing
                // series is only disabled, not removed.
                int index = m_lChartFiles.FindIndex(video =>
                {
                    return video.csNameInList == checkedListBox1.Items[e.Index].ToString();
                });
                m_lChartFiles.RemoveAt(index);
                string newString = checkedListBox1.Items[e.Index].ToString();
                string delimiter = "\t";
                // Text before the tab is the csFilare label, which is also the series name, e.g.
                // "Filare 2".
                newString = newString.Split(delimiter.ToCharArray())[0];
                if (m_cNdviChart.Series.IndexOf(newString) != -1)
                {
                    m_cNdviChart.Series[newString].Enabled = false;
                }
                 
            }
            else if (returnstate.ToString() == "Unchecked")
            {
                // Re-adds the video by matching its full list text against every loaded video.
                foreach (RawVideo video in m_lListFiles)
                {
                    if (video.csNameInList == checkedListBox1.Items[e.Index].ToString())
                    {
                        m_lChartFiles.Add(video);
                    }
                }
                string newString = checkedListBox1.Items[e.Index].ToString();
                string delimiter = "\t";
                newString = newString.Split(delimiter.ToCharArray())[0];
                if (m_cNdviChart.Series.IndexOf(newString) != -1)
                {
                    m_cNdviChart.Series[newString].Enabled = true;
                }
            }
        }



        /// <summary>
        /// Shows or hides picturebox image based upon whether the checkbox is checked or unchecked
        /// </summary>
        private void checkBoxNdvi_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_cCheckBoxNdvi.Checked == true)
                {

                    m_cPctSource.Visible = false;
                    m_cPctNDVI.Visible = true;

                }
                else if (m_cCheckBoxNdvi.Checked != true)
                {

                    m_cPctSource.Visible = true;
                    m_cPctNDVI.Visible = false;
                }
            }
            catch (Exception ex)
            {
               String msg = ex.Message;

            }
        }
        /// <summary>
        /// event to publish a message to message box if PercBands value is greater than BandValue. This happens
        /// because element needs one more band to counted in percentage
        /// </summary>
        private void nudPercBands_ValueChanged(object sender, EventArgs e)
        {
            // Keeps the percentage bands below the total bands. Example: with 11 bands, entering
            // 11 shows the message and resets to 10. That assignment raises this event again, but
            // 10 < 11 so it stops.
            if (c_nudPercBands.Value >= c_nudBands.Value)
            {
                MessageBox.Show("Le bande da contare per la percentuale devono essere inferiori a quelle totali");
                c_nudPercBands.Value = c_nudBands.Value - 1;
            }
        }

        /// <summary>
        /// event to disable value of bands if higher than percband
        /// </summary>
        private void nudBands_ValueChanged(object sender, EventArgs e)
        {
            // Lowering the total bands silently pulls the percentage bands down, e.g. from 5 to 4
            // when bands drop to 5. Bands has a minimum of 2, so the result never falls below the
            // percentage spinner's minimum of 1.
            if (c_nudPercBands.Value >= c_nudBands.Value)
            {
                c_nudPercBands.Value = c_nudBands.Value - 1;
            }
        }

        /// <summary>
        /// Event to play video given filename. If video is already running, will stop the reed.
        /// </summary>
        private void btnPlay_Click(object sender, EventArgs e)
        {
            try
            {
                // A second click only clears the flag; the playback thread notices it at its next
                // loop check and exits.
                if (m_bIsVideoRunning == true)
                {
                    m_bIsVideoRunning = false;
                    btnPlay.Text = "Play";
                    return;
                }
                else if (checkedListBox1.SelectedItem != null && checkedListBox1.SelectedIndex != -1)
                {
                    // The path is stored in a field because the playback thread reads it rather
                    // than taking a parameter.
                    m_csFilePath = FindPathByFileName(checkedListBox1.SelectedItem.ToString());
                    m_bIsVideoRunning = true;
                    m_cPctSource.Visible = true;
                    m_cCheckBoxNdvi.Visible = true;
                    m_lblNdviPoint.Visible = true;
                    CaptureVideo();
                }
                else
                {
                    MessageBox.Show("Select a video from list");
                }
            }
            catch(Exception ex)
            {
                String msg = ex.Message;
            }
        }
        /// <summary>
        /// Initializes a thread to read video and start callback
        /// </summary>
        private void CaptureVideo()
        {
            // Playback runs on its own thread so the form stays responsive; each UI update goes
            // back through Invoke.
            m_tCamera = new Thread(new ThreadStart(CaptureVideoCallback));
            m_tCamera.Start();
        }

        /// <summary>
        /// While thread is running and until video ends captures frames from video and shows video in UI.
        /// </summary>
        private void CaptureVideoCallback()
        {
            try
            {
                using Mat cOriginalFrame= new Mat();
                Mat cNdviFrame = new Mat();
                // Both the capture and the source frame are released when the callback exits,
                // whether normally or through the catch.
                using var cCaptureVideo = new VideoCapture(m_csFilePath);
                Invoke((MethodInvoker)delegate
                {
                    btnPlay.Text = "Stop";
                });
                // Shows every third frame: 1, 4, 7 and so on. The loop stops when the flag is
                // cleared, past the last frame, or on an empty read below.
                for (int iIndexFrame = 1; m_bIsVideoRunning && iIndexFrame <= cCaptureVideo.FrameCount; iIndexFrame = iIndexFrame + 3)
                {
                    
                    // Moves to the frame position
                    cCaptureVideo.Set(VideoCaptureProperties.PosFrames, iIndexFrame);

                    cCaptureVideo.Read(cOriginalFrame);
                    if (cOriginalFrame.Empty()) break;
                    
                    OpenCvSharp.Size cSize = new OpenCvSharp.Size(640, 360);

                    // 640x360 matches the picture boxes, which keeps hover coordinates equal to
                    // frame pixel coordinates.
                    Cv2.Resize( cOriginalFrame, cOriginalFrame, cSize, 0, 0, InterpolationFlags.Linear);
                    // A clone is stored because cOriginalFrame is overwritten on the next read
                    // while the hover handler may still sample this one.
                    m_mCurrentFrame = cOriginalFrame.Clone();
                    //Computes NDVI frame
                    ANPAgro cAgro = new ANPAgro();
                    cAgro.FindNdviByStep(cOriginalFrame, out cNdviFrame, Convert.ToDouble(c_nudBands.Value), Convert.ToInt32(c_nudPercBands.Value));

                    Bitmap cSourceImageBitmap = BitmapConverter.ToBitmap(cOriginalFrame);
                    Bitmap cNdviOutPut = BitmapConverter.ToBitmap(cNdviFrame);
                    // The NDVI Mat is released once converted; FindNdviByStep supplies a new one
                    // through its out parameter on the next pass.
                    cNdviFrame.Dispose();
                    // Invoke waits for the UI thread, so frames are paced by how fast the form can
                    // show them.
                    Invoke((MethodInvoker)delegate
                    {
                        m_cPctSource.Image = cSourceImageBitmap;
                    });
                    Invoke((MethodInvoker)delegate
                    {
                        m_cPctNDVI.Image = cNdviOutPut;
                    });

                }
            }
            catch(Exception e)
            {
                String msg = e.Message;
            }
        }
        /// <summary>
        /// Event to open default browser to open webpage of AGROSmart
        /// </summary>
        private void btnHelpButton_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(@"www.vendor-support.example");
        }
        /// <summary>
        /// Called when export data.. is pressed, exports chart to csv and publishes message
        /// </summary>
        private void m_btnExportCsv_Click(object sender, EventArgs e)
        {
            try
            {
                Status cStatus = ExportCsv();
                if (cStatus == Status.BadParameter)
                {
                    MessageBox.Show("Please generate chart before exporting data");
                }
                else if (cStatus == Status.Success)
                {
                    MessageBox.Show("Data successfully saved in Documents");
                }
                else
                {
                    MessageBox.Show("Error saving csv");
                }
            }
            catch (Exception ex)
            {
                String msg = ex.Message;
            }
        }

        /// <summary>
        /// Called when "..." is pressed, opens current folder where video is and hilights it
        /// </summary>
        private void btnCurrentFolder_Click(object sender, EventArgs e)
        {
            if (checkedListBox1.SelectedItem != null && checkedListBox1.SelectedIndex!=-1)
            {   
                m_csFilePath = FindPathByFileName(checkedListBox1.SelectedItem.ToString());
                // Explorer's /select switch opens the containing folder with the file highlighted;
                // the path is quoted so spaces survive.
                string argument = "/select, \"" + m_csFilePath + "\"";
                System.Diagnostics.Process.Start("explorer.exe", argument);
            }
            else
            {
                MessageBox.Show("Select a video from list");
            }
        }

        /// <summary>
        /// Video file shown in list and used for chart
        /// </summary>
        public class RawVideo
        {
            public int iID { get; set; }
            public string csFullPath { get; set; }
            public string csFilare { get; set; }
            public string csNameInList { get; set; }
        }
    }
}
