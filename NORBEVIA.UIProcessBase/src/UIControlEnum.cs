/*
 * Turns grid cell type and cell style enum values into the string names used for those types and
 * styles. Both methods are static, keep no state and may be called in any order. Each starts from
 * a default string and replaces it only when a case matches, so a value without a case gets the
 * default.
 */
namespace NORBEVIA.UIProcess.Base
{
    public class UIControlEnum
    {
        /// <summary>
        /// Any value without a case returns "TextBox". Most cases return the enum name without its
        /// leading underscore, so _CheckBox gives "CheckBox". The exceptions are _DropDownColorUI
        /// and the three CAD values.
        /// </summary>
        public static string GetCellType(MSGridCellType cellType)
        {
            string typeResult = "TextBox";
            switch (cellType)
            {
                case MSGridCellType._CheckBox:
                    typeResult = "CheckBox";
                    break;
                case MSGridCellType._ComboBox:
                    typeResult = "ComboBox";
                    break;
                case MSGridCellType._Control:
                    typeResult = "Control";
                    break;
                case MSGridCellType._Currency:
                    typeResult = "Currency";
                    break;
                case MSGridCellType._DataBoundRowHeader:
                    typeResult = "DataBoundRowHeader";
                    break;
                // This case's result differs from its enum name: it returns "ColorEdit", not
                // "DropDownColorUI".
                case MSGridCellType._DropDownColorUI:
                    typeResult = "ColorEdit";
                    break;
                case MSGridCellType._DropDownGrid:
                    typeResult = "DropDownGrid";
                    break;
                case MSGridCellType._DropDownGridListControl:
                    typeResult = "DropDownGridListControl";
                    break;
                case MSGridCellType._DropDownMonthCalender:
                    typeResult = "DropDownMonthCalender";
                    break;
                case MSGridCellType._Header:
                    typeResult = "Header";
                    break;
                case MSGridCellType._FormulaCell:
                    typeResult = "FormulaCell";
                    break;
                case MSGridCellType._MaskEdit:
                    typeResult = "MaskEdit";
                    break;
                case MSGridCellType._NumericUpDown:
                    typeResult = "NumericUpDown";
                    break;
                case MSGridCellType._OriginalTextBox:
                    typeResult = "OriginalTextBox";
                    break;
                case MSGridCellType._ProgressBar:
                    typeResult = "ProgressBar";
                    break;
                case MSGridCellType._PushButton:
                    typeResult = "PushButton";
                    break;
                case MSGridCellType._RichText:
                    typeResult = "RichText";
                    break;
                case MSGridCellType._SortColumnHeader:
                    typeResult = "SortColumnHeader";
                    break;
                case MSGridCellType._Static:
                    typeResult = "Static";
                    break;
                // Gives the same string as the default, so taking this case out would not change
                // any result.
                case MSGridCellType._TextBox:
                    typeResult = "TextBox";
                    break;
                case MSGridCellType._CellButton:
                    typeResult = "CellButton";
                    break;
                // _CADLayerColor, _CADLineType and _CADLineWeight all return "Static", the same as
                // _Static. A caller cannot tell these four apart from the returned string.
                case MSGridCellType._CADLayerColor:
                    typeResult = "Static";
                    break;
                case MSGridCellType._CADLineType:
                    typeResult = "Static";
                    break;
                case MSGridCellType._CADLineWeight:
                    typeResult = "Static";
                    break;
            }
            // Always non-null: either a matched name or the "TextBox" default.
            return typeResult;
        }

        /// <summary>
        /// Any value without a case returns "Standard". _ReadOnly and _Disable get a "cstyle"
        /// prefix, so _ReadOnly gives "cstyleReadOnly". _Standard and _Header give their bare
        /// names.
        /// </summary>
        public static string GetCellStyle(MSGridCellStyle cellStyle)
        {
            string styleResult = "Standard";
            switch (cellStyle)
            {
                case MSGridCellStyle._Standard:
                    styleResult = "Standard";
                    break;
                case MSGridCellStyle._ReadOnly:
                    styleResult = "cstyleReadOnly";
                    break;
                case MSGridCellStyle._Disable:
                    styleResult = "cstyleDisable";
                    break;
                case MSGridCellStyle._Header:
                    styleResult = "Header";
                    break;
            }

            // Always non-null: either a matched name or the "Standard" default.
            return styleResult;
        }
    }
}
