/*
 * Pairs a start point object and an end point object, both public and set by the constructor.
 */
using System;

namespace NORBEVIA.CAD.Entities
{
    /// <summary>
    /// Base Objects
    /// </summary>
    public class mObject
    {
        public Object sPnt;
        public Object ePnt;

        public mObject(Object s, Object e)
        {
            sPnt = s;
            ePnt = e;
        }
    }
}
