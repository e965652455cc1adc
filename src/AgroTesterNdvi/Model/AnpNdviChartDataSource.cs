namespace AgroTesterNdvi.Model
{
    using System.Collections.Generic;

    /// <summary>
    /// One point of the chart: the meter of the row and its percentage of green
    /// </summary>
    public class AnpNdviChartDataSource
    {
        public int X { get; set; }
        public int Y { get; set; }
    }

    /// <summary>
    /// Points of the chart computed from one video, with the name of its series
    /// </summary>
    public class AnpNdviChartDataSourceExt
    {
        public string FileName { get; set; }
        public List<AnpNdviChartDataSource> AnpNdviChartDataSource { get; set; }

        /// <param name="csFileName">Name of the series, for example Filare 2</param>
        /// <param name="cChartDatasource">Points computed from the video</param>
        public AnpNdviChartDataSourceExt(string csFileName, List<AnpNdviChartDataSource> cChartDatasource)
        {
            FileName = csFileName;
            AnpNdviChartDataSource = cChartDatasource;
        }
    }
}
