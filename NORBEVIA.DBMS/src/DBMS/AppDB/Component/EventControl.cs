/*
 * Passes database events from the shared DBMSEventFirer instance to a set of overridable hooks on
 * a WinForms control. The constructor subscribes the control to the firer, and each fired event
 * then reaches OnDBMSEventFireing, which picks one hook from the event type. The hooks here do
 * nothing; a derived view overrides the ones it needs to redraw or refresh.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DBMS.AppDB.Message;

namespace DBMS.AppDB.Component
{
    //<EventControl>
	//データベースを含めた各クラスのイベントを受け取り、ビューへ通知します。
	//<説明>
	//MGD.DBMSで行われるデータベース処理のイベントに対して、   
	//各セクション、イメージの描画関数を呼び出す命令します。	

    #region <EventControl>
    /// <summary>
	/// DBMSのすべてのイベントをフラグとして、
	/// このクラスでは、その情報をビューへ伝え、ビューでその処理を実行するために作成されたクラスです。
	/// </summary>
    public class EventControl : UserControl
    {
        #region <構築>
        public EventControl()
        {
            // Because the subscription is made in the constructor, every instance, including each
            // derived view, receives events from the moment it is created.
            SetupDBMSEvent();
        }
        #endregion
        
        #region <Event Used By Controller>

        #region <イベント>
        /// <summary>
        /// データベース作成時に呼ばれます。
        /// </summary>
        protected virtual void OnDataBaseCreated() { }
        
        /// <summary>
        /// データベース消去時に呼ばれます。
        /// </summary>
        protected virtual void OnDataBaseRemoved() 
        {
        }
        
        /// <summary>
        /// データベースのトランザクションが始まるときに呼ばれます。
        /// </summary>
        protected virtual void OnBeginTransaction()
        {
        }
        
        /// <summary>
        /// データベースのトランザクションがコミットするときに呼ばれます。
        /// </summary>
        protected virtual void OnCommitTransaction()
        {
        }
        
        /// <summary>
        /// データベースが更新されたとき呼ばれます。
        /// </summary>
        protected virtual void OnDataBaseModified()
        {
        }
        
        /// <summary>
        /// データベースのトランザクションがロールバックされるときに呼ばれます。
        /// </summary>
        protected virtual void OnRollbackTransaction() { }
            
        /// <summary>
        /// ユーザの操作によるウインドウの自動更新。
        /// </summary>
        protected virtual void OnUpdateViewByUser()
        {
        }
        
        #endregion

        #endregion        
        
        #region <DBMSEvnetの設定>
        protected void SetupDBMSEvent()
        {
            // Each call adds one more handler, so calling this again on the same control makes
            // every event run its hook twice.
            DBMSEventFirer.INSTANCE.OnDBMSEventFireing += new DBMSEventFirer.EventHandler(OnDBMSEventFireing);
        }
        #endregion

        #region <デリゲータ>

		public virtual void OnDBMSEventFireing(Object theObj, DBMSEventArgs fileArg)
        {
			// Event types without a case here fall through the switch and are ignored.
			switch( fileArg.eventType )
			{
			    case EnumEvent.EVENT_DB_CREATED:
					OnDataBaseCreated();
            		break;
            
			    case EnumEvent.EVENT_DB_REMOVED:
			        OnDataBaseRemoved();
					break;
            
		    	case EnumEvent.EVENT_BEGIN_TRANSACTION:
		        	OnBeginTransaction();
		        	break;
            
		        case EnumEvent.EVENT_COMMIT_TRANSACTION:
		        	OnCommitTransaction();
				    break;
            
			    // The post-buffer event is the one reported to views as a change to the database.
			    case EnumEvent.EVENT_BUFFER_AFTER:
			        OnDataBaseModified();
					break;

			    case EnumEvent.EVENT_ROLLBACK_TRANSACTION:
			        OnRollbackTransaction();
					break;

		        case EnumEvent.EVENT_DB_UPDATEVIEW_BYUSER:
		        	OnUpdateViewByUser();
		        	break;
            }
        }
        #endregion
    }
    #endregion    
}
