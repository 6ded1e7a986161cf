using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.IO;
using RENVOTIX.HDP.HDPData;

namespace RENVOTIX.HDP.UI
{
    /// <summary>
    /// 그래프 기본 클래스
    /// </summary>
    public class BaseHdpGraph
    {

        #region 변수

        protected Canvas canvas;

        protected int orgX, orgY;

        #endregion

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="canvas">그래프를 그려줄 캔버스</param>
        public BaseHdpGraph(Canvas canvas)
        {
            this.canvas = canvas;
            // Set here but not read by any of the drawing methods below, which use their own fixed
            // start coordinates.
            orgX = 100;
            orgY = 75;
        }

        /// <summary>
        /// 주별 그래프
        /// </summary>
        public void DrawWeeklyGraph()
        {
            int startX, startY, width, height;
            int vLineCount, horLineCount;

            #region 레이아웃에 맞게 추가, 수정

            startX = 64; // X좌표
            startY = 70; // Y좌표

            width = 560; //캔버스 너비
            height = 320; // 캔버스 높이

            vLineCount = 7; //7일
            horLineCount = 8; // 8개

            #endregion

            DrawGrid(startX, startY, width, height, vLineCount, horLineCount);
        }

        /// <summary>
        /// 월별 그래프
        /// </summary>
        public void DrawMonthlyGraph()
        {
            int startX, startY, width, height;
            int vLineCount, horLineCount;

            startX = 64; // X좌표
            startY = 70; // Y좌표

            width = 570; //캔버스 너비
            height = 320; // 캔버스 높이

            // 570/30 rounds down to 19 pixels per day, so the grid ends 570 minus 570 pixels,
            // which is wider than the day columns cover.
            vLineCount = 30; //30일
            horLineCount = 8; // 8개

            DrawGrid(startX, startY, width, height, vLineCount, horLineCount);
        }

        /// <summary>
        /// 년별 그래프
        /// </summary>
        public void DrawYearlyGraph()
        {
            int startX, startY, width, height;
            int vLineCount, horLineCount;

            #region 레이아웃에 맞게 추가, 수정

            startX = 64; // X좌표
            startY = 70; // Y좌표

            width = 564; //캔버스 너비
            height = 320; // 캔버스 높이

            vLineCount = 12; //12개월
            horLineCount = 8; // 8개

            #endregion

            DrawGrid(startX, startY, width, height, vLineCount, horLineCount);
        }

        public void DrawAllGraph()
        {
            int startX, startY, width, height;
            int vLineCount, horLineCount;

            #region 레이아웃에 맞게 추가, 수정

            startX = 64; // X좌표
            startY = 70; // Y좌표

            width = 564; //캔버스 너비
            height = 320; // 캔버스 높이

            // A single interval, so only the left and right borders are drawn vertically.
            vLineCount = 1;
            horLineCount = 8; // 8개

            #endregion

            DrawGrid(startX, startY, width, height, vLineCount, horLineCount);
        }

        public void DrawDataListGraph()
        {
            int startX, startY, width, height;
            int vLineCount, horLineCount;

            #region 레이아웃에 맞게 추가, 수정

            startX = 64; // X좌표
            startY = 70; // Y좌표

            width = 564; //캔버스 너비
            height = 320; // 캔버스 높이

            // Two intervals, so there is one middle divider at 64+282=346.
            vLineCount = 2;
            horLineCount = 8; // 8개

            #endregion

            DrawGrid(startX, startY, width, height, vLineCount, horLineCount);
        }



        /// <summary>
        /// 선을 그리는 함수
        /// </summary>
        /// <param name="startPt">시작 포인트</param>
        /// <param name="endPt">끝 포인트</param>
        protected void DrawingLine(Point startPt, Point endPt)
        {
            DrawingLine(startPt, endPt, 1);
        }

        /// <summary>
        /// 선을 그리는 함수
        /// </summary>
        /// <param name="startPt">시작 포인트</param>
        /// <param name="endPt">끝 포인트</param>
        protected void DrawingLine(Point startPt, Point endPt, double penWidth)
        {
            LineGeometry line = new LineGeometry();
            line.StartPoint = startPt;
            line.EndPoint = endPt;

            System.Windows.Shapes.Path path = new System.Windows.Shapes.Path();
            // A nearly black, fully opaque stroke that all lines share. A new brush is created for
            // each line.
            path.Stroke = new SolidColorBrush(Color.FromArgb(255, 5, 0, 0));
            path.StrokeThickness = penWidth;
            path.Data = line;

            // Each call adds a Path to the canvas and never removes any, so drawing twice on the
            // same canvas stacks duplicate lines.
            this.canvas.Children.Add(path);
        }

        /// <summary>
        /// 곡선을 그리는 함수
        /// </summary>
        /// <param name="startPt">시작 포인트</param>
        /// <param name="point1">bezier 곡선 포인트1</param>
        /// <param name="point2">bezier 곡선 포인트2</param>
        /// <param name="point3">bezier 곡선 포인트3</param>
        protected void DrawingCurve(Point startPt, Point point1, Point point2, Point point3, double penWidth)
        {
            // A cubic Bezier where Point1 and Point2 are the control points and Point3 is the end
            // point.
            BezierSegment bezier = new BezierSegment();
            bezier.Point1 = point1;
            bezier.Point2 = point2;
            bezier.Point3 = point3;

            System.Windows.Shapes.Path path = new System.Windows.Shapes.Path();
            PathFigure path1Figure = new PathFigure();
            path1Figure.StartPoint = startPt;
            path1Figure.Segments.Add(bezier);

            path.Stroke = new SolidColorBrush(Color.FromArgb(255, 5, 0, 0));
            path.StrokeThickness = penWidth;
            PathGeometry pathGeometry = new PathGeometry();
            pathGeometry.Figures.Add(path1Figure);

            path.Data = pathGeometry;
            this.canvas.Children.Add(path);
        }

        /// <summary>
        /// 격자를 그리는 함수
        /// </summary>
        /// <param name="startX">격자의 X 시작좌표</param>
        /// <param name="startY">격자의 Y 시작좌표</param>
        /// <param name="width">너비</param>
        /// <param name="height">높이</param>
        /// <param name="xCount">X축 선 갯수</param>
        /// <param name="yCount">Y축 선 갯수</param>
        protected void DrawGrid(int startX, int startY, int width, int height, int xCount, int yCount)
        {
            // Integer division drops the remainder, so the last vertical line can fall short of
            // the right edge. For example, 570/30 gives 19, so the lines reach 64+570=634 while
            // the frame goes to startX+width. xCount and yCount must not be zero, or this throws
            // DivideByZeroException.
            int widthStep = width / xCount;
            int heightStep = height / yCount;

            // x축 선
            for (int i = 0; i <= xCount; i++)
            {
                Point fromPoint = new Point(startX + widthStep * i, startY);
                Point toPoint = new Point(startX + widthStep * i, startY + height);

                DrawingLine(fromPoint, toPoint);
            }

            // y축 선
            for (int i = 0; i <= yCount; i++)
            {
                Point fromPoint = new Point(startX, startY + i * heightStep);
                // The horizontal lines always span the full width, even when the vertical steps
                // were rounded down.
                Point toPoint = new Point(startX + width, startY + i * heightStep);

                DrawingLine(fromPoint, toPoint);
            }
        }
    }
}
////////////////////////////////////////////////////혈압/////////////////////////////////////////////
namespace RENVOTIX.HDP.UI
{
    /// <summary>
    /// 혈압 그래프
    /// </summary>
    public class BloodPressureHdpGraph : BaseHdpGraph
    {
        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="canvas">그래프를 그려줄 캔버스</param>
        public BloodPressureHdpGraph(Canvas canvas) : base (canvas) { }

        /// <summary>
        /// 측정 그래프
        /// </summary>
        public void DrawMeasuringGraph()
        {
            int startX, startY, width, height;
            int vLineCount, horLineCount;

            #region 레이아웃에 맞게 추가, 수정

            startX = 64; // X좌표
            startY = 70; // Y좌표

            // Same layout as the weekly grid: 560/7 gives exactly 80 pixels per day.
            width = 560; //캔버스 너비
            height = 320; // 캔버스 높이

            vLineCount = 7; //7일
            horLineCount = 8; // 8개

            #endregion

            DrawGrid(startX, startY, width, height, vLineCount, horLineCount);
        }
    }
}
