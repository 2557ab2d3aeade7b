/*
 * Classifies steel connection types: it tells which types count as fixed, converts a type to and
 * from a pair of localized strings for connection kind and weld face, and ranks types by a
 * priority number. Each overload that takes a uint casts it to SteelConnectTypeEnum and calls the
 * enum version. The strings are produced and compared only through resource lookups with _K, so
 * both directions use the same text.
 */
namespace DBMS.AppDB.DataClass.Model.Enums
{
	public class SteelConnectTypeFinder
	{
		public static bool IsFixedType(uint numType)
		{
			// There is no range check; a number that matches none of the listed members is simply
			// not fixed.
			return IsFixedType((SteelConnectTypeEnum)numType);
		}
		
		public static bool IsFixedType(SteelConnectTypeEnum type)
		{
			// Exactly five members count as fixed; the Pin types and None do not.
			return type == SteelConnectTypeEnum.Fix_Hide || 
				type == SteelConnectTypeEnum.Fix1 || 
				type == SteelConnectTypeEnum.Fix2 ||
				type == SteelConnectTypeEnum.ContMemb ||
				type == SteelConnectTypeEnum.BasePlate;
		}
		
		public static void GetConnectTypeString(uint numericType, ref string type, ref string weld)
		{
			GetConnectTypeString((SteelConnectTypeEnum)numericType, ref type, ref weld);
		}
		
		public static void GetConnectTypeString(SteelConnectTypeEnum connType, ref string type, ref string weld)
		{
			// None, ContMemb, BasePlate, Fix_Hide and any unlisted value all give a moment
			// connection with no weld display.
			switch(connType)
			{
				case SteelConnectTypeEnum.None:
					type = NORBEVIA.Resource.TC._K("MOMENT_CONNECTION");
					weld = NORBEVIA.Resource.TC._K("NODISPLAY");
					break;
					
				case SteelConnectTypeEnum.Fix1:
					type = NORBEVIA.Resource.TC._K("MOMENT_CONNECTION");
					weld = NORBEVIA.Resource.TC._K("1FACE_SHEAR");
					break;
					
				case SteelConnectTypeEnum.Fix2:
					type = NORBEVIA.Resource.TC._K("MOMENT_CONNECTION");
					weld = NORBEVIA.Resource.TC._K("2FACE_SHEAR");
					break;
					
				case SteelConnectTypeEnum.Pin1:
					type = NORBEVIA.Resource.TC._K("SHEAR_CONNECTION");
					weld = NORBEVIA.Resource.TC._K("1FACE_SHEAR");
					break;
					
				case SteelConnectTypeEnum.Pin2:
					type = NORBEVIA.Resource.TC._K("SHEAR_CONNECTION");
					weld = NORBEVIA.Resource.TC._K("2FACE_SHEAR");
					break;
					
				case SteelConnectTypeEnum.ContMemb:
				case SteelConnectTypeEnum.BasePlate:
				case SteelConnectTypeEnum.Fix_Hide:
					type = NORBEVIA.Resource.TC._K("MOMENT_CONNECTION");
					weld = NORBEVIA.Resource.TC._K("NODISPLAY");
					break;
					
				case SteelConnectTypeEnum.Pin_Hide:
					type = NORBEVIA.Resource.TC._K("SHEAR_CONNECTION");
					weld = NORBEVIA.Resource.TC._K("NODISPLAY");
					break;
					
				default:
					type = NORBEVIA.Resource.TC._K("MOMENT_CONNECTION");
					weld = NORBEVIA.Resource.TC._K("NODISPLAY");
					break;

			}
		}
		
		public static SteelConnectTypeEnum GetConnectType(string type, string weld)
		{
            // Any type text other than moment connection counts as shear. Not every type
            // round-trips: None, ContMemb and BasePlate come back as Fix_Hide.
            SteelConnectTypeEnum reType = SteelConnectTypeEnum.Fix_Hide;

            if (type == NORBEVIA.Resource.TC._K("MOMENT_CONNECTION"))
            {
                if (weld == NORBEVIA.Resource.TC._K("1FACE_SHEAR"))      { reType = SteelConnectTypeEnum.Fix1; }
				else if (weld == NORBEVIA.Resource.TC._K("2FACE_SHEAR")) { reType = SteelConnectTypeEnum.Fix2; }
				else                                                  { reType = SteelConnectTypeEnum.Fix_Hide; }
            }
            else
			{
				if (weld == NORBEVIA.Resource.TC._K("1FACE_SHEAR"))      { reType = SteelConnectTypeEnum.Pin1; }
				else if (weld == NORBEVIA.Resource.TC._K("2FACE_SHEAR")) { reType = SteelConnectTypeEnum.Pin2; }
				else                                                  { reType = SteelConnectTypeEnum.Pin_Hide; }
			}

			return reType;			
		}
		
		public static uint GetPriorityOrder(SteelConnectTypeEnum type)
		{
			// Shear types get 1 to 3 and moment types get 4 to 6. None, ContMemb, BasePlate and
			// unlisted values get 0.
			uint order = 0;
			
			switch(type)
			{
				case SteelConnectTypeEnum.Pin_Hide:				order = 1; break;
				case SteelConnectTypeEnum.Pin1:					order = 2; break;
				case SteelConnectTypeEnum.Pin2:					order = 3; break;
				case SteelConnectTypeEnum.Fix_Hide:				order = 4; break;
				case SteelConnectTypeEnum.Fix1:					order = 5; break;
				case SteelConnectTypeEnum.Fix2:					order = 6; break;
			}
			
			return order;			
		}
	}
}
