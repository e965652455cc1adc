/*
 * Checks ANPAgro's NDVI and video rules against small frames and videos built by FormDriver. Each
 * test asserts exact colours, percentages, point lists or a closed file. xUnit makes a new class
 * instance for every test, so the ANPAgro field is not shared between tests.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using AgroTesterNdvi.Model;
using OpenCvSharp;
using Xunit;

namespace AgroTesterNdvi.Tests
{
    /// <summary>
    /// The NDVI and video rules of ANPAgro that the jobs rest on
    /// </summary>
    public class RuleTests
    {
        private readonly ANPAgro m_cAgro = new ANPAgro();

        [Fact]
        public void FindNdviByStep_BandsColoursAndPercentOfTopBands()
        {
            Mat cFrame = FormDriver.Frame(new Vec3b(0, 0, 255), new Vec3b(255, 0, 0), new Vec3b(100, 0, 100));
            Mat cNdvi;
            // With three pixels, 33 and 66 are one and two thirds truncated, so raising the last
            // argument from 5 to 6 counts one more pixel.
            Assert.Equal(33, m_cAgro.FindNdviByStep(cFrame, out cNdvi, 11, 5));
            Assert.Equal(new Vec3b(0, 232, 35), cNdvi.Get<Vec3b>(0, 0));
            Assert.Equal(new Vec3b(0, 35, 255), cNdvi.Get<Vec3b>(0, 1));
            Assert.Equal(new Vec3b(0, 35, 139), cNdvi.Get<Vec3b>(0, 2));
            Assert.Equal(66, m_cAgro.FindNdviByStep(cFrame, out cNdvi, 11, 6));
        }

        [Fact]
        public void DoNdviCalcPoint_IsRedMinusBlueOverTheirSum()
        {
            double dNdvi;
            // Vec3b holds blue, green, red, so red is 150 and blue is 50: (150 - 50) / (150 + 50)
            // = 0.5.
            Assert.Equal(ANPAgro.Status.Success, m_cAgro.DoNdviCalcPoint(new Vec3b(50, 0, 150), out dNdvi));
            Assert.Equal(0.5, dNdvi);
        }

        [Fact]
        public void VideoToMatrix_OnePointPerMeter_ForwardsAndReversed()
        {
            string csVideo = FormDriver.MakeVideo(FormDriver.NewFolder(), "a.MOV", FormDriver.Red, FormDriver.Blue, FormDriver.Blue, FormDriver.Blue);
            List<AnpNdviChartDataSource> lPoints;
            // Four one-colour segments give one point per meter, with X running 1 to 4 and only
            // the red first meter scoring 100.
            Assert.Equal(ANPAgro.Status.Success, m_cAgro.VideoToMatrix(csVideo, false, out lPoints, 11, 5, 4));
            Assert.Equal(new[] { 1, 2, 3, 4 }, lPoints.Select(cPoint => cPoint.X));
            Assert.Equal(new[] { 100, 0, 0, 0 }, lPoints.Select(cPoint => cPoint.Y));
            m_cAgro.VideoToMatrix(csVideo, true, out lPoints, 11, 5, 4);
            // Reversed reading walks from the end, so the red meter's 100 moves to the last point.
            Assert.Equal(new[] { 0, 0, 0, 100 }, lPoints.Select(cPoint => cPoint.Y));
            Assert.False(FormDriver.IsOpen(csVideo));

            List<AnpNdviChartDataSource> lEveryFrame = null;
            string csShort = FormDriver.MakeVideo(FormDriver.NewFolder(), "a.MOV", FormDriver.Red);
            // Asks for 20 meters from a one-segment video; the 30-second wait fails the test if
            // the call hangs rather than stopping at the video's end.
            Assert.True(Task.Run(() => m_cAgro.VideoToMatrix(csShort, false, out lEveryFrame, 11, 5, 20)).Wait(30000));
            Assert.Equal(10, lEveryFrame.Count);
        }

        [Fact]
        public void OpenFrame_ReadsMetersFrameFromEitherEnd_AndNoImagePastTheEnd()
        {
            string csVideo = FormDriver.MakeVideo(FormDriver.NewFolder(), "a.MOV", FormDriver.Red, FormDriver.Blue, FormDriver.Blue);
            Mat cFrame;
            Bitmap cImage, cNdvi;
            Assert.Equal(ANPAgro.Status.Success, m_cAgro.OpenFrame(1, false, csVideo, out cFrame, out cImage, out cNdvi, 11, 11, 3));
            Assert.True(cImage.GetPixel(320, 180).R > 200);
            Assert.NotNull(cNdvi);
            Assert.Equal(ANPAgro.Status.Success, m_cAgro.OpenFrame(1, true, csVideo, out cFrame, out cImage, out cNdvi, 11, 11, 3));
            Assert.True(cImage.GetPixel(320, 180).B > 200);
            // Meter 5 lies past three segments, which still reports Success but yields no images.
            Assert.Equal(ANPAgro.Status.Success, m_cAgro.OpenFrame(5, false, csVideo, out cFrame, out cImage, out cNdvi, 11, 11, 3));
            Assert.Null(cImage);
            Assert.Null(cNdvi);
            Assert.False(FormDriver.IsOpen(csVideo));
            m_cAgro.OpenFrame(25, false, csVideo, out cFrame, out cImage, out cNdvi, 11, 11, 60);
            Assert.True(cImage.GetPixel(320, 180).B > 200);
        }
    }
}
