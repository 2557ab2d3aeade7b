namespace DBMS.AppDB.DataClass.Types
{
    using DBMS.AppDB.DataClass.Model;
    using System.Collections.Generic;

    /// <summary>
    /// Named list type for SlabContour items. It adds nothing to List beyond the name.
    /// </summary>
    public class T_SlabContour_List : List<SlabContour>
    {
    }
}
