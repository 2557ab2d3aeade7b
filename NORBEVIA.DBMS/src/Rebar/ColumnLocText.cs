/*
 * Holds two text values, Rebar_B and Rebar_H, that start empty and can be reset with Initialize or
 * read and set through their properties; ToString prints both for display.
 */
using System;

namespace DBMS.AppDB.DataClass.Rebar
{

    public class ColumnLocText
    {
        #region public Member

        public ColumnLocText()
        {
            Initialize();
        }

        public void Initialize()
        {
            this.m_strRebar_B = this.m_strRebar_H = String.Empty;
        }

        #endregion

        #region Property public

        public string Rebar_B
        {
            get { return this.m_strRebar_B; }
            set { this.m_strRebar_B = value; }
        }

        public string Rebar_H
        {
            get { return this.m_strRebar_H; }
            set { this.m_strRebar_H = value; }
        }

        #endregion

        private string m_strRebar_B = String.Empty;
        private string m_strRebar_H = String.Empty;

        #region Operator

        /// <summary>
        /// A null value set through either property prints as empty here.
        /// </summary>
        public override string ToString()
        {
            return String.Format("Rebar_B = {0}, Rebar_H = {1}", m_strRebar_B, m_strRebar_H);
        }

        #endregion
    }


}
