/*
 * Plain container for a rectangle's position, size and edges as doubles. Nothing keeps the edge
 * values consistent with X, Y, Width and Height.
 */
namespace Zenrinia.Spa.Model.JsInterop
{
    //Based on https://chromedevtools.github.io/devtools-protocol/tot/DOM/#type-Rect
    public class BoundingClientRect
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }
        public double Left { get; set; }
    }
}
