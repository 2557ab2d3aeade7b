/*
 * Holds one shared, lazily created UpdateMDManager that passes update notifications to any
 * subscribed handlers, with event args that carry an update status, a message and a data object.
 * It also defines the argument type for object selection, which carries the selected element name
 * and an output slot.
 */
using System;
using MiviTro.Serialize;
using MiviTro.Geometry;
using MiviTro.Render;
using MiviTro.Professional.vdCollections;
using MiviTro.Professional.vdObjects;
using MiviTro.Professional.Constants;
using MiviTro.Professional.vdPrimaries;
using MiviTro.Professional.vdFigures;
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UIProcess.Base
{
  public class UpdateMDManager
  {
    public delegate void UpdateMDEventHandler(object sender, UpdateMDEventArgs args);
    private static UpdateMDManager _instance;
    private UpdateMDEventHandler f;

    public class UpdateMDEventArgs:EventArgs
    {
      public readonly object _data;
      public readonly D_UIUPDATE _updateStatus;
      public readonly string _message;

      public UpdateMDEventArgs(D_UIUPDATE ind, string msg, object da):base()
      {
        _data = da;
        _message = msg;
        _updateStatus = ind;
      }
    }

    private UpdateMDManager()
    {
    }

    /// <summary>
    /// The first read creates the instance, and every later read returns that same object, so all
    /// publishers and subscribers share one handler list.
    /// </summary>
    public static UpdateMDManager INSTANCE
    {
      get
      {
        if(_instance == null)
        {
          _instance = new UpdateMDManager();
        }
        return _instance;
      }
    }	

    public event UpdateMDEventHandler OnUpdateMD
    {
      // Adding and removing handlers is synchronized on the manager, so concurrent subscriptions
      // do not overwrite each other's combined delegate.
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        f += value;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        f -= value;
      }
    }

    virtual public void NotifyUpdateMD(object sender, UpdateMDEventArgs args)
    {
      // With no subscribers the handler list is null, and the notification does nothing.
      if (f!= null ) f(sender, args);
    }
    public delegate void UpdateProgressEventHandler(string outFileName, int percent);	
  }


  /// <summary>
  /// Asked about each figure a pick selects; true lets the figure's member key be collected.
  /// </summary>
  public delegate bool SelectObjectHandler(object sender, SelObjectEventArgs args);

  public class SelObjectEventArgs : EventArgs
  {
    private string _selectedElemName;
    public object OutputData;
    public string SelectedElemName
    {
      get{return _selectedElemName;}
      set{_selectedElemName = value;}
    }

    public SelObjectEventArgs(string selectedElemName):base()
    {
      this._selectedElemName = selectedElemName;
      // OutputData starts null until a handler or caller assigns it.
      this.OutputData = null;
    }
  }

}
