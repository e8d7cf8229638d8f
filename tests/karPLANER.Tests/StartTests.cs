using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Alnenia.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainFormIsCreatedAsProgramDoes()
        {
            using (var form = new karPLANER())
            {
                Assert.Equal("Alnenia Planer", form.Text);
            }
        }

        [Fact]
        public void StartWithConnectionNameFillsTreeAndGrid()
        {
            string polaczenie = Pomoc.NowaBaza();
            using (karPLANER okno = Pomoc.Okno(polaczenie))
            {
                TreeView tree = Pomoc.Pole<TreeView>(okno, "treeMenu");
                Assert.Equal(new[] { "Tematy", "Statusy" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal(new[] { "Praca", "Dom", "Osobiste" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                DataGridView grid = Pomoc.Pole<DataGridView>(okno, "gridZadania");
                Assert.Equal("Nazwa zadania, notatka", grid.Columns["nazwa"].HeaderText);
            }
        }
    }
}
