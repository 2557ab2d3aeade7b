/*
 * Runs the PURGE command. Run reads one keyword and then purges blocks, then dimension and text
 * styles, then layers, and reports how many items it removed. Each step builds a set of upper-case
 * names that figures in every layout and every block still refer to, seeds it with names that must
 * stay, and removes the collection items whose names are not in the set. Because both sides are
 * upper-cased, names match without regard to case. PosCommandString passes input straight to the
 * engine.
 */
using System;
using System.Collections.Generic;
using DrawLib;
using NORBEVIA.Resource;
using VDrawI5;

namespace NORBEVIA.CAD.Entities
{
    /// <summary>
    /// PURGE command: removes the blocks, layers, text styles and dimension styles that nothing in
    /// the drawing uses. B, LA or ST limits it to blocks, layers or styles; Enter or A purges all.
    /// Layer 0, the STANDARD styles and the active layer and styles are kept.
    /// </summary>
    public class Purge : CADCommand
    {
        public Purge(VCadDrawTool DrawA)
        {
            DrawArea = DrawA;
        }

        public override string Ask(string cmdStr)
        {
            switch (askLevel)
            {
                case 1:
                    return TC._K("PURGETYPEBLOCKSLAYERSSTYLESALL");
                default:
                    return STR_COMMAND;
            }
        }

        public override int Run(int inputMode, string strCmd, double x, double y)
        {
            CommandHeadWrite(strCmd.Trim(), "PURGE");
            RemoveGripSelSet();

            askLevel = 1;
            label.Text = Ask("");
            cmdLine.Text = "";
            string type = "";
            // When GetString returns false, the command ends before anything is removed or
            // counted.
            if (!DrawArea.VirtualVdraw.Utility.GetString(ref type))
            {
                ExitCommandString();
                return 0;
            }
            cmdEdit.AppendText("\n" + label.Text + type);
            // After trimming and upper-casing, an empty reply or A selects every category.
            type = type.Trim().ToUpper();
            bool all = type == "" || type == "A";

            vdDocument doc = DrawArea.VirtualVdraw.ActiveDocument;
            int count = 0;
            // Blocks go first: a removed block may leave its nested blocks, layers and styles unused.
            if (all || type == "B") count += PurgeBlocks(doc);
            if (all || type == "ST")
            {
                HashSet<string> dimStyles = UsedNames(doc, f => f is vdDimension ? ((vdDimension)f).StyleName : null, doc.ActiveDimStyle, "STANDARD");
                // The loop walks a copied list, so RemoveItem never changes the collection being
                // enumerated; an item is counted only when RemoveItem returns true.
                foreach (vdDimstyle s in ToList<vdDimstyle>(doc.DimStyles))
                    if (!dimStyles.Contains(s.StyleName.ToUpper()) && doc.DimStyles.RemoveItem(s)) count++;

                HashSet<string> textStyles = UsedNames(doc, f => f is vdText ? ((vdText)f).StyleName : null, doc.ActiveTextStyle, "STANDARD");
                // Dimension styles are purged first, so only the surviving ones protect their text
                // styles. For example, an unused dimension style ARCH whose TextStyle is ROMANS is
                // removed above, and ROMANS is then purged too if no text uses it.
                foreach (vdDimstyle s in doc.DimStyles) textStyles.Add((s.TextStyle ?? "").ToUpper());
                foreach (vdTextstyle s in ToList<vdTextstyle>(doc.TextStyles))
                    if (!textStyles.Contains(s.StyleName.ToUpper()) && doc.TextStyles.RemoveItem(s)) count++;
            }
            if (all || type == "LA")
            {
                HashSet<string> layers = UsedNames(doc, f => f.LayerName, doc.ActiveLayer, "0");
                foreach (vdLayer l in ToList<vdLayer>(doc.Layers))
                    if (!layers.Contains(l.LayerName.ToUpper()) && doc.Layers.RemoveItem(l)) count++;
            }

            cmdEdit.AppendText("\n" + count + " " + TC._K("OBJECTSPURGED"));
            ExitCommandString();
            return 0;
        }

        public override void PosCommandString(string cmdStr)
        {
            DrawArea.VirtualVdraw.PostCommandString(cmdStr);
        }

        public override string GetComnandErr(string cadCmd)
        {
            string type = cadCmd.Trim();
            // The comparison here is made after Trim only and is case-sensitive; the ToUpper in
            // Run applies only to the reply that Run reads.
            if (type == "" || type == "A" || type == "B" || type == "LA" || type == "ST") return STR_OK;
            return TC._K("INVALIDOPTIONKEYWORD");
        }

        /// <summary>Removes the blocks no insert refers to, again until none is left.</summary>
        private int PurgeBlocks(vdDocument doc)
        {
            int count = 0;
            // Each pass rebuilds the used set after the previous pass's Erase calls, and the loop
            // returns once a pass finds nothing unused; count sums every pass.
            while (true)
            {
                HashSet<string> used = UsedNames(doc, f => f is vdInsert ? ((vdInsert)f).BlockName : null);
                List<vdBlock> unused = ToList<vdBlock>(doc.Blocks).FindAll(b => !used.Contains(b.Name.ToUpper()));
                if (unused.Count == 0) return count;
                foreach (vdBlock b in unused) b.Erase();
                count += unused.Count;
            }
        }

        /// <summary>
        /// The upper-case names the figures of every layout and every block refer to, with the
        /// names always kept.
        /// </summary>
        private static HashSet<string> UsedNames(vdDocument doc, Func<vdFigure, string> nameOf, params string[] kept)
        {
            HashSet<string> used = new HashSet<string>();
            // Null or empty kept names, such as an unset active style, are skipped.
            foreach (string name in kept) if (!string.IsNullOrEmpty(name)) used.Add(name.ToUpper());
            List<System.Collections.IEnumerable> lists = new List<System.Collections.IEnumerable>();
            for (int i = 0; i < doc.LayOuts.Count; i++) lists.Add(doc.LayOuts[i].Entities);
            // Figures inside block definitions count as uses, so a layer or style referenced only
            // within a block is kept.
            foreach (vdBlock b in doc.Blocks) lists.Add(b);
            foreach (System.Collections.IEnumerable list in lists)
                foreach (vdFigure f in list)
                {
                    // Deleted figures add nothing, and a nameOf that returns null marks a figure
                    // type the current category ignores.
                    string name = f.Deleted ? null : nameOf(f);
                    if (!string.IsNullOrEmpty(name)) used.Add(name.ToUpper());
                }
            return used;
        }

        private static List<T> ToList<T>(System.Collections.IEnumerable items)
        {
            List<T> list = new List<T>();
            // The foreach casts each item to T, so an item of another type throws
            // InvalidCastException.
            foreach (T item in items) list.Add(item);
            return list;
        }
    }
}
