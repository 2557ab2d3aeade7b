/*
 * Writes the global parameter set held by ParaManager.Instance to a binary stream and reads it
 * back, between a start marker string and an end marker string. Save writes every section in one
 * fixed order and stores no version number of its own. Load must read the same sections in that
 * same order, so any change to one method needs a matching change in the other. Load decides which
 * sections a file contains by comparing MGDFile.INST.FileHeader.FileVersion with thresholds, so
 * the file header must already be loaded before Load runs. Sections that older files lack are
 * either filled with ParaManager defaults or left unchanged.
 */
using System;
using DBMS;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Codes;
using DBMS.AppDB.DataClass.Parameters;
using DBMS.AppDB.DataClass.Settings;

namespace DBMS.AppDB.File
{
	/// <summary>
	/// Summary description for ParaFileMgr.
	/// </summary>
	public class ParaFileMgr
	{
		/// <summary>
		/// Single shared instance handed out by INST; it is created on first access, and the
		/// private constructor leaves INST as the only way to get one.
		/// </summary>
		private static ParaFileMgr instance;

		private ParaFileMgr()
		{
		}

		public static ParaFileMgr INST
		{
			get {
				if (instance == null) { instance = new ParaFileMgr(); }
				return instance;
			}
		}

		/// <summary>
		/// Writes every parameter in exactly the order Load expects and always returns true; any
		/// failure surfaces as an exception from the writer or from a section's own Write.
		/// </summary>
		public bool Save(System.IO.BinaryWriter myBinaryWriter)
		{
			// BinaryWriter.Write(string) emits a length-prefixed string; Load reads this marker
			// and discards it without checking its text.
			myBinaryWriter.Write("PARAMETERS START");
			#region file save
			ParaManager.Instance.BeamCode.Write(myBinaryWriter);
			ParaManager.Instance.ColumnCode.Write(myBinaryWriter);
			ParaManager.Instance.WallCode.Write(myBinaryWriter);
			ParaManager.Instance.IsoFootingCode.Write(myBinaryWriter);
			ParaManager.Instance.Rebars.Write(myBinaryWriter);
			ParaManager.Instance.RebarGrades.Write(myBinaryWriter);
			ParaManager.Instance.Concretes.Write(myBinaryWriter);
			ParaManager.Instance.EntityPrefixName.Write(myBinaryWriter);

			ParaManager.Instance.GeneralNotes.Write(myBinaryWriter);
			ParaManager.Instance.ProjectInformation.Write(myBinaryWriter);
			ParaManager.Instance.AxisSymbleDim.Write(myBinaryWriter);
			ParaManager.Instance.PlanStyle.Write(myBinaryWriter);
			ParaManager.Instance.SectionStyle.Write(myBinaryWriter);
			ParaManager.Instance.BeamListStyle.Write(myBinaryWriter);
			ParaManager.Instance.ColumnListStyle.Write(myBinaryWriter);
			ParaManager.Instance.WallListStyle.Write(myBinaryWriter);
			ParaManager.Instance.IsoFootingListStyle.Write(myBinaryWriter);
			ParaManager.Instance.GeneralNoteListStyle.Write(myBinaryWriter);
			ParaManager.Instance.SlabListStyle.Write(myBinaryWriter);
			ParaManager.Instance.OutputOption.Write(myBinaryWriter);
			ParaManager.Instance.ImportGenOption.Write(myBinaryWriter);

			ParaManager.Instance.LineLayerStyle_Form.Write(myBinaryWriter);
			ParaManager.Instance.LineLayerStyle_GenNote.Write(myBinaryWriter);
			ParaManager.Instance.LineLayerStyle_Plan.Write(myBinaryWriter);
			ParaManager.Instance.LineLayerStyle_Section.Write(myBinaryWriter);
			ParaManager.Instance.LineLayerStyle_List.Write(myBinaryWriter);

			ParaManager.Instance.TextLayerStyle_Form.Write(myBinaryWriter);
			ParaManager.Instance.TextLayerStyle_GenNote.Write(myBinaryWriter);
			ParaManager.Instance.TextLayerStyle_Plan.Write(myBinaryWriter);
			ParaManager.Instance.TextLayerStyle_Section.Write(myBinaryWriter);
			ParaManager.Instance.TextLayerStyle_List.Write(myBinaryWriter);

			ParaManager.Instance.TextStyle_Form.Write(myBinaryWriter);
			ParaManager.Instance.TextStyle_GenNote.Write(myBinaryWriter);
			ParaManager.Instance.TextStyle_Plan.Write(myBinaryWriter);
			ParaManager.Instance.TextStyle_Column.Write(myBinaryWriter);
			ParaManager.Instance.TextStyle_Section.Write(myBinaryWriter);
			ParaManager.Instance.TextStyle_List.Write(myBinaryWriter);

			ParaManager.Instance.PlanDimStyle.Write(myBinaryWriter);
			ParaManager.Instance.SectionDimStyle.Write(myBinaryWriter);
			ParaManager.Instance.ListDimStyle.Write(myBinaryWriter);
			ParaManager.Instance.GeneratedDwgs.Write(myBinaryWriter);
			ParaManager.Instance.SteelCode.Write(myBinaryWriter);
			ParaManager.Instance.SRCCode.Write(myBinaryWriter);
			ParaManager.Instance.ProjectStatus.Write(myBinaryWriter);
			// Written as a bare value with no section wrapper; Load reads it back with ReadUInt32,
			// so its type must stay a 4-byte unsigned integer.
			myBinaryWriter.Write(ParaManager.Instance.RebarDisplayType);
			ParaManager.Instance.PreferenceGeneral.Write(myBinaryWriter);
			ParaManager.Instance.PreferenceDrawing.Write(myBinaryWriter);
			ParaManager.Instance.PreferenceDevelopSplice.Write(myBinaryWriter);
			ParaManager.Instance.PreferenceRebarSpace.Write(myBinaryWriter);
			// Load reads this back as a single byte with ReadBoolean, and only for files at or
			// above the matching version threshold.
			myBinaryWriter.Write(ParaManager.Instance.IsMaxRebarSimilarFloor);
			// Load reads both material codes back with ReadUInt32, so both must stay 4-byte
			// unsigned values.
			myBinaryWriter.Write(ParaManager.Instance.CurrentRebarMaterialCode);
			myBinaryWriter.Write(ParaManager.Instance.CurrentConcreteMaterialCode);
			ParaManager.Instance.HatchStyles.Write(myBinaryWriter);

			ParaManager.Instance.TextStyle_Slab.Write(myBinaryWriter);
			ParaManager.Instance.LineLayerStyle_Slab.Write(myBinaryWriter);
			ParaManager.Instance.TextLayerStyle_Slab.Write(myBinaryWriter);
			ParaManager.Instance.SlabStyle.Write(myBinaryWriter);
			// This enum and CurrentRebarSizeCode below are narrowed to one byte here and cast back
			// from ReadByte on load, so their values must stay within 0 to 255.
			myBinaryWriter.Write((byte)ParaManager.Instance.CurrentDesignCode);

			myBinaryWriter.Write((byte)ParaManager.Instance.CurrentRebarSizeCode);
			#endregion
			// Closing marker; Load consumes it with ReadString after the last section, so the next
			// reader starts at the block that follows.
			myBinaryWriter.Write("PARAMETERS END");
			return true;
		}
		/// <summary>
		/// Rebuilds ParaManager.Instance section by section in Save's order, replacing each
		/// property as it is read. A section missing from an older file is either set from a
		/// ParaManager Init_ default or, where the check has no else branch, left at whatever value
		/// the property already held. Returns true unless the reader or a section's Read throws.
		/// </summary>
		public bool Load(System.IO.BinaryReader myBinaryReader)
		{
			// Consumes the start marker; its text is not compared.
			myBinaryReader.ReadString();
			#region file open
			ParaManager.Instance.BeamCode = DataClass.Codes.BeamCode.Read(myBinaryReader);
			ParaManager.Instance.ColumnCode = DataClass.Codes.ColumnCode.Read(myBinaryReader);
			ParaManager.Instance.WallCode = DataClass.Codes.WallCode.Read(myBinaryReader);
			ParaManager.Instance.IsoFootingCode = DataClass.Codes.IsoFootingCode.Read(myBinaryReader);
			ParaManager.Instance.Rebars = DataClass.Codes.Rebars.Read(myBinaryReader);
			ParaManager.Instance.RebarGrades = DataClass.Codes.RebarGrades.Read(myBinaryReader);

			ParaManager.Instance.Concretes = DataClass.Codes.Concretes.Read(myBinaryReader);
			ParaManager.Instance.EntityPrefixName = DataClass.Codes.EntityPrefixName.Read(myBinaryReader);

			ParaManager.Instance.GeneralNotes = DataClass.Parameters.GeneralNote.GeneralRules.Read(myBinaryReader);
			ParaManager.Instance.ProjectInformation = ProjectInformation.Read(myBinaryReader);
			ParaManager.Instance.AxisSymbleDim = AxisSymbleDim.Read(myBinaryReader);
			ParaManager.Instance.PlanStyle = PlanStyle.Read(myBinaryReader);
			ParaManager.Instance.SectionStyle = SectionStyle.Read(myBinaryReader);
			ParaManager.Instance.BeamListStyle = BeamListStyle.Read(myBinaryReader);
			ParaManager.Instance.ColumnListStyle = ColumnListStyle.Read(myBinaryReader);
			ParaManager.Instance.WallListStyle = WallListStyle.Read(myBinaryReader);
			ParaManager.Instance.IsoFootingListStyle = IsoFootingListStyle.Read(myBinaryReader);
			ParaManager.Instance.GeneralNoteListStyle = GeneralNoteListStyle.Read(myBinaryReader);
			// Below this version the slab list style is not in the stream, so a default is built
			// and no bytes are consumed; the next read then lines up with OutputOption.
			if(MGDFile.INST.FileHeader.FileVersion >= 2005102500) ParaManager.Instance.SlabListStyle = SlabListStyle.Read(myBinaryReader);
			else ParaManager.Instance.Init_SlabListStyle();
			ParaManager.Instance.OutputOption = OutputOption.Read(myBinaryReader);
			ParaManager.Instance.ImportGenOption = ImportGenOption.Read(myBinaryReader);

			ParaManager.Instance.LineLayerStyle_Form = T_LineLayerStyle_Map.Read(myBinaryReader);
			ParaManager.Instance.LineLayerStyle_GenNote = T_LineLayerStyle_Map.Read(myBinaryReader);
			ParaManager.Instance.LineLayerStyle_Plan = T_LineLayerStyle_Map.Read(myBinaryReader);
			ParaManager.Instance.LineLayerStyle_Section = T_LineLayerStyle_Map.Read(myBinaryReader);
			ParaManager.Instance.LineLayerStyle_List = T_LineLayerStyle_Map.Read(myBinaryReader);

			// 열별 테이블시 사용되는 Layer 추가
			if (MGDFile.INST.FileHeader.FileVersion < 2010111800)
			{
				// Files below this threshold lack these two list layers, so they are added with
				// fixed default values after the list layer map has been read; files at or above
				// it already carry them inside the map.
				ParaManager.Instance.LineLayerStyle_List.Add((int)DataClass.Settings.ListLayerEnum.SeperateLine, new LineLayerStyle(
					NORBEVIA.Resource.TC._K("SEPERATE_LINE"), "29", 7, 0, 0, 15, ""));
				ParaManager.Instance.LineLayerStyle_List.Add((int)DataClass.Settings.ListLayerEnum.SectionSymbol, new LineLayerStyle(
					NORBEVIA.Resource.TC._K("SECTION_SYMBOL"), "29", 7, 0, 0, 15, ""));
			}

			ParaManager.Instance.TextLayerStyle_Form = T_TextLayerStyle_Map.Read(myBinaryReader);
			ParaManager.Instance.TextLayerStyle_GenNote = T_TextLayerStyle_Map.Read(myBinaryReader);
			ParaManager.Instance.TextLayerStyle_Plan = T_TextLayerStyle_Map.Read(myBinaryReader);
			ParaManager.Instance.TextLayerStyle_Section = T_TextLayerStyle_Map.Read(myBinaryReader);
			ParaManager.Instance.TextLayerStyle_List = T_TextLayerStyle_Map.Read(myBinaryReader);

			ParaManager.Instance.TextStyle_Form = T_TextStyle_Map.Read(myBinaryReader);
			ParaManager.Instance.TextStyle_GenNote = T_TextStyle_Map.Read(myBinaryReader);
			ParaManager.Instance.TextStyle_Plan = T_TextStyle_Map.Read(myBinaryReader);
			ParaManager.Instance.TextStyle_Column = T_TextStyle_Map.Read(myBinaryReader);
			ParaManager.Instance.TextStyle_Section = T_TextStyle_Map.Read(myBinaryReader);
			ParaManager.Instance.TextStyle_List = T_TextStyle_Map.Read(myBinaryReader);

			ParaManager.Instance.PlanDimStyle = PlanDimStyle.Read(myBinaryReader);
			ParaManager.Instance.SectionDimStyle = SectionDimStyle.Read(myBinaryReader);
			ParaManager.Instance.ListDimStyle = ListDimStyle.Read(myBinaryReader);
			ParaManager.Instance.GeneratedDwgs = GeneratedDwgs.Read(myBinaryReader);
			// Files with exactly one of these two versions hold no steel code section, so a
			// default is set and the stream does not advance; every other version, older or newer,
			// reads the section.
			if(MGDFile.INST.FileHeader.FileVersion == 2005031714 || MGDFile.INST.FileHeader.FileVersion == 2005040415)
				ParaManager.Instance.Init_SteelCode();
			else
				ParaManager.Instance.SteelCode = DataClass.Codes.SteelCode.Read(myBinaryReader);
			ParaManager.Instance.SRCCode = DataClass.Codes.SRCCode.Read(myBinaryReader);
			// ProjectStatus is read only from this version on; older files get the default from
			// Init_ProjectStatus.
			if(MGDFile.INST.FileHeader.FileVersion >= 2005122900) ParaManager.Instance.ProjectStatus = ProjectStatus.Read(myBinaryReader);
			else ParaManager.Instance.Init_ProjectStatus();

			// Older files have no display type field, so the value falls back to 0 and nothing is
			// read.
			if(MGDFile.INST.FileHeader.FileVersion >= 2006053000) ParaManager.Instance.RebarDisplayType = myBinaryReader.ReadUInt32();
			else ParaManager.Instance.RebarDisplayType = 0;

			// pg only supplies the version that PrefDevelopSplice.Read uses below; it is never
			// stored into ParaManager.
			PrefGeneral pg = new PrefGeneral();
			// Version assumed for files too old to contain a general preference block.
			pg.Version = 120217u;
			// In newer files the general preference block comes before the drawing preferences, so
			// it must be consumed here to keep the stream aligned, even though only its Version is
			// used afterwards.
			if (MGDFile.INST.FileHeader.FileVersion >= 2016050100)
            	pg = PrefGeneral.Read(myBinaryReader);
				// pg은 Read 함수를 호출하지 않고 Read(Version)을 호출하기 위해서 읽음
			ParaManager.Instance.PreferenceDrawing = PrefDrawing.ReadFromParaManager(myBinaryReader);
			// The splice preferences are parsed according to pg.Version: the stored value for
			// newer files, the default set above for older ones.
			ParaManager.Instance.PreferenceDevelopSplice = PrefDevelopSplice.Read(pg.Version, myBinaryReader);
			// These checks have no else branch, so files below these thresholds leave
			// PreferenceRebarSpace and IsMaxRebarSimilarFloor at their current values.
			if(MGDFile.INST.FileHeader.FileVersion >= 2007110300) ParaManager.Instance.PreferenceRebarSpace = PrefRebarSpace.Read(myBinaryReader);
			if(MGDFile.INST.FileHeader.FileVersion >= 2008022500) ParaManager.Instance.IsMaxRebarSimilarFloor = myBinaryReader.ReadBoolean();
			// The rebar and concrete material codes are read as a pair; older files leave both
			// unchanged.
			if(MGDFile.INST.FileHeader.FileVersion >= 2010062200)
			{
				ParaManager.Instance.CurrentRebarMaterialCode = myBinaryReader.ReadUInt32();
				ParaManager.Instance.CurrentConcreteMaterialCode = myBinaryReader.ReadUInt32();
			}
			// Older files leave HatchStyles at its current value.
			if(MGDFile.INST.FileHeader.FileVersion >= 2010110900)
				ParaManager.Instance.HatchStyles = T_HatchStyle_Map.Read(myBinaryReader);
			// The slab styles come as a block of four. The design code byte inside the block
			// appears only from the later threshold, so for a file between the two thresholds the
			// block ends after SlabStyle.
			if (MGDFile.INST.FileHeader.FileVersion >= 2012010600)
			{
				ParaManager.Instance.TextStyle_Slab = T_TextStyle_Map.Read(myBinaryReader);
				ParaManager.Instance.LineLayerStyle_Slab = T_LineLayerStyle_Map.Read(myBinaryReader);
				ParaManager.Instance.TextLayerStyle_Slab = T_TextLayerStyle_Map.Read(myBinaryReader);
				ParaManager.Instance.SlabStyle = SlabStyle.Read(myBinaryReader);
				if (MGDFile.INST.FileHeader.FileVersion >= 2013112700)
				{
					ParaManager.Instance.CurrentDesignCode = (DataClass.Settings.DesignCode)myBinaryReader.ReadByte();
				}
			}

			// 철근 호칭법 ver16.0.0에서 추가됨
			if (MGDFile.INST.FileHeader.FileVersion >= 2016050100)
			{
				// Last value of the parameter section, matching the last write in Save before the
				// end marker.
				ParaManager.Instance.CurrentRebarSizeCode = (DataClass.Settings.RebarSizeCode)myBinaryReader.ReadByte();
			}
			#endregion
			// Consumes the end marker, which leaves the reader at whatever follows the parameter
			// section.
			myBinaryReader.ReadString();
			// Both calls run only after every section has been read, so they work from the loaded
			// parameters rather than the previous ones.
			ParaManager.Instance.Init_OutputOption();			// Initialize First
			ParaManager.Instance.InitializeUnsavedParas();		// 종속되는 변수들 초기화

			return true;
		}
	}
}
