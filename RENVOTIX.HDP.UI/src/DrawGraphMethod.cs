namespace RENVOTIX.HDP.UI
{
    /// <summary>
    /// Draws one graph type of a view; GraphMethodDict holds one for each view and graph type.
    /// </summary>
    public delegate void DrawGraphMethod(HdpData hdpData);
}
