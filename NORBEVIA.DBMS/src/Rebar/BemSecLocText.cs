/*
 * Beam section location text. It extends BeamGenText with a top and a bottom rebar string, and an
 * x/y location point for each, all exposed through plain get/set properties. ToString joins the
 * six values into one labelled line.
 */
namespace DBMS.AppDB.DataClass.Rebar
{
    public class BemSecLocText : BeamGenText
    {
        /// <summary>
        /// Fields keep their defaults: the strings start as null and the coordinates as zero.
        /// </summary>
        public BemSecLocText()
            : base()
        {
        }

        // TOP REBAR
        protected string m_strTopBar;
        // BOT REBAR
        protected string m_strBotBar;
        // LOCATION POINT
        protected double m_dLocPointTop_x;
        protected double m_dLocPointTop_y;
        protected double m_dLocPointBot_x;
        protected double m_dLocPointBot_y;

        #region Properties

        public string TopBar
        {
            get { return this.m_strTopBar; }
            set { this.m_strTopBar = value; }
        }

        public string BotBar
        {
            get { return this.m_strBotBar; }
            set { this.m_strBotBar = value; }
        }

        public double LocPointTop_X
        {
            get { return this.m_dLocPointTop_x; }
            set { this.m_dLocPointTop_x = value; }
        }
        public double LocPointTop_Y
        {
            get { return this.m_dLocPointTop_y; }
            set { this.m_dLocPointTop_y = value; }
        }
        public double LocPointBot_X
        {
            get { return this.m_dLocPointBot_x; }
            set { this.m_dLocPointBot_x = value; }
        }
        public double LocPointBot_Y
        {
            get { return this.m_dLocPointBot_y; }
            set { this.m_dLocPointBot_y = value; }
        }

        #endregion

        public override string ToString()
        {
            // Null strings format as empty text. The doubles use the current culture, so the
            // decimal separator can differ between locales.
            return string.Format(
                "TopBar = {0}, BotBar = {1}, LocPointTop_x = {2}, LocPointTop_y = {3}, LocPointBot_x = {4}, LocPointBot_y = {5}",
                this.m_strTopBar,
                this.m_strBotBar,
                this.m_dLocPointTop_x,
                this.m_dLocPointTop_y,
                this.m_dLocPointBot_x,
                this.m_dLocPointBot_y);
        }
    }
}
