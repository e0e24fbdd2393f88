/*
 * Tests two parts of the theme studio: the check-list view model logs each selection passed to its
 * command, and ThemeHelper.GetFolders lists the direct children of a temporary folder ahead of
 * nested ones.
 */
using System.IO;
using System.Linq;
using WPFThemeStudio;
using Xunit;

namespace Tests
{
    public class ThemeStudioTests
    {
        [Fact]
        public void CheckListSelectionIsLoggedThroughItsCommand()
        {
            var viewModel = new CheckListBoxVM();
            viewModel.SelectionChangedCommand.Execute(viewModel.Items.ToList());
            viewModel.SelectionChangedCommand.Execute(null);

            // A null selection expects a line with no names. Each name is followed by a comma, so
            // the line for both items ends in one.
            Assert.Equal(new[] { "Selection Changed :  Mexico,Canada,", "Selection Changed :  " }, viewModel.EventLogs);
        }

        [Fact]
        public void ThemeFoldersListDirectChildrenBeforeTheirDescendants()
        {
            var root = Directory.CreateTempSubdirectory().FullName;
            foreach (var folder in new[] { "A/B", "C" })
                Directory.CreateDirectory(Path.Combine(root, folder));

            var folders = ThemeHelper.GetFolders(root).Select(path => Path.GetRelativePath(root, path).Replace('\\', '/')).ToList();

            // Only the first two entries are sorted, since the direct children may come in either
            // order. The nested A/B must come after them.
            Assert.Equal(new[] { "A", "C" }, folders.Take(2).OrderBy(folder => folder));
            Assert.Equal(new[] { "A/B" }, folders.Skip(2));
            Directory.Delete(root, true);
        }
    }
}
