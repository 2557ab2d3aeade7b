/*
 * A value type that holds a height and a width, read through matching properties and compared only
 * by the sign of their product.
 */
using System;

namespace NORBEVIA.MathLib
{
	/// <summary>
	/// Represents a basis rectangle.
	/// </summary>
  #region RectProperty
  public struct RectProperty
	{
      /// <summary>
      ///    height
      /// </summary>
    public double height;
      /// <summary>
      ///     width
      /// </summary>
    public double width;

        public double Height
        {
          get { return height; }
          set { height = value; }
        }

    public double Width
    {
       get { return width; }
       set { width = value; }
    }

        public RectProperty(double height, double width)
        {
          this.height = height;
          this.width = width;
        }

        /// <summary>
        /// Copies both fields through the main constructor.
        /// </summary>
        public RectProperty(RectProperty rectangle) :
          this(rectangle.height, rectangle.width)
        {
        } 
	
      /// <summary>
         /// 넓이가 '+' 인지 판단합니다.
         /// </summary>
         public bool IsPositiveArea
         {
                get 
                {
                    // True only when the product is above zero, so two negative sides count as
                    // positive: for example, -2 * -3 = 6. A zero side gives false.
                    if ((height * width) > 0.0)
                        return true;
                    else
                        return false;                       
                }                
         }
      public override string ToString()
      {
        // Writes height first, for example "2/3" for height 2 and width 3.
        return String.Format("{0}/{1}", height, width);       
      }
    }
  #endregion
}
