/*
 * Lists drawing sheet sizes by name and holds shared option enums; GetPaperSizes returns the
 * DrawingSizes member names in declaration order, A0 first and B5 last.
 */
using System;

namespace DrawLib
{
	public enum DimTix
	{
		Off,
		On,
		AlwaysOutside,
		CheckLength,
		Right,
		Both,
		ARROWS3D
	}

	public enum DrawingSizes
	{
		A0_1189_841,
		A1_841_594,
		A2_594_420,
		A3_420_297,
		A4_297_210,
		B0_1456_1030,
		B1_1030_728,
		B2_728_515,
		B3_515_364,
		B4_364_257,
		B5_257_182
	};

	public enum DrawingTargetType
	{
		MainView,
		Block,
		Group
	}

	public enum SelectionMode
	{
		Window,
		Cross,
		CutPlane,
		ALL,
		Last
	}

	public class PaperSize
	{
		public static string [] GetPaperSizes ()
		{
			return Enum.GetNames (typeof (DrawingSizes));
		}
	}
}
