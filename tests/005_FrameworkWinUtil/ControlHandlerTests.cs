/*
 * Checks ControlHandler helpers on WinForms controls that are never shown. It covers placing and
 * swapping children in a panel, filling a ListView and a ComboBox from a DataSet or array, and
 * clearing input controls nested inside a GroupBox. The class is in the WinForms collection, so
 * xUnit does not run it in parallel with the other classes of that collection.
 */
using System.Data;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using ALVIRIO.Framework.Win.Util;
using Xunit;

namespace ALVIRIO.Tests.FrameworkWinUtil
{
    [Collection("WinForms")]
    public class ControlHandlerTests
    {
        [Fact]
        public void SwapsTheChildControls()
        {
            using (Panel host = new Panel())
            {
                Button a = new Button(), b = new Button(), c = new Button();
                ControlHandler.AddControl(host, a, 5, 6);
                Assert.Equal(new Point(5, 6), a.Location);
                // ChangeControl leaves b as the only child, so the a added first is gone.
                ControlHandler.ChangeControl(host, b);
                Assert.Equal(new Control[] { b }, host.Controls.Cast<Control>());
                ControlHandler.AddControl(host, a);
                ControlHandler.AddControl(host, c);
                // RemoveOtherControl keeps only the given control, dropping c here.
                ControlHandler.RemoveOtherControl(host, a);
                Assert.Equal(new Control[] { a }, host.Controls.Cast<Control>());
            }
        }

        [Fact]
        public void FillsListViewAndComboBox()
        {
            DataSet ds = new DataSet();
            DataTable t = ds.Tables.Add();
            t.Columns.Add("code");
            t.Columns.Add("name");
            t.Rows.Add("01", "서울");
            t.Rows.Add("02", "부산");
            using (ListView lv = new ListView())
            using (ComboBox cb = new ComboBox())
            {
                // Without a column list, every table column becomes a header in table order, and
                // each row becomes an item with one subitem per column.
                ControlHandler.AddListViewItem(lv, ds, false);
                Assert.Equal("name", lv.Columns[1].Text);
                Assert.Equal("부산", lv.Items[1].SubItems[1].Text);
                // With a column list the headers are the listed columns, in the list's order.
                lv.Columns.Clear();
                ControlHandler.AddListViewItem(lv, ds, false, new System.Collections.ArrayList { "name", "code" });
                Assert.Equal(new[] { "name", "code" }, lv.Columns.Cast<ColumnHeader>().Select(c => c.Text));
                // Item 1 is the row 02/부산. Its second subitem holds the code because code is
                // listed second.
                Assert.Equal("02", lv.Items[1].SubItems[1].Text);
                ControlHandler.AddArrayToComboBox(cb, new string[] { "x", "y" });
                // An empty string is put in front of the array's items.
                Assert.Equal(new object[] { "", "x", "y" }, cb.Items.Cast<object>());
            }
        }

        [Fact]
        public void ClearsInputControlsInsideContainers()
        {
            using (Panel host = new Panel())
            {
                GroupBox group = new GroupBox();
                TextBox text = new TextBox();
                CheckBox check = new CheckBox();
                ComboBox combo = new ComboBox();
                text.Text = "abc";
                check.Checked = true;
                combo.Items.AddRange(new object[] { "a", "b" });
                combo.SelectedIndex = 1;
                group.Controls.Add(text);
                group.Controls.Add(check);
                host.Controls.Add(group);
                host.Controls.Add(combo);

                // Clearing reaches the TextBox and CheckBox through the GroupBox and leaves the
                // ComboBox with no selection.
                ControlHandler.ClearAllInputControl(host);

                Assert.Equal("", text.Text);
                Assert.False(check.Checked);
                Assert.Equal(-1, combo.SelectedIndex);
            }
        }
    }
}
