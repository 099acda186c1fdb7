/*
 * Drives mainForm through its named controls the way a user would: the helpers fill one pane,
 * click a conversion button and read the other pane. Each test builds, shows and disposes a fresh
 * form, and error boxes are closed by a timer because they block the click.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace WindowsFormsApplication1
{
    public class mainFormTests
    {
        /// <summary>
        /// 按名称查找窗体上的控件。
        /// </summary>
        static Control find(Form form, string name)
        {
            // Searches nested containers too, and the indexer throws when no control has that
            // name.
            return form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// 在上方窗格输入字节，按“转文本”，返回下方窗格的文本。
        /// </summary>
        static string toText(Form form, string binary)
        {
            find(form, "tbBinary").Text = binary;
            ((Button)find(form, "btnUTF8")).PerformClick();
            return find(form, "tbUTF8").Text;
        }

        [Fact]
        public void startOpensTitledWindowWithButtonsInside()
        {
            using (mainForm form = new mainForm())
            {
                form.Show();
                Assert.Equal("二进制文本转换工具", form.Text);
                Rectangle client = form.ClientRectangle;
                Assert.True(client.Contains(find(form, "btnUTF8").Bounds));
                Assert.True(client.Contains(find(form, "btnBinary").Bounds));
            }
        }

        [Fact]
        public void bytesToTextCleansListAndDecodes()
        {
            using (mainForm form = new mainForm())
            {
                form.Show();
                // Spaces and empty entries are skipped: 228,184,173 is the UTF-8 encoding of 中 and
                // 65 is A.
                Assert.Equal("中A", toText(form, " 228,184,173,,65 ,"));
                // The upper pane is rewritten without spaces or the trailing comma, while the
                // inner empty entry stays.
                Assert.Equal("228,184,173,,65", find(form, "tbBinary").Text);
                // 255 never occurs in UTF-8, so it decodes to the replacement character U+FFFD.
                Assert.Equal("\uFFFDA", toText(form, "255,65"));
                // 计时器关闭报告错误的消息框，下方窗格保持不变。
                int reports = 0;
                Timer close = new Timer { Interval = 200 };
                // The click runs a modal box, so ticks fire inside its loop and close every form
                // except the main one.
                close.Tick += delegate
                {
                    for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                    {
                        if (Application.OpenForms[i] != form) { Application.OpenForms[i].Close(); reports++; }
                    }
                };
                close.Start();
                // 256 is outside the byte range, so the lower pane keeps the previous result.
                Assert.Equal("\uFFFDA", toText(form, "65,256"));
                close.Stop();
                Assert.Equal(1, reports);
                // Input of only spaces and commas yields empty text.
                Assert.Equal("", toText(form, " , "));
            }
        }

        [Fact]
        public void textToBytesKeepsSpaces()
        {
            using (mainForm form = new mainForm())
            {
                form.Show();
                find(form, "tbUTF8").Text = "Hi 中";
                ((Button)find(form, "btnBinary")).PerformClick();
                Assert.Equal("72,105,32,228,184,173", find(form, "tbBinary").Text);
            }
        }

        [Fact]
        public void resizeLaysOutPanesAndButtons()
        {
            using (mainForm form = new mainForm())
            {
                form.Show();
                // At 900 by 700 the panes stack vertically and both buttons sit right of the upper
                // pane.
                form.Size = new Size(900, 700);
                Rectangle client = form.ClientRectangle;
                Control upper = find(form, "gbBinary");
                Control lower = find(form, "gbUTF8");
                Assert.True(lower.Top > upper.Bottom);
                Assert.True(client.Contains(lower.Bounds));
                foreach (string name in new[] { "btnUTF8", "btnBinary" })
                {
                    Control button = find(form, name);
                    Assert.True(button.Left > upper.Right);
                    Assert.True(client.Contains(button.Bounds));
                }
            }
        }
    }
}
