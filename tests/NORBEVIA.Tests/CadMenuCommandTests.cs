/*
 * Stubs a chain of managers so the selected view is a real drawing view, hands that chain to the
 * shared mediator, and checks that running the move menu command raises that view's CAD command
 * event with "MOVE".
 */
using Moq;
using NORBEVIA.UICommandCad;
using NORBEVIA.UIProcess.Base;
using Xunit;

namespace NORBEVIA.Tests
{
    // 021: a CAD menu command reaches the selected drawing view as the CAD command it stands for.
    public class CadMenuCommandTests
    {
        [Fact]
        public void MenuCommandSendsItsCadCommandToTheSelectedDrawingView()
        {
            var view = new AbstractDrawingView();
            try
            {
                var views = new Mock<IViewManager>();
                views.Setup(v => v.SelectedView).Returns(view);
                var ui = new Mock<IUIManager>();
                ui.Setup(u => u.ViewMgr).Returns(views.Object);
                var menus = new Mock<IMenuManager>();
                menus.Setup(m => m.Manager).Returns(ui.Object);
                CadCommandMediator.INSTANCE.ConnectMenuManager(menus.Object);

                string received = null;
                // Subscribing before Run captures the event raised during it; received stays null
                // if no event arrives, which fails the check below.
                view.CadCmdEvent += (s, e) => received = e.Command;
                Assert.True(new CmdModifyMove().Run());
                Assert.Equal("MOVE", received);
            }
            finally { view.Dispose(); }
        }
    }
}
