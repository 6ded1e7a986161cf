/*
 * Draws the body-weight measurement grid on the supplied canvas by passing a fixed rectangle and
 * fixed scale counts to the base class's DrawGrid.
 */
using System.Windows.Controls;

namespace RENVOTIX.HDP.UI
{
    public class BodyWeightHdpGraph : BaseHdpGraph
    {
        public BodyWeightHdpGraph(Canvas canvas) : base(canvas) { }

        public void DrawMeasuringGraph() 
        {
            const int x = 64;
            const int y = 70;
            const int width = 560; // GraphSize
            const int height = 320;
            // Seven x divisions and eight y divisions go with the 560 by 320 area placed at 64,
            // 70.
            const int xScaleCnt = 7;
            const int yScaleCnt = 8;

            // 在目标区域里面画线
            DrawGrid(x, y, width, height, xScaleCnt, yScaleCnt);
        }
    }
}
