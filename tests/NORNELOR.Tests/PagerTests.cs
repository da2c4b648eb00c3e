/*
 * Checks the pager's page buttons, its next and jump events, and the panel's painted border. The
 * pager is hosted in a shown 600-wide form and drawn for 35 items with 10 per page.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NORNELOR.Controls.UserControls;
using NORNELOR.Controls.WinControls;
using Xunit;

namespace NORNELOR.Tests
{
    public class PagerTests
    {
        [Fact]
        public void PagerMovesAndJumpsWithinItsPages()
        {
            using (Form form = new Form())
            {
                PagerCtrl pager = new PagerCtrl { PageSize = 10, PageIndex = 1, JumpText = "跳转", Dock = DockStyle.Fill };
                form.Width = 600;
                form.Controls.Add(pager);
                form.Show();
                pager.DrawControl(35);
                // 35 items at 10 per page need 4 pages, so buttons btnPage1 to btnPage4 exist with
                // texts "1" to "4", and btnPage5 does not.
                Assert.Equal(new[] { "1", "2", "3", "4" }, pager.Controls.Find("btnPage1", true).Concat(new[] { "btnPage2", "btnPage3", "btnPage4" }.SelectMany(n => pager.Controls.Find(n, true))).Select(c => c.Text));
                Assert.Empty(pager.Controls.Find("btnPage5", true));

                List<int> changed = new List<int>();
                List<int> jumped = new List<int>();
                // Each handler records PageIndex at the time the event is raised, not the event
                // arguments.
                pager.OnPageChanged += (s, e) => changed.Add(pager.PageIndex);
                pager.OnGoToPageChanged += p => jumped.Add(p);

                ((Button)pager.Controls.Find("btnNext", true)[0]).PerformClick();
                // Next from page 1 raises OnPageChanged once, with PageIndex already moved to 2.
                Assert.Equal(new[] { 2 }, changed);

                TextBox box = (TextBox)pager.Controls.Find("txtGoTo", true)[0];
                Button go = (Button)pager.Controls.Find("btnGoTo", true)[0];
                box.Text = "3";
                go.PerformClick();
                box.Text = "5";
                go.PerformClick();
                box.Text = "x";
                go.PerformClick();
                // Only "3" is reported: "5" lies past the 4 pages and "x" is not a number, so both
                // are dropped. A jump raises OnGoToPageChanged but not OnPageChanged, so changed
                // still holds only 2.
                Assert.Equal(new[] { 3 }, jumped);
                Assert.Equal(new[] { 2 }, changed);
            }
        }

        [Fact]
        public void PanelDrawsItsSquareBorder()
        {
            using (CustomPanel panel = new CustomPanel { BorderColor = Color.Red, Width = 40, Height = 30 })
            using (Bitmap bmp = new Bitmap(40, 30))
            {
                panel.DrawToBitmap(bmp, new Rectangle(0, 0, 40, 30));
                // Sampling at mid height on the first and last columns (x 0 and 39 of a 40-wide
                // panel) checks the left and right border lines.
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(0, 15).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(39, 15).ToArgb());
            }
        }
    }
}
