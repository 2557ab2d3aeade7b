/*
 * Wraps one BinaryReader or one BinaryWriter and passes each typed read or write, flush, seek and
 * close straight to it, so values come back in the layout BinaryWriter produced. An instance holds
 * only the object it was built with and the other field stays null, so only the matching group of
 * methods can be called on it. Every member is virtual, so a subclass can change how any single
 * value is handled.
 */
using System.IO;

namespace DBMS.AppDB.File
{
	/// <summary>
	/// Norbevia Binary File 처리용 class
	/// </summary>
	public class NORBEVIA_File
	{
#region Variables
		/// <summary>
		/// Set only by the reader constructor; the Read methods and ReadClose need an instance
		/// built from a BinaryReader.
		/// </summary>
		private BinaryReader myBinaryReader;
		/// <summary>
		/// Set only by the writer constructor; the Write methods, WriteFlush, WriteSeek and
		/// WriteClose need it.
		/// </summary>
		private BinaryWriter myBinaryWriter;
#endregion

#region Constructor
		public NORBEVIA_File(BinaryReader reader)
		{
			this.myBinaryReader = reader;
		}

		public NORBEVIA_File(BinaryWriter writer)
		{
			this.myBinaryWriter = writer; 
		}
#endregion

#region methods
#region Write
		public virtual void Write(bool value)
		{
			this.myBinaryWriter.Write(value);
		}
		
		public virtual void Write(byte value)
		{
			 this.myBinaryWriter.Write(value);
		}
		
		/// <summary>
		/// The bytes go out with no length before them, so whoever reads them back must already
		/// know the count to pass to ReadBytes.
		/// </summary>
		public virtual void Write(byte[] value)
		{
			 this.myBinaryWriter.Write(value);
		}
		
		public virtual void Write(char value)
		{
			 this.myBinaryWriter.Write(value);
		}
		
		/// <summary>
		/// The chars are encoded with the writer's encoding and no count is written, so ReadChars
		/// needs the count from elsewhere.
		/// </summary>
		public virtual void Write(char[] value)
		{
			 this.myBinaryWriter.Write(value);
		}
		
		public virtual void Write(decimal value)
		{
			 this.myBinaryWriter.Write(value);
		}
		
		public virtual void Write(double value)
		{
			 this.myBinaryWriter.Write(value);
		}
		
		public virtual void Write(short value)
		{
			 this.myBinaryWriter.Write(value);
		}
		
		public virtual void Write(int value)
		{
			 this.myBinaryWriter.Write(value);
		}
		
		public virtual void Write(sbyte value)
		{
			 this.myBinaryWriter.Write(value);
		}
		
		public virtual void Write(float value)
		{
			 this.myBinaryWriter.Write(value);
		}
		
		/// <summary>
		/// BinaryWriter puts a length prefix before the encoded text, which is what ReadString
		/// expects to find.
		/// </summary>
		public virtual void Write(string value)
		{
			 this.myBinaryWriter.Write(value);
		}
		
		public virtual void Write(ushort value)
		{
			 this.myBinaryWriter.Write(value);
		}
		
		public virtual void Write(uint value)
		{
			 this.myBinaryWriter.Write(value);
		}
		
		public virtual void Write(ulong value)
		{
			 this.myBinaryWriter.Write(value);
		}
		
		/// <summary>
		/// Writes count items starting at index; index plus count must stay within the array.
		/// </summary>
		public virtual void Write(byte[] buffer,int index,int count)
		{
			 this.myBinaryWriter.Write(buffer,index,count);
		}
		
		public virtual void Write(char[] chars,int index,int count)
		{
			 this.myBinaryWriter.Write(chars,index,count);
		}

		public virtual void WriteFlush()
		{
			this.myBinaryWriter.Flush();	
		}
		
		/// <summary>
		/// Moves the underlying stream and returns its new position; the offset is limited to the
		/// int range.
		/// </summary>
		public virtual long WriteSeek(int offset,SeekOrigin origin)
		{
			return this.myBinaryWriter.Seek(offset,origin);
		}
	
		/// <summary>
		/// Closing the writer flushes it first; no further writes can be made through this
		/// instance.
		/// </summary>
		public virtual void WriteClose()
		{
			this.myBinaryWriter.Close();	
		}
#endregion
		
#region Read
		public virtual void ReadClose()
		{
			 this.myBinaryReader.Close();
		}
		
		public virtual bool ReadBoolean()
		{
			return this.myBinaryReader.ReadBoolean();
		}
		
		public virtual byte ReadByte()
		{
			return this.myBinaryReader.ReadByte();
		}
		
		/// <summary>
		/// Returns fewer than count bytes if the stream ends first, so callers should check the
		/// length of the result.
		/// </summary>
		public virtual byte[] ReadBytes(int count)
		{
			return this.myBinaryReader.ReadBytes(count);
		}
		
		public virtual char ReadChar()
		{
			return this.myBinaryReader.ReadChar();
		}
		
		public virtual char[] ReadChars(int count)
		{
			return this.myBinaryReader.ReadChars(count);
		}
		
		public virtual decimal ReadDecimal()
		{
			return this.myBinaryReader.ReadDecimal();
		}
		
		public virtual double ReadDouble()
		{
			return this.myBinaryReader.ReadDouble();
		}
		
		public virtual short ReadInt16()
		{
			return this.myBinaryReader.ReadInt16();
		}
		
		public virtual int ReadInt32()
		{
			return this.myBinaryReader.ReadInt32();
		}
		
		public virtual long ReadInt64()
		{
			return this.myBinaryReader.ReadInt64();
		}
		
		public virtual sbyte ReadSByte()
		{
			return this.myBinaryReader.ReadSByte();
		}
		
		public virtual float ReadSingle()
		{
			return this.myBinaryReader.ReadSingle();
		}
		
		/// <summary>
		/// Reads back the length-prefixed text that Write(string) produced.
		/// </summary>
		public virtual string ReadString()
		{
			return this.myBinaryReader.ReadString();
		}
		
		public virtual ushort ReadUInt16()
		{
			return this.myBinaryReader.ReadUInt16();
		}
		
		public virtual uint ReadUInt32()
		{
			return this.myBinaryReader.ReadUInt32();
		}
		
		public virtual ulong ReadUInt64()
		{
			return this.myBinaryReader.ReadUInt64();
		}
#endregion
#endregion


	}
}
