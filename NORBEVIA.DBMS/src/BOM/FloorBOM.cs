/*
 * Groups one floor's bill-of-materials entries into five MemberBOM slots, for beam, column, brace,
 * slab and wall, plus a floor name, with nothing beyond construction and get/set access.
 */
namespace DBMS.AppDB.DataClass.BOM
{
	//##ModelId=49B8824F00B0
	public class FloorBOM
	{
		//##ModelId=49B8824F00F4
		private MemberBOM beam;
		//##ModelId=49B8824F0105
		private MemberBOM column;
		//##ModelId=49B8824F0117
		private MemberBOM brace;
		//##ModelId=49B8824F011E
		private MemberBOM slab;
		//##ModelId=49B8824F012F
		private MemberBOM wall;
		//##ModelId=49B8824F013F
		private string floorName;

		//##ModelId=49B8824F014F
		public FloorBOM()
		{
			// Each slot starts as its own empty MemberBOM and the name as an empty string, so a
			// newly built floor can be read without null checks.
			beam = new MemberBOM();
			column = new MemberBOM();
			brace = new MemberBOM();
			slab = new MemberBOM();
			wall = new MemberBOM();

			floorName = string.Empty;
		}

		//##ModelId=49B8824F015F
		public MemberBOM Beam
		{
			get
			{
				return beam;
			}
			set
			{
				// Setters keep the caller's reference, so later changes to that MemberBOM show
				// here too.
				beam = value;
			}
		}

		//##ModelId=49B8824F0170
		public MemberBOM Column
		{
			get
			{
				return column;
			}
			set
			{
				column = value;
			}
		}

		//##ModelId=49B8824F0180
		public MemberBOM Brace
		{
			get
			{
				return brace;
			}
			set
			{
				brace = value;
			}
		}

		//##ModelId=49B8824F0195
		public MemberBOM Slab
		{
			get
			{
				return slab;
			}
			set
			{
				slab = value;
			}
		}

		//##ModelId=49B8824F01A1
		public MemberBOM Wall
		{
			get
			{
				return wall;
			}
			set
			{
				wall = value;
			}
		}

		//##ModelId=49B8824F01AC
		public string FloorName
		{
			get
			{
				return floorName;
			}
			set
			{
				floorName = value;
			}
		}
	}
}
