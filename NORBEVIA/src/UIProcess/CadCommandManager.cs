/*
 * Keeps two lookup tables. The first turns a typed command name or alias into a CAD command name,
 * and the second turns that CAD command into a menu command name. Initialize, run by the
 * constructor, first fills both tables with the built-in list through SetCommand. It then reads
 * user aliases from the mcad.cmd file, and these may only point at commands already in the
 * built-in list. IsCommand and GetMenuCommandFromCadCmd then read these tables, while the current,
 * previous and temporary command names are plain properties with no link to the tables.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace NORBEVIA.UIProcess
{
    /// <summary>
    /// コマンドの識別,管理を行う
    /// </summary>
    public class CadCommandManager : NORBEVIA.UIProcess.Base.ICadCommandManager
    {
		private string _currentCommand;
		private string _previusCommand;
		/// <summary>
		/// Maps an input name or alias to a CAD command name; keys are case-sensitive, so user
		/// aliases are stored upper-cased to match the built-in names.
		/// </summary>
		private System.Collections.Hashtable _commandTable;
        /// <summary>
        /// Maps a CAD command name to a menu command name; only SetCommand writes here, so a user
        /// alias never gets its own entry and is resolved through _commandTable first.
        /// </summary>
        private System.Collections.Hashtable _commandMenuTable;

        // 現在のコマンド名
        public string CurrentCommand
        {
            get
            {
                return _currentCommand;
            }
            set
            {
                _currentCommand = value;
            }
        }
        // 一回前のコマンド名
        public string PreviusCommand
        {
            get
            {
                return _previusCommand;
            }
            set
            {
                _previusCommand = value;
            }
        }
        // 一回前に指定したコマンド名
        public string PreviusTempCommand
        {
            get
            {
                return _previusTempCommand;
            }
            set
            {
                _previusTempCommand = value;
            }
        }
        /// <summary>
        /// The field initializer gives this property an empty string before the constructor runs,
        /// whereas PreviusCommand starts as null.
        /// </summary>
        private string _previusTempCommand = "";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CadCommandManager()
        {
            this.Initialize();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize()
        {
            _currentCommand = "";
            // The built-in list must be written before the user file is read, because the file's
            // aliases are checked against the commands already in _commandTable.
            this.WriteCADCommandList();
            this.ReadUserCommandFile();
        }

        /// <summary>
        /// コマンドか否かを返す
        /// </summary>
        public bool IsCommand(string cmdkey)
        {
            // Looks up only the input-name keys, so a name that exists only as a user alias still
            // counts; a null key makes Hashtable throw.
            return _commandTable.Contains(cmdkey);
        }

        /// <summary>
        /// IntellicadコマンドからMenuBar用のメニューバーコマンドを取得する
        /// </summary>
        public string GetMenuCommandFromCadCmd(string userCmd)
        {
            string targetCmd = string.Empty;
            // Two steps: alias to CAD command, then CAD command to menu command; for example a
            // user alias L mapped to LINE yields cadDrwLine. An unknown name returns an empty
            // string, and so does a key-in entry such as ENTER, whose menu command is empty.
            if (_commandTable.Contains(userCmd))
            {
                string cmdString = (string)_commandTable[userCmd];
                if (_commandMenuTable.Contains(cmdString))
                {
                    targetCmd = (string)_commandMenuTable[cmdString];
                }
            }

            return targetCmd;
        }

        /// <summary>
        /// IntelliCADコマンドをテーブルに書き込む
        /// </summary>
        public void WriteCADCommandList()
        {
            // The first call creates both tables; later calls clear them so Initialize can rebuild
            // from scratch without duplicate-key errors, which also drops user aliases until the
            // file is read again.
            if (_commandTable == null)
            {
                _commandTable = new Hashtable();
                _commandMenuTable = new Hashtable();
            }
            else
            {
                _commandTable.Clear();
                _commandMenuTable.Clear();
            }
            //****** VIEW Tools ******/
            SetCommand("LTSCALE", "LTSCALE", "cadLTScale");
            SetCommand("LIST", "LIST", "cadList");
            SetCommand("CHANGE", "CHANGE", "cadChange");

            //****** EDIT ******/
            SetCommand("UNDO", "UNDO", "Undo");
            SetCommand("REDO", "REDO", "Redo");
            SetCommand("CUTCLIP", "CUTCLIP", "Cut");
            SetCommand("COPYCLIP", "COPYCLIP", "Copy");
            SetCommand("PASTECLIP", "PASTECLIP", "Paste");

            //****** SELECT ******/
            SetCommand("AI_SELALL", "AI_SELALL", "CadSelectAll");

            //****** SEARCH ******/
            SetCommand("FIND", "FIND", "Find");

            //****** VIEW ******/
            SetCommand("REDRAW", "REDRAW", "cadRedraw");
            SetCommand("REGEN", "REGEN", "cadRegen");
            SetCommand("PAN", "PAN", "cadPan");
            SetCommand("ZOOM", "ZOOM", "cadZoom");

            //****** INSERT ******/
            SetCommand("DDINSERT", "DDINSERT", "cadBlock");
            SetCommand("DWGLIB", "DWGLIB", "cadDrwLib");
            SetCommand("FORMEDIT", "FORMEDIT", "cadLayoutSetting");

            //****** SETTING ******/
            SetCommand("LAYER", "LAYER", "cadLayer");
            SetCommand("COLOR", "COLOR", "cadDDColor");
            SetCommand("LINETYPE", "LINETYPE", "cadLinetype");
            SetCommand("LWEIGHT", "LWEIGHT", "cadLineweight");
            SetCommand("STYLE", "STYLE", "cadStyle");
            SetCommand("DIMSTYLE", "DIMSTYLE", "cadDDim");
            SetCommand("LIMITS", "LIMITS", "cadLimits");

            //****** DRAW ******/
            SetCommand("LINE", "LINE", "cadDrwLine");
            SetCommand("DLINE", "DLINE", "cadDrwMLine");
            SetCommand("PLINE", "PLINE", "cadDrwPLine");
            SetCommand("POLYGON", "POLYGON", "cadDrwPolygon");
            SetCommand("RECTANGLE", "RECTANGLE", "cadDrwRect");
            SetCommand("ARC", "ARC", "cadDrwArc");
            SetCommand("CIRCLE", "CIRCLE", "cadDrwCircle");
            SetCommand("ELLIPSE", "ELLIPSE", "cadDrwEllipse");
            SetCommand("TEXT", "TEXT", "cadDrwTextSingle");
            SetCommand("BLOCK", "BLOCK", "cadDrwBlock");
            SetCommand("POINT", "POINT", "cadPoint");
            SetCommand("WBLOCK", "WBLOCK", "cadWBlock");
            SetCommand("PURGE", "PURGE", "cadPurge");
            SetCommand("BHATCH", "BHATCH", "cadDrwHatch");
            SetCommand("DIVIDE", "DIVIDE", "cadDivide");
            SetCommand("STAIR", "STAIR", "cadDrwStair");
            SetCommand("SLAB", "SLAB", "cadDrwSlab");
            SetCommand("GUIDEMAP", "GUIDEMAP", "cadDrwGuideMap");
            SetCommand("SYMBOL", "SYMBOL", "cadDrwSymbol");

            //****** DRAW TOOLS ******/
            SetCommand("OSNAP", "OSNAP", "cadToolsObjSnapSetting");
            SetCommand("DIST", "DIST", "cadDist");
            SetCommand("AREA", "AREA", "cadArea");

            //****** EDIT ******/            
            SetCommand("REVCLOUD", "REVCLOUD", "cadRevCloud");
            SetCommand("PROPERTIES", "PROPERTIES", "cadModProp");
            SetCommand("MATCHPROP", "MATCHPROP", "cadModMatchProp");
            SetCommand("ERASE", "ERASE", "cadModErase");
            SetCommand("COPY", "COPY", "cadModCopy");
            SetCommand("MIRROR", "MIRROR", "cadModMirror");
            SetCommand("OFFSET", "OFFSET", "cadModOffset");
            SetCommand("ARRAY", "ARRAY", "cadModArray");
            SetCommand("MOVE", "MOVE", "cadModMove");
            SetCommand("ROTATE", "ROTATE", "cadModRotate");
            SetCommand("SCALE", "SCALE", "cadModScale");
            SetCommand("STRETCH", "STRETCH", "cadModStretch");
            SetCommand("TRIM", "TRIM", "cadModTrim");
            SetCommand("EXTEND", "EXTEND", "cadModExtend");
            SetCommand("BREAK", "BREAK", "cadModBreak");
            SetCommand("FILLET", "FILLET", "cadModFillet");
            SetCommand("CHAMFER", "CHAMFER", "cadModChamfer");
            SetCommand("EXPLODE", "EXPLODE", "cadModExplode");

            //****** DIMENSION ******/
            SetCommand("DIMLINEAR", "DIMLINEAR", "cadDimLinear");
            SetCommand("DIMALIGNED", "DIMALIGNED", "cadDimAligned");
            SetCommand("DIMRADIUS", "DIMRADIUS", "cadDimRadius");
            SetCommand("DIMDIAMETER", "DIMDIAMETER", "cadDimDiameter");
            SetCommand("DIMANGULAR", "DIMANGULAR", "cadDimAngular");
            SetCommand("DDEDIT", "DDEDIT", "cadModObjText");

            // キーインProcがコマンドとして認識できるように登録
            SetCommand("ENTER", "ENTER", "");
            SetCommand(" ", " ", "");
            SetCommand("", "", "");
            SetCommand("SPACE", "SPACE", "");
            SetCommand("CANCEL", "CANCEL", "");
        }

        /// <summary>
        /// カスタムコマンドをテーブルに書き込む
        /// </summary>
        private void SetCommand(string inputCmdName, string cadCommand, string menuCommand)
        {

            // Hashtable.Add throws ArgumentException on a key already present, so every input name
            // and every CAD command name given here must be new since the last clear.
            _commandTable.Add(inputCmdName, cadCommand);
            _commandMenuTable.Add(cadCommand, menuCommand);

        }

        /// <summary>
        /// ユーザコマンドファイル"mcad.cmd"からコマンドを読み込む
        /// </summary>
        private void ReadUserCommandFile()
        {
            // Built before any user line is read, so an alias can only target a built-in command,
            // never another alias defined earlier in the file.
            Hashtable commandList = this.GetCommandList();

            DirectoryInfo newDir = new DirectoryInfo(Application.StartupPath);
            // The file is looked up in data\CADSupport under the parent of the startup folder; a
            // missing file makes the StreamReader constructor throw, and that exception leaves
            // Initialize.
            string userCommandFile = newDir.FullName + @"\..\data\CADSupport\mcad.cmd";
            System.IO.StreamReader file = new System.IO.StreamReader(userCommandFile);
            int lineNo = 0;
            string inStr;
            while ((inStr = file.ReadLine()) != null)
            {
                lineNo++;

                // Lines shorter than two characters after leading whitespace, blank lines
                // included, are skipped before the comment check, which needs two characters for
                // Substring.
                if (inStr.TrimStart().Length < 2)
                {
                    continue;
                }

                string stemp = inStr.TrimStart().Substring(0, 2);

                if (stemp == "//")
                {
                    // 「//」はコメント行
                    continue;
                }

                // 入力文字列中の余計なスペースを削除する
                inStr = inStr.Trim();
                // All spaces and tabs are removed, not only those around the comma, so "  l ,
                // line" becomes "l,line".
                inStr = inStr.Replace(" ", "");
                inStr = inStr.Replace("\t", "");
                inStr = inStr.Replace(" ,", ",");
                inStr = inStr.Replace(", ", ",");

                // A valid line has exactly one comma; with none or with several, an error box
                // naming the line number is shown and reading goes on with the next line.
                string[] aliasAndCommand = inStr.Split(new char[] { ',' });
                if (aliasAndCommand.Length != 2)
                {
                    Base.MessageBoxEx.Show(string.Format("The file \"mcad.cmd\" can not be read: line{0}", lineNo), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {

                    // Both halves are upper-cased; a target that is not in the built-in list is
                    // ignored without any message.
                    if (commandList.Contains(aliasAndCommand[1].ToUpper()))
                    {
                        // ユーザ・コマンドのコマンド名がIntelliCAD で使用できるコマンドであれば
                        if (_commandTable.Contains(aliasAndCommand[0].ToUpper()))
                        {
                            // Removing first lets a later line replace an existing entry,
                            // including a built-in name such as COPY, instead of Add throwing.
                            _commandTable.Remove(aliasAndCommand[0].ToUpper());
                        }
                        _commandTable.Add(aliasAndCommand[0].ToUpper(), aliasAndCommand[1].ToUpper());
                    }
                }
            }


        }

        /// <summary>
        /// 登録されているコマンド情報をハッシュテーブルに格納して返す
        /// </summary>
        private Hashtable GetCommandList()
        {
            // Inverts _commandTable into CAD command to input name; Add throws if two input names
            // share one CAD command, which cannot happen while only the built-in entries are
            // present.
            Hashtable list = new Hashtable();

            System.Collections.IDictionaryEnumerator ide = _commandTable.GetEnumerator();
            while (ide.MoveNext())
            {
                list.Add(ide.Value, ide.Key);
            }

            return list;
        }
    }
}
