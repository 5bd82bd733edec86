/*
 * Loads a JSON array of player-count snapshots picked in a file dialog, builds a LogModel from it
 * and plots three of its counts as coloured polylines on the cGraph canvas. The open handler
 * stores the model in the Model field before calling ReDrawGraph, which reads that field and the
 * canvas's laid-out size, so a model must exist before drawing. The other menu handlers clear the
 * model and canvas, minimise the window or close it.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using PlayerLogGraph.Utili;

using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace PlayerLogGraph
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Set only after a successful parse and reset to null by Clear; ReDrawGraph assumes it is
        /// non-null.
        /// </summary>
        private LogModel Model;

        public MainWindow()
        {
            InitializeComponent();
            // Drawing later scales to the canvas's actual laid-out size, not to these screen
            // values.
            this.winGraph.Width = SystemParameters.PrimaryScreenWidth;
            this.winGraph.Height = SystemParameters.PrimaryScreenHeight;
        }

        private void MiFileOpen_Click(object sender, RoutedEventArgs e)
        {
            var path = Utili.Utili.DisplayOpenFileDialog();
            // A null path means the dialog was cancelled, so the current graph is kept.
            if (path == null)
            {
                return;
            }
            try
            {
                // Lines are joined with no separator, which JSON tolerates when breaks fall
                // between tokens; errors opening or reading the file reach the outer catch.
                StreamReader sr = new StreamReader(File.OpenRead(path));
                StringBuilder str = new StringBuilder();
                while(!sr.EndOfStream)
                {
                    str.Append(sr.ReadLine());
                }
                sr.Close();

                // Parse, model and drawing errors get a fixed message; Model is assigned only
                // after LogModel's constructor succeeds, so a bad file keeps the previous model.
                try
                {
                    JArray jArray = JArray.Parse(str.ToString());
                    Model = new LogModel(jArray);
                    this.ReDrawGraph();
                    this.NS.Content = String.Format("{0}", Model.Snapshots.Count);
                    this.DFS.Content = Model.FirstLog.ToString("yyyy-MM-dd HH:mm:ss");
                    this.DLS.Content = Model.LastLog.ToString("yyyy-MM-dd HH:mm:ss");
                }
                catch(Exception)
                {
                    MessageBox.Show("Input file not correct!", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                } 
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void ReDrawGraph()
        {
            // Each redraw starts from an empty canvas, so repeated loads don't stack graphs.
            this.cGraph.Children.Clear();

            // Horizontal and Vertical axis
            double count = this.Model.Snapshots.Count;
            double x0, y0, x1, y1, x, y, xInterval, yInterval;
            x0 = 10.0;
            // y0 is the x-axis, 10 pixels above the bottom; 0..y0 is split into 17 bands, one per
            // count unit. Example: ActualHeight 350 gives y0 = 340 and yInterval = 20.
            y0 = this.cGraph.ActualHeight - 10.0;
            x1 = this.cGraph.ActualWidth - 10.0;
            y1 = this.cGraph.ActualHeight - 10.0;
            yInterval = y0 / 17.0;
            // The snapshots span x0 to x1 with half a step spare, so the loops below stop after the
            // last one whatever the rounding. Example: width 1015 and 100 snapshots give a step of
            // 10, so points sit at 10, 20, up to 1000.
            xInterval = (x1 - x0) / (count - 0.5);


            GeometryGroup g = new GeometryGroup();
            g.Children.Add(new LineGeometry(new Point(0, this.cGraph.ActualHeight - 10), new Point(this.cGraph.ActualWidth, this.cGraph.ActualHeight - 10)));

            // Per-snapshot ticks are skipped above 150 snapshots; the first tick sits one step
            // right of the vertical axis.
            if (count <= 150)
            {
                x = x0 + xInterval;
                while (x <= x1)
                {
                    g.Children.Add(new LineGeometry(new Point(x, y0 - 5), new Point(x, y0 + 5)));
                    x += xInterval;
                }
            }
            System.Windows.Shapes.Path p = new System.Windows.Shapes.Path();
            p.StrokeThickness = 1;
            p.Stroke = Brushes.Gray;
            p.Data = g;
            this.cGraph.Children.Add(p);

            g = new GeometryGroup();
            g.Children.Add(new LineGeometry(new Point(x0, 0), new Point(x0, this.cGraph.ActualHeight)));
            // Vertical ticks mark each count unit from yInterval down the canvas, stopping one
            // band short of the bottom.
            for (y = yInterval; y <= this.cGraph.ActualHeight - yInterval; y += yInterval)
            {
                g.Children.Add(new LineGeometry(new Point(x0 - 5, y), new Point(x0 + 5, y)));
            }
            p = new System.Windows.Shapes.Path();
            p.StrokeThickness = 1;
            p.Stroke = Brushes.Gray;
            p.Data = g;
            this.cGraph.Children.Add(p);
            
            // Colour index n matches the switch: blue for NumBots, green for NumRealPlayers, red
            // for NumPlayers.
            var brushes = new Brush[] { Brushes.Blue, Brushes.Green, Brushes.Red };
            for(int n= 0; n < 3; n++)
            {
                PointCollection pc = new PointCollection();
                switch (n)
                {
                    case 0:
                        int i = 0;
                        // x and i advance together, so snapshot i lands at x0 + i * xInterval.
                        for (x = x0; x <= x1; x += xInterval)
                        {
                            // A count c maps to yInterval * (17 - c), so 0 sits on the axis and 16
                            // on the top band; larger counts are pinned to the top band and
                            // negatives to the axis. Example with yInterval 20: a count of 5 gives
                            // y = 240.
                            y = yInterval * (17 - this.Model.Snapshots[i].NumBots);
                            if (y < yInterval)
                                y = yInterval;
                            if (y > yInterval * 17)
                                y = yInterval * 17;
                            pc.Add(new Point(x, y));
                            i++;
                        }
                        break;
                    case 1:
                        i = 0;
                        for (x = x0; x <= x1; x += xInterval)
                        {
                            y = yInterval * (17 - this.Model.Snapshots[i].NumRealPlayers);
                            if (y < yInterval)
                                y = yInterval;
                            if (y > yInterval * 17)
                                y = yInterval * 17;
                            pc.Add(new Point(x, y));
                            i++;
                        }
                        break;
                    case 2:
                        i = 0;
                        for (x = x0; x <= x1; x += xInterval)
                        {
                            y = yInterval * (17 - this.Model.Snapshots[i].NumPlayers);
                            if (y < yInterval)
                                y = yInterval;
                            if (y > yInterval * 17)
                                y = yInterval * 17;
                            pc.Add(new Point(x, y));
                            i++;
                        }
                        break;

                }
                Polyline pl = new Polyline();
                pl.StrokeThickness = 1;
                pl.Stroke = brushes[n];
                pl.Points = pc;
                this.cGraph.Children.Add(pl);
            }
        }

        private void MiFileClear_Click(object sender, RoutedEventArgs e)
        {
            this.Model = null;
            this.cGraph.Children.Clear();
        }

        private void MiWindowMini_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState= WindowState.Minimized;
        }

        private void MiWindowClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
