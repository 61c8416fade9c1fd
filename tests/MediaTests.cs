using System;
using System.IO;
using System.Numerics;
using Xunit;

namespace checkCIF_DFT.Tests
{
    /// <summary>
    /// The media mode's views.txt: what Ctrl+Shift+C copies reads back as the same view, both row
    /// forms load, and bad rows are reported with their line.
    /// </summary>
    public class MediaTests
    {
        private static string Views(string text) => TestData.Write(TestData.NewDir(), "views.txt", text);

        [Fact]
        public void ViewsFile_CopiedRowAndAxisRowLoad()
        {
            var view = new ViewState(new Quaternion(0.1f, 0.2f, 0.3f, 0.927f), 1.7f, new Vector3(1f, -2f, 0.5f));
            string path = Views("# views\n\nshot_a " + ViewFixture.FormatView(view) + "  # copied\nshot_b along b 2.5\n");

            var specs = ViewFixture.Load(path);

            ViewState copied = specs["shot_a"].Resolve(Matrix4x4.Identity);
            Assert.Equal(view.Rotation, copied.Rotation);
            Assert.Equal(view.Scale, copied.Scale);
            Assert.Equal(view.Shift, copied.Shift);
            ViewState along = specs["shot_b"].Resolve(Matrix4x4.Identity);
            Assert.Equal(2.5f, along.Scale);
            Assert.Equal(Vector3.Zero, along.Shift);
            Assert.Equal(2, specs.Count);
        }

        [Theory]
        [InlineData("v along a 1\nv along b 1\n", ":2: 'v' has more than one view")]
        [InlineData("v along d 1\n", ":1: 'd' is not a cell axis")]
        [InlineData("v 1 2 3\n", ":1: expected an image name and 8 numbers")]
        public void ViewsFile_BadRowIsReportedWithItsLine(string text, string message)
        {
            var error = Assert.Throws<FormatException>(() => ViewFixture.Load(Views(text)));
            Assert.Contains(message, error.Message);
        }
    }
}
