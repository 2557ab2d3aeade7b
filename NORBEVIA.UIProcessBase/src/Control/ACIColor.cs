using System;
using System.Drawing;

namespace NORBEVIA.UIProcess.Base.Control
{
	/// <summary>
	/// CAD colour index (ACI) colours and names. 1 to 9 are the named colours; 10 to 249 run
	/// through 24 hues 15 degrees apart, ten shades each (even: full colour, odd: half
	/// saturation; darker every two steps); 250 to 255 are greys.
	/// </summary>
	public static class ACIColor
	{
		private static readonly Color[] Named =
		{
			Color.Black, Color.FromArgb(255, 0, 0), Color.FromArgb(255, 255, 0), Color.FromArgb(0, 255, 0),
			Color.FromArgb(0, 255, 255), Color.FromArgb(0, 0, 255), Color.FromArgb(255, 0, 255),
			Color.FromArgb(255, 255, 255), Color.FromArgb(128, 128, 128), Color.FromArgb(192, 192, 192)
		};
		private static readonly int[] Values = { 255, 204, 153, 127, 76 };
		private static readonly int[] Greys = { 51, 91, 132, 173, 214, 255 };

		/// <summary>
		/// RGB of a colour index; 0 and indices outside 1 to 255 (by layer, by block) give black.
		/// </summary>
		public static Color GetACItoRGB(int aci)
		{
			if (aci < 1 || aci > 255)
				return Color.Black;
			if (aci < 10)
				return Named[aci];
			if (aci >= 250)
			{
				int g = Greys[aci - 250];
				return Color.FromArgb(g, g, g);
			}
			double hue = (aci / 10 - 1) * 15.0;
			int shade = aci % 10;
			double v = Values[shade / 2];
			double s = (shade % 2 == 0) ? 1.0 : 0.5;
			// HSV to RGB
			double c = v * s;
			double x = c * (1 - Math.Abs(hue / 60.0 % 2 - 1));
			double m = v - c;
			double r, gr, b;
			if (hue < 60) { r = c; gr = x; b = 0; }
			else if (hue < 120) { r = x; gr = c; b = 0; }
			else if (hue < 180) { r = 0; gr = c; b = x; }
			else if (hue < 240) { r = 0; gr = x; b = c; }
			else if (hue < 300) { r = x; gr = 0; b = c; }
			else { r = c; gr = 0; b = x; }
			return Color.FromArgb((int)Math.Round(r + m), (int)Math.Round(gr + m), (int)Math.Round(b + m));
		}

		/// <summary>
		/// Name shown for a colour index: 0 ByLayer, 1 to 7 the colour names, 256 ByBlock, any
		/// other index its number.
		/// </summary>
		public static string GetColorString(int aci)
		{
			switch (aci)
			{
				case 0: return "ByLayer";
				case 1: return "red";
				case 2: return "yellow";
				case 3: return "green";
				case 4: return "cyan";
				case 5: return "blue";
				case 6: return "magenta";
				case 7: return "white";
				case 256: return "ByBlock";
			}
			return Convert.ToString(aci);
		}
	}
}
