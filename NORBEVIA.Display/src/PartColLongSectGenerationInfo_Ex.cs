/*
 * Holds the fixed inputs for one column-line longitudinal section: the column line, the first and
 * last floors to draw, the axis the section runs along and a title. Values are set once in the
 * constructor and only read afterwards through getters.
 */
namespace NORBEVIA.Display
{
    using DBMS.AppDB.DataClass;
    using DBMS.AppDB.DataClass.Model;

    public class PartColLongSectGenerationInfo_Ex
    {
        private int m_iDrawColumnLineID;
        private int m_iDrawStartFloorID;
        private int m_iDrawEndFloorID;
        private int m_iDrawSectAlongAxisID;
        private string m_sDrawTitle;
        /// <summary>
        /// iDrawSectAlongAxis is stored as the axis ID later read through DrawSectAlongAxisID.
        /// </summary>
        public PartColLongSectGenerationInfo_Ex(int iDrawColumnLineID, int iDrawStartFloorID, int iDrawEndFloorID, int iDrawSectAlongAxis, string sDrawTitle)
        {
            m_iDrawColumnLineID = iDrawColumnLineID;
            m_iDrawStartFloorID = iDrawStartFloorID;
            m_iDrawEndFloorID = iDrawEndFloorID;
            m_iDrawSectAlongAxisID = iDrawSectAlongAxis;
            m_sDrawTitle = sDrawTitle;
        }

        public int DrawColumnLineID
        {
            get
            {
                return this.m_iDrawColumnLineID;
            }
        }

        public int DrawStartFloorID
        {
            get
            {
                return this.m_iDrawStartFloorID;
            }
        }

        public int DrawEndFloorID
        {
            get
            {
                return this.m_iDrawEndFloorID;
            }
        }

        public int DrawSectAlongAxisID
        {
            get
            {
                return this.m_iDrawSectAlongAxisID;
            }
        }

        public string DrawTitle
        {
            get
            {
                return this.m_sDrawTitle;
            }
        }
    }
}
