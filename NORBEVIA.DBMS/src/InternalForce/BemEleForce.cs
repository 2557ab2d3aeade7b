/*
 * Holds seven double values, Mi, Mj, Mc, Vi, Vj, Vc and Axial, as plain read-write properties over
 * protected fields, and formats them as one line of text. The constructor calls Initialize, so a
 * new instance starts with all seven at 0.0. Initialize can be called again to reset a reused
 * instance. No property checks or converts the value it is given.
 */
using System;

namespace DBMS.AppDB.DataClass.InternalForce
{
	public class BemEleForce
	{
        /// <summary>
        /// Protected, so derived classes can read and write these fields directly without going
        /// through the properties.
        /// </summary>
        protected double m_dMi ;
        protected double m_dMj;
        protected double m_dMc;
        protected double m_dVi;
        protected double m_dVj;
        protected double m_dVc;
        protected double m_dAxial;

		public BemEleForce()
		{
            Initialize() ;
		}

        public void Initialize()
        {
            // The chained assignment sets all seven fields to 0.0 in one statement.
            m_dMi=m_dMj=m_dMc=m_dVi=m_dVj=m_dVc=m_dAxial= 0.0;
        }

        public double Mi
        {
            get
            {
                return m_dMi;
            }
            set
            {
                m_dMi=value;
            }
        }
        public double Mj
        {
            get
            {
                return m_dMj;
            }
            set
            {
                m_dMj=value;
            }
        }
        public double Mc
        {
            get
            {
                return m_dMc;
            }
            set
            {
                m_dMc=value;
            }
        }
        public double Vi
        {
            get
            {
                return m_dVi;
            }
            set
            {
                m_dVi=value;
            }
        }
        public double Vj
        {
            get
            {
                return m_dVj;
            }
            set
            {
                m_dVj=value;
            }
        }
        public double Vc
        {
            get
            {
                return m_dVc;
            }
            set
            {
                m_dVc=value;
            }
        }
        public double Axial
        {
            get
            {
                return m_dAxial;
            }
            set
            {
                m_dAxial=value;
            }
        }
        public override string ToString()
        {
            // Placeholders {0} to {6} follow the argument order in the Format call, so with Mi 1.5
            // and the rest 0 the text starts "Mi = 1.5, Mj= 0".
            string s="Mi = {0}, Mj= {1}, Mc = {2}, Vi = {3}, Vj = {4}, Vc = {5}, Axial = {6}";
            // String.Format uses the current culture here, so the decimal separator in the output
            // follows the thread's culture.
            return String.Format(s,m_dMi,m_dMj,m_dMc,m_dVi,m_dVj,m_dVc,m_dAxial);
        }
	}
}
