/*
 * Gives beam section rebar an identity taken from its string form, and neutral defaults for every
 * query, setter and file method, which concrete layouts override. Equals and GetHashCode both rest
 * on ToString, so equal instances share a hash, as hashtable and dictionary keys require.
 */
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Settings;
using DBMS.AppDB.File;
using System.IO;

namespace DBMS.AppDB.DataClass.Rebar
{
    public class BemSecRebar : SecRebar
    {
        public BemSecRebar()
            : base()
        {
        }

        #region equal method

        /// <summary>
        /// Two instances compare equal when they have the same type and the same string form.
        /// </summary>
        public override bool Equals(object o)
        {
            // The exact runtime types must match, so a derived instance never equals a base one
            // even with the same string. A subclass whose string form leaves out a field treats
            // instances that differ only there as equal.
            if (o == null || o.GetType() != GetType())
                return false;
            return ToString() == o.ToString();
        }

        #endregion

        public virtual bool CheckProperStirrup()
        {
            return true;
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        /// <summary>
        /// The default answers true for any argument, null included.
        /// </summary>
        public virtual bool MoreThan(BemSecRebar rebar)
        {
            return true;
        }

        /// <summary>
        /// The default areas and counts below are all zero, matching ExistRebar reporting false.
        /// </summary>
        public virtual double GetTopBarTotalArea()
        {
            return 0;
        }

        public virtual double GetBotBarTotalArea()
        {
            return 0;
        }

        public virtual double GetStirrupTotalArea()
        {
            return 0;
        }

        public virtual double GetTorsionTotalArea()
        {
            return 0;
        }

        public virtual void SetTopRebar(BemSecRebar rebar)
        {
        }

        public virtual void SetBottomRebar(BemSecRebar rebar)
        {
        }

        public virtual void SetStirrup(BemSecRebar rebar)
        {
        }

        public virtual void SetSideBar(BemSecRebar rebar)
        {
        }

        public virtual int GetTopBarCount()
        {
            return 0;
        }

        public virtual int GetBottomBarCount()
        {
            return 0;
        }

        #region File IO

        /// <summary>
        /// Read and Write are instance methods here and do nothing, so a subclass holding data must
        /// override both with matching layouts.
        /// </summary>
        public virtual void Read(BinaryReader myBinaryReader)
        {
        }

        public virtual void Write(BinaryWriter myBinaryWriter)
        {
        }

        public virtual bool ExistRebar()
        {
            return false;
        }

        #endregion
    }
}
