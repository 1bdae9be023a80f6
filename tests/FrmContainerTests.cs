using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SRS_Reporting_Services_Server.Tests
{
    // The workspace (action Menu): Program runs new frmContainer() once the session is set up.
    public class FrmContainerTests : IDisposable
    {
        readonly frmContainer container;

        public FrmContainerTests()
        {
            TestSession.StartWorkspace();
            container = new frmContainer();
        }

        public void Dispose()
        {
            container.Dispose();
        }

        [Fact]
        public void WorkspaceLoadsTheMainMenuAsItsChildAndKeepsTheArchiveFormatInStep()
        {
            container.Show();
            frmMain menu = container.frmMainMenu;
            Assert.Same(container, clsHelper.frmMainContainer);
            Assert.Same(container, menu.MdiParent);
            Assert.Contains(menu, container.MdiChildren);

            // the sample company's menu: folders AR and GL with their reports
            TreeNode root = menu.trvMenu.Nodes[0];
            Assert.Equal(new[] { "AR", "GL" }, root.Nodes.Cast<TreeNode>().Select(n => n.Name));
            Assert.Equal(new[] { "ar_customer_list", "ar_sales_summary" }, root.Nodes["AR"].Nodes.Cast<TreeNode>().Select(n => n.Name));

            // the container's View > Archive Format items and frmMain's filter follow each other
            container.miArchiveRPT.PerformClick();
            Assert.True(menu.cmArchiveRPT.Checked);
            Assert.False(menu.cmArchiveAllFormats.Checked);
            Assert.Equal(new[] { false, false, true }, new[] { container.miArchiveAllFormats.Checked, container.miArchivePDF.Checked, container.miArchiveRPT.Checked });
            menu.ChangeFilterFormatType(1);
            Assert.Equal(new[] { false, true, false }, new[] { container.miArchiveAllFormats.Checked, container.miArchivePDF.Checked, container.miArchiveRPT.Checked });
            menu.cmArchiveAllFormats.PerformClick();
            Assert.Equal(new[] { true, false, false }, new[] { container.miArchiveAllFormats.Checked, container.miArchivePDF.Checked, container.miArchiveRPT.Checked });
        }
    }
}
