/*
 * Holds compression-rebar lengths in three nested lookups: yield strength, then concrete strength,
 * then bar diameter. The nested maps are read and written as a whole through T_FyRebarLength_Map.
 */
using System;
using System.IO;


namespace DBMS.AppDB.DataClass.Parameters
{
	public class DevCompressionRebar
	{

		private T_FyRebarLength_Map _rebars;

		public T_FyRebarLength_Map Rebars
        {
            get { return _rebars; }
			set { _rebars = value; }
        }

		public DevCompressionRebar()
        {
			_rebars = new T_FyRebarLength_Map();
        }

		/// <summary>
		/// Returns false with length 0 when any of the three levels is missing. For example, if fy
		/// is present but fc is absent, the diameter lookup is never tried.
		/// </summary>
		public bool GetRebarLength(uint fy, uint fc, uint rebarDia, out double length)
        {
			length = 0;
			bool isOk = false;

			T_FcRebarLength_Map tFcRebarLength_Map;

			if (_rebars.TryGetValue(fy, out tFcRebarLength_Map))
            {
				T_RebarLength_Map tRebarLength_Map;

				if (tFcRebarLength_Map.TryGetValue(fc, out tRebarLength_Map))
                {
					isOk = tRebarLength_Map.TryGetValue(rebarDia, out length);
                }

            }

			return isOk;


        }

		/// <summary>
		/// The result depends only on T_FyRebarLength_Map's Equals applied to the two Rebars maps.
		/// </summary>
		public bool Equals( DevCompressionRebar obj )
		{
			if( obj == null )
			{
					return false;
			}
			if( obj == null )
			{
					return false;
			}
			DevCompressionRebar SP = obj as DevCompressionRebar;
			if( !this.Rebars.Equals( SP.Rebars ) )
			{
					return false;
			}

			return true;
		}

		/// <summary>
		/// The map read from the stream replaces the empty one created by the constructor.
		/// </summary>
		public static DevCompressionRebar Read(System.IO.BinaryReader myBinaryReader)
		{
			DevCompressionRebar devCompressionRebar = new DevCompressionRebar();
			devCompressionRebar._rebars = T_FyRebarLength_Map.Read(myBinaryReader);


			return devCompressionRebar;

		}

		public void Write(System.IO.BinaryWriter myBinaryWriter)
		{
			_rebars.Write(myBinaryWriter);
		}
	}


}
