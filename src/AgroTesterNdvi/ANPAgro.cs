/*
 * Computes a per-pixel index from the red and blue channels of video frames, recolors each pixel
 * by which of dBands equal-width intervals over [-1, 1] its value falls in, and reports what
 * percentage of pixels fell in the top iBandPerc intervals. File and folder dialogs supply the
 * paths. OpenFrame seeks one sampled frame and returns it with its recolored copy as bitmaps.
 * VideoToMatrix walks the whole video at a fixed frame step and turns each percentage into a chart
 * point. Both resize frames to 640x360 first and pass the recolored frame through m_cNdviFrame,
 * disposing it right after use.
 */
using AgroTesterNdvi.Model;
using AgroTesterNdvi.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using OpenCvSharp;
using OpenCvSharp.Extensions;


namespace AgroTesterNdvi
{
    public class ANPAgro
    {
        /// <summary>
        /// Receives the recolored frame from FindNdviByStep; OpenFrame and VideoToMatrix each
        /// dispose it as soon as they have read it.
        /// </summary>
        Mat m_cNdviFrame;
        /// <summary>
        /// OpenCV pixels are BGR, so Item2 is red and Item0 is blue; the result is (red - blue) /
        /// (red + blue), e.g. red 200 and blue 100 give 100 / 300 ≈ 0.333, and dNdvi stays 0 when
        /// Fail is returned.
        /// </summary>
        public Status DoNdviCalcPoint(Vec3b pixel, out double dNdvi)
        {
            dNdvi = 0;
            try
            {
                double inf, sup;
                inf = pixel.Item2 - pixel.Item0;
                sup = pixel.Item2 + pixel.Item0;
                dNdvi = inf / sup;

                return Status.Success;
            }
            catch (Exception ex)
            {
                String error = ex.Message;
                return Status.Fail;
            }

        }

        /// <summary>
        /// Returns an integer percentage; newframe starts as a clone so pixels that match no
        /// interval keep their original color.
        /// </summary>
        public int FindNdviByStep(Mat frame, out Mat newframe, double dBands, int iBandPerc)
        {
            int[] values = new int[Convert.ToInt32(dBands)];
            newframe = frame.Clone();
            
            int iReturn = 0;
            try
            {
                for (int i = 0; i < Convert.ToInt32(dBands); i++)
                {
                    values[i] = 0;
                }

                double inf, sup, resl, diffByMiddle;
                // Interval width: for dBands 4 it is 0.5, so the intervals start at -1, -0.5, 0
                // and 0.5.
                diffByMiddle = 2 / dBands;
                
                for (int i = 0; i < frame.Height; i++)
                {
                    for (int j = 0; j < frame.Width; j++)
                    {
                        Vec3b frameP = frame.Get<Vec3b>(i, j);
                        inf = frameP.Item2 - frameP.Item0;
                        sup = frameP.Item2 + frameP.Item0;
                        resl = inf / sup;

                            int lcHexa = 0;
                            if (resl < -1 || resl > 1) {
                                Console.WriteLine("Error in NDVI index");
                            }
                            
                            // Stopping at 1 - width/2 keeps the last interval start (1 - width)
                            // despite floating-point drift without adding a start at 1. The first
                            // interval containing resl wins, so a value on a boundary such as 0
                            // goes to the lower interval. A NaN from a pixel with red and blue
                            // both 0 matches none and is left unchanged.
                            for (double d = -1; d <= 1 - (diffByMiddle / 2); d += diffByMiddle)
                            {
                                if (resl >= d && resl <= d + diffByMiddle)
                                {
                                    // Maps the interval start to 0..255, e.g. d = 0 gives 127.5,
                                    // which Convert.ToInt32 rounds to even, 128.
                                    lcHexa = Convert.ToInt32((d + 1) * 255 / 2);

                                    // Non-positive values get blue 0, green 35 and red 255 -
                                    // lcHexa, so lower values are redder; positive values instead
                                    // scale green with lcHexa and fix red at 35.
                                    if (resl <= 0) 
                                    {
                                        frameP.Item0 = 0;
                                        frameP.Item1 = 35;
                                        frameP.Item2 = Convert.ToByte(255 - lcHexa);
                                        // Interval index, e.g. d = 0 with width 0.5 gives (0 + 1)
                                        // / 0.5 = 2.
                                        int numOfStep = Convert.ToInt32((d + 1) / diffByMiddle);
                                        values[numOfStep]++;
                                        break;
                                    }
                                    else
                                    {
                                        frameP.Item0 = 0;
                                        frameP.Item1 = Convert.ToByte(lcHexa);
                                        frameP.Item2 = 35;
                                        int numOfStep = Convert.ToInt32((d + 1) / diffByMiddle);
                                        values[numOfStep]++;
                                        break;
                                    }

                                }
                            }

                        newframe.Set<Vec3b>(i, j, frameP);

                    }
                    
                }


            }
            catch (Exception ex)
            {
                
                // The exception is swallowed; counts gathered before it still feed the percentage
                // below.
                string error = ex.Message;
            }
            
            // Sums the counts of the iBandPerc highest intervals, so iBandPerc must not exceed the
            // number of bands.
            for(int i = 0; i < iBandPerc; i++)
            {
                int countlast = values.Length - 1 - i;
                iReturn += values[countlast];
            }
            
            // Integer percentage of all pixels, e.g. 57600 of 230400 pixels (640x360) gives 25.
            iReturn = iReturn * 100 / (frame.Height * frame.Width);

            return iReturn;
        }

        /// <summary>
        /// If the dialog is cancelled, csFileName keeps its incoming value, and BadParameter is
        /// returned only when that value is null or empty.
        /// </summary>
        public Status OpenFile(ref string csFileName)
        {
            OpenFileDialog cDialogofd = new OpenFileDialog();
            if (cDialogofd.ShowDialog() == DialogResult.OK)
            {
                csFileName = cDialogofd.FileName;
            }

            if (string.IsNullOrEmpty(csFileName))
            {
                return Status.BadParameter;
            }

            return Status.Success;
        }
        
        /// <summary>
        /// Appends the top-level files of the chosen folder to the caller's list without clearing
        /// it; if the selection is not a directory, its parent directory is used.
        /// </summary>
        public Status OpenFolder(ref List<string> files)
        {
            FolderSelectDialog cDialogofd = new FolderSelectDialog();

            if (cDialogofd.ShowDialog() && !string.IsNullOrWhiteSpace(cDialogofd.FileName))
            {
                var path = cDialogofd.FileName;
                if (Directory.Exists(path) == false)
                {
                    path = Path.GetDirectoryName(path);
                }
                var filesContained = Directory.GetFiles(path);
                
                for(int i = 0; i < filesContained.Length; i++)
                {
                    files.Add(filesContained[i]);
                }
                
            }
            else
            {
                return Status.Fail;
            }

            return Status.Success;
        }

        /// <summary>
        /// xVal is a 1-based sample number. The frame step is FrameCount / iMeters, at least 1;
        /// e.g. 3000 frames and iMeters 100 give step 30, so xVal 3 seeks frame 61, or 2939 when
        /// reversed. A position past the end returns Success with null bitmaps.
        /// </summary>
        public Status OpenFrame(double xVal, bool bReverse, string csFilePath, out Mat CurrentFrame, out Bitmap bImage, out Bitmap bImageNdvi, double bands, int iBandPerc, int iMeters)
        {
            try
            {
                using Mat Frame = new Mat();
                CurrentFrame = new Mat();
                using VideoCapture capture = new VideoCapture(csFilePath);

                int iFrameStep = Math.Max(1, capture.FrameCount / iMeters);
                int iFrameCount = capture.FrameCount;
                int iFramePosition = Convert.ToInt32((xVal - 1) * iFrameStep + 1);

                if(iFramePosition > iFrameCount)
                {
                    bImage = null;
                    bImageNdvi = null;
                    return Status.Success;
                }

                if (bReverse)
                {
                    capture.Set(VideoCaptureProperties.PosFrames, iFrameCount - iFramePosition);
                }
                else
                {
                    capture.Set(VideoCaptureProperties.PosFrames, iFramePosition);
                }


                capture.Read(Frame);
                OpenCvSharp.Size size = new OpenCvSharp.Size(640, 360);
                Cv2.Resize(Frame, Frame, size, 0, 0, InterpolationFlags.Linear);
                
                // The clone is returned to the caller, because Frame is disposed when the using
                // scope ends.
                CurrentFrame = Frame.Clone();
                
                // The percentage is discarded here; only the recolored frame is used.
                FindNdviByStep(Frame, out m_cNdviFrame, bands, iBandPerc);

                bImage = OpenCvSharp.Extensions.BitmapConverter.ToBitmap(Frame);
                bImageNdvi = OpenCvSharp.Extensions.BitmapConverter.ToBitmap(m_cNdviFrame);
                // The bitmap conversion already happened, so the Mat can be released.
                m_cNdviFrame.Dispose();

                return Status.Success;

            }
            catch (Exception ex)
            {
                String error = ex.Message;
                bImage = null;
                bImageNdvi = null;
                CurrentFrame = null;

                return Status.Fail;
            }
        }

        /// <summary>
        /// Samples every iFrameStep frames and adds one point per sample, with X the 1-based sample
        /// number and Y the percentage from FindNdviByStep. Forward mode raises iPosition from 0;
        /// reverse mode lowers iLastFrameNum from the last frame and keeps iPosition at 0. For
        /// example, 3000 frames at step 30 give frames 0, 30 … 2970 forward and 2999, 2969 … 29 in
        /// reverse, 100 points each.
        /// </summary>
        public Status VideoToMatrix(string csFilePath, bool bReverse, out List<AnpNdviChartDataSource> cChartDatasource, double dBands, int iBandPerc, int iMeters)
        {
            cChartDatasource = new List<AnpNdviChartDataSource>();
            try
            {
                using Mat Frame = new Mat();
                using VideoCapture capture = new VideoCapture(csFilePath);
                int frameValue = 1;
                int iReturn = 0;
                int iPosition = 0;
                
                int iFrameStep = Math.Max(1, capture.FrameCount / iMeters);
                int iLastFrameNum = (capture.FrameCount - 1);
                
                while (iPosition <= iLastFrameNum)
                {
                    if (!bReverse)
                    {
                        capture.Set(VideoCaptureProperties.PosFrames, iPosition);
                    }
                    else if(bReverse)
                    {
                        capture.Set(VideoCaptureProperties.PosFrames, iLastFrameNum);
                    }
                    else
                    {
                        MessageBox.Show("Problem on video scanning");
                    }
                    
                    capture.Read(Frame);
                    
                    // Ends the scan early when a read yields no frame; the points collected so far
                    // are kept and Success is returned.
                    if (Frame.Empty())
                    {
                        break;
                    }
                    OpenCvSharp.Size size = new OpenCvSharp.Size(640, 360);
                    Cv2.Resize(Frame, Frame, size, 0, 0, InterpolationFlags.Linear);
                    iReturn = FindNdviByStep(Frame, out m_cNdviFrame, dBands, iBandPerc);
                    m_cNdviFrame.Dispose();

                    AnpNdviChartDataSource cDataSourceItem = new AnpNdviChartDataSource();
                    cDataSourceItem.X = frameValue;
                    cDataSourceItem.Y = iReturn;
                    
                    cChartDatasource.Add(cDataSourceItem);
                    frameValue++;
                    if (!bReverse)
                    {
                        iPosition += iFrameStep;
                    }
                    else if (bReverse)
                    {
                        iLastFrameNum -= iFrameStep;
                    }
                    else
                    {
                        MessageBox.Show("Problem on video scanning");
                    }
                }
                
            }
            catch (Exception ex)
            {
                String error = ex.Message;

                return Status.Fail;
            }

            return Status.Success;
        }



        /// <summary>
        /// Result codes returned by the file, folder and frame methods.
        /// </summary>
        public enum Status
        {
            Success     = 0,
            Fail        = 1,
            BadParameter = 2
        }



    }
}
