/*
 * Builds an edge segment from two points: it orders the endpoints, computes the angle in degrees
 * and rounds the midpoint to integer coordinates.
 */
namespace BELRERIX
{
  //edge segment with angle and midpoint
  public struct EdgeSeg {
    public PT p1; public PT p2; public PT pMid; public double angle; public bool vertical;
    public EdgeSeg(PT P1,PT P2){
            //sort so that p1 is leftmost (horizontal) or bottommost (vertical)
      if(System.Math.Abs(P1.x-P2.x) > System.Math.Abs(P1.y-P2.y)){
        vertical = false;
        if(P1.x < P2.x){p1 = P1; p2 = P2;}
        else          {p2 = P1; p1 = P2;}
      }
      else                    {
        vertical = true;
        // For vertical segments, p1 takes the larger y.
        if(P1.y < P2.y){p1 = P2; p2 = P1;}
        else          {p1 = P1; p2 = P2;}
      }
      //angle between -45 and 135
      if(System.Math.Abs(P1.x-P2.x) > 1e-10)
      {
        // Example: (0,0),(10,5) gives Atan(5/-10) ≈ -26.6 degrees.
        angle = System.Math.Atan((double)(p2.y-p1.y)/(p1.x-p2.x))*180.0/System.Math.PI;
        // Atan yields (-90,90), so adding 180 keeps the result within [-45,135).
        if(angle < -45.0)angle += 180.0;
      }
      else if(System.Math.Abs(p1.y-p2.y)>1e-10)angle = 90.0;
      else                    angle = 0.0;
      // Math.Round rounds halves to even by default, so 2.5 becomes 2.
      pMid.x = (int)(System.Math.Round(0.5*(p1.x+p2.x)));
      pMid.y = (int)(System.Math.Round(0.5*(p1.y+p2.y)));
    }
  }
}
