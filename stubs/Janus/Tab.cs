// Stands in for the Janus UI controls (Janus.Windows.UI.Tab): a tab control whose tabs switch
// their pages, a small working replacement built on the Windows Forms TabControl.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Janus.Windows.UI.Tab
{
    public delegate void TabEventHandler(object sender, TabEventArgs e);

    public class TabEventArgs : EventArgs
    {
        public TabEventArgs(UITabPage page) { Page = page; }

        public UITabPage Page { get; private set; }
    }

    /// <summary>One page of a UITab.</summary>
    public class UITabPage : TabPage
    {
    }

    /// <summary>The pages of a UITab, in tab order.</summary>
    public class UITabPageCollection : IEnumerable<UITabPage>
    {
        private readonly UITab _owner;

        internal UITabPageCollection(UITab owner) { _owner = owner; }

        public int Count { get { return _owner.BasePages.Count; } }

        public UITabPage this[int index] { get { return (UITabPage)_owner.BasePages[index]; } }

        /// <summary>Adds the page unless it is already one of the tabs (e.g. added through Controls).</summary>
        public void Add(UITabPage page)
        {
            if (!_owner.BasePages.Contains(page)) _owner.BasePages.Add(page);
        }

        public void AddRange(UITabPage[] pages)
        {
            foreach (UITabPage page in pages) Add(page);
        }

        public IEnumerator<UITabPage> GetEnumerator()
        {
            for (int i = 0; i < Count; i++) yield return this[i];
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A tab control; choosing a tab shows its page and raises SelectedTabChanged.</summary>
    public class UITab : TabControl, ISupportInitialize
    {
        private readonly UITabPageCollection _pages;
        private readonly UIStateStyles _tabsStateStyles = new UIStateStyles();
        private readonly UIFormatStyle _tabStripFormatStyle = new UIFormatStyle(), _panelFormatStyle = new UIFormatStyle();

        public UITab()
        {
            _pages = new UITabPageCollection(this);
        }

        internal TabPageCollection BasePages { get { return base.TabPages; } }

        public new UITabPageCollection TabPages { get { return _pages; } }

        public bool UseThemes { get; set; }

        public bool ShowFocusRectangle { get; set; }

        public UIStateStyles TabsStateStyles { get { return _tabsStateStyles; } }

        public UIFormatStyle TabStripFormatStyle { get { return _tabStripFormatStyle; } }

        public UIFormatStyle PanelFormatStyle { get { return _panelFormatStyle; } }

        public event TabEventHandler SelectedTabChanged;

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (SelectedTabChanged != null) SelectedTabChanged(this, new TabEventArgs(SelectedTab as UITabPage));
        }

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }
    }
}
