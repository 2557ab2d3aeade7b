/*
 * Builds a simulation model either by showing a dialog or by resetting the application database
 * and running a fixed chain of generation steps. One lazily created instance serves both paths.
 */
using NORBEVIA.UIProcess.Base;
using System.Windows.Forms;
using DataConverter.After;

namespace DataConverter.Simulate
{
public class ModelBuilder
{
    private static ModelBuilder instance;
    private ModelBuilder()
    {

    }

    public static ModelBuilder Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ModelBuilder();
            }
            return instance;
        }
    }

    private bool CreateDataBase()
    {
        string MGDDB = "MGD_DB";
        bool result = DBMS.AppDB.DataClass.DBManager.Instance.CreateDB(MGDDB);

        return result;
    }

    public bool Build(NORBEVIA.UIProcess.Base.IUIManager iMgr)
    {
        SimulateDialog modelBuilder = new SimulateDialog(iMgr);

        modelBuilder.Owner = iMgr.MainForm;

        // After the input log player has run, the dialog opens modeless; otherwise event tracing
        // is attached first and the dialog opens modal, blocking until closed.
        if (iMgr.IsInputLogPlayerExecuted)
            modelBuilder.Show();
        else
        {
            InputLogManager.INSTANCE.SetAddEventTrace(modelBuilder);
            modelBuilder.ShowDialog();
        }
        return true;
    }

    public void Build(int model)
    {
        // Every existing database is removed before the new one is created, and a failed creation
        // stops the build.
        DBMS.AppDB.DataClass.DBManager.Instance.RemoveAllDB();
        if (CreateDataBase() == false)
        {
            return;
        }
        // This transaction is committed at once, with no work in between, and is kept out of
        // undo/redo.
        DBMS.AppDB.DataClass.DBManager.Instance.BeginTransaction("Read Datas", DBMS.TRTYPE.D_TR_TYPE_NOTUNDOREDO);
        DBMS.AppDB.DataClass.DBManager.Instance.CommitTransaction();

        // These steps run in this order on the fresh database, and parameters are initialized only
        // after the last one.
        GenerateMembersAroundNode.Execute();
        GenerateColumnLine.Execute();
        GenerateBoundaryMember.Execute();
        GenerateContinousBeam.Execute();
        DBMS.AppDB.DataClass.ParaManager.Instance.Initialize();
    }
}
}
