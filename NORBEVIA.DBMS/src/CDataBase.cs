/*
 * Sets up the application database in one call. Initialize registers a fixed list of data classes
 * with the base database by their class IDs and stops with false at the first AddClass that fails.
 * Once every class is registered, it builds a transaction manager through CDBFactory, installs it
 * and gives it the database type. It then creates the undo controller and the view buffer,
 * initializing each against this database, and gives the view buffer to the transaction manager.
 * The finalizer only drops those two references.
 */
using DBMS;
using NORBEVIA;

using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.InternalForce;

using DBMS.AppDB.Engine;
using DBMS.AppDB.Component;
using DBMS.AppDB.Message;

namespace DBMS.AppDB.DataClass
{
	/// <summary>
	/// Summary description for CDataBase.
	/// </summary>
	public class CDataBase : AbstractDataBase
	{
		/// <summary>
		/// Adds nothing to the base constructor; no data class is registered until Initialize runs.
		/// </summary>
		public CDataBase() :
			base()
		{			
		}
		/// <summary>
		/// Clears the undo controller and view buffer references when the object is finalized;
		/// nothing else is released here.
		/// </summary>
		~CDataBase()
		{
			m_pUndoCtrl = null;
			m_pViewBuff = null;
		}

		/// <summary>
		/// On the first class ID that fails to register, returns false at once; classes added
		/// before it stay registered, and no transaction manager, undo controller or view buffer is
		/// created. Returns true only after every step below has run.
		/// </summary>
		public override bool Initialize(DBTYPE typeDB)
		{			
			//2.데이타 클래스 등록	//최상위 클래스부터 넣는 것이 유리
			if(!AddClass(ClassFloor.m_nClassID))					return false;
			if(!AddClass(ClassPont.m_nClassID))						return false;			
			if(!AddClass(ClassLine.m_nClassID))						return false;			
			if(!AddClass(ClassNode.m_nClassID))						return false;
			if(!AddClass(ClassAxis.m_nClassID))						return false;
			
			if(!AddClass(ClassBarSection.m_nClassID))				return false;
			if(!AddClass(ClassSteelMembDrawSetting.m_nClassID))		return false;

			if(!AddClass(ClassBemEle.m_nClassID))					return false;
			if(!AddClass(ClassBemSpan.m_nClassID))					return false;
			if(!AddClass(ClassColumn.m_nClassID))					return false;
			if(!AddClass(ClassColumnGroupingInfo.m_nClassID))		return false;
			if(!AddClass(ClassConBem.m_nClassID))					return false;
			if(!AddClass(ClassConBemGroupingInfo.m_nClassID))		return false;
			if(!AddClass(ClassBeamGroupingInfo.m_nClassID))			return false;
			
			if(!AddClass(ClassColumnLine.m_nClassID))				return false;

			if(!AddClass(ClassWallEle.m_nClassID))					return false;
			if(!AddClass(ClassWall.m_nClassID))						return false;			
			
			if(!AddClass(ClassBemEleForce.m_nClassID))				return false;			
			if(!AddClass(ClassColumnForce.m_nClassID))				return false;

			if(!AddClass(ClassBeamAs.m_nClassID))					return false;
			if(!AddClass(ClassColumnAs.m_nClassID))					return false;
			if(!AddClass(ClassBeamRebar.m_nClassID))				return false;
			if(!AddClass(ClassColumnRebar.m_nClassID))				return false;
			if(!AddClass(ClassBeamGenText.m_nClassID))				return false;
			if(!AddClass(ClassBeamLocText.m_nClassID))				return false;
			if(!AddClass(ClassColumnGenText.m_nClassID))			return false;
			if(!AddClass(ClassColumnLocText.m_nClassID))			return false;

			if(!AddClass(ClassThickness.m_nClassID))				return false;
			if(!AddClass(ClassOpening.m_nClassID))					return false;
			if(!AddClass(ClassWallAs.m_nClassID))					return false;
			if(!AddClass(ClassWallRebar.m_nClassID))				return false;

			if (!AddClass(ClassIsoFootingType.m_nClassID))				return false;
			if(!AddClass(ClassIsoFooting.m_nClassID))					return false;

			if (!AddClass(ClassBrace.m_nClassID))						return false;
			if(!AddClass(ClassMaterial.m_nClassID))						return false;

			if(!AddClass(ClassBraceAs.m_nClassID))						return false;
			if(!AddClass(ClassBraceRebar.m_nClassID))					return false;

			if(!AddClass(ClassIsoFootingAs.m_nClassID))					return false;
			if(!AddClass(ClassIsoFootingRebar.m_nClassID))				return false;
			
			if(!AddClass(ClassColumnBreakInfo.m_nClassID))				return false;
			if(!AddClass(ClassBraceBreakInfo.m_nClassID))				return false;
			
			if(!AddClass(ClassGirderGroupingInfo.m_nClassID))			return false;
			if(!AddClass(ClassFootingGirderGroupingInfo.m_nClassID))	return false;	
			if(!AddClass(ClassFootingBeamGroupingInfo.m_nClassID))		return false;
			if(!AddClass(ClassWallGroupingInfo.m_nClassID))				return false;
			if(!AddClass(ClassIsoFootingGroupingInfo.m_nClassID))		return false;
			if(!AddClass(ClassBraceGroupingInfo.m_nClassID))			return false;
			

			if(!AddClass(ClassContRebarBeam.m_nClassID))				return false;
			if(!AddClass(ClassWallLine.m_nClassID))						return false;
			if(!AddClass(ClassSFBeamRebar.m_nClassID))					return false;
			if(!AddClass(ClassSFColumnRebar.m_nClassID))				return false;
			if(!AddClass(ClassSFBraceRebar.m_nClassID))					return false;
			if(!AddClass(ClassSFWallRebar.m_nClassID))					return false;

			if(!AddClass(ClassFloorLoadBoundary.m_nClassID))			return false;
			if(!AddClass(ClassSlab.m_nClassID))							return false;
			if(!AddClass(ClassSlabOpening.m_nClassID))					return false;

			if(!AddClass(ClassSlabContour.m_nClassID))					return false;
			if(!AddClass(ClassSlabRebar.m_nClassID))					return false;
			if(!AddClass(ClassSlabZone.m_nClassID))						return false;
            
			// The factory result is cast to CTransactionMgr because SetDataBaseType and
			// SetViewBuff are called on it below; an object of any other type throws
			// InvalidCastException here.
			CTransactionMgr pTransactionMgr = (CTransactionMgr)CDBFactory.CreateTransactionMgr();
			SetTransactionMgr(pTransactionMgr);
			// The enum is passed as its underlying int value.
			pTransactionMgr.SetDataBaseType((int) typeDB);

			// Both helpers receive this database in Initialize, so they are built only after every
			// data class is registered and the transaction manager is installed.
			m_pUndoCtrl = new CUndoCtrl();
			m_pUndoCtrl.Initialize(this);

			m_pViewBuff = new CViewBuff();
			m_pViewBuff.Initialize(this);

			// Must follow the creation and Initialize of m_pViewBuff, otherwise the transaction
			// manager would be handed null.
			pTransactionMgr.SetViewBuff(m_pViewBuff);

			return true;
		}
	}
}
