/*
 * Display style choices; NONE, value 0, is the default.
 */
using NORBEVIA;

namespace DBMS.AppDB.DataClass.Types
{
    public enum DISP_ENUM
    {
      NONE,
      SOLIDE,
      HIDDEN,
    }
}
