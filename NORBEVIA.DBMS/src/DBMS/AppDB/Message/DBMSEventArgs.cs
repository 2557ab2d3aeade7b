/*
 * Carries an event kind and a CViewBuff reference to handlers; the constructor sets both readonly
 * fields once.
 */
using System;

namespace DBMS.AppDB.Message
{
	/// <summary>
	/// クライアントへ渡すパラメータ情報クラス
	/// </summary>
	public class DBMSEventArgs : EventArgs
	{
		public readonly EnumEvent eventType;
		public readonly CViewBuff pViewBuff;
		
		public DBMSEventArgs(EnumEvent eventType, CViewBuff pViewBuff)
		{
		
			this.eventType = eventType;
			this.pViewBuff = pViewBuff;
		}
	}
}
