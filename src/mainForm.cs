/*
 * A window that converts between a comma-separated list of decimal byte values and the UTF-8 text
 * those bytes encode, in both directions. One button decodes the list in the upper box into text
 * in the lower box, and the other encodes the lower box's text back into a list. Both directions
 * normalize the list through transBinary. onResize keeps the two boxes sized to the window.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    public class mainForm : System.Windows.Forms.Form
    {
        public mainForm()
        {
            InitializeComponent();
            // Applies the resize formulas once at startup, so the first layout comes from them
            // rather than from the designer sizes.
            onResize(this, EventArgs.Empty);
        }

        private void onResize(object sender, EventArgs e)
        {
            // Each group box gets half the window height minus 40. For example, a 440-pixel-tall
            // window gives boxes 180 pixels tall.
            gbBinary.Height = this.Height / 2 - 40;
            gbBinary.Width = this.Width - 110;
            tbBinary.Width = gbBinary.Width - 20;
            tbBinary.Height = gbBinary.Height - 20;

            gbUTF8.Top = tbBinary.Bottom + 12;
            gbUTF8.Height = this.Height / 2 - 40;
            gbUTF8.Width = this.Width - 110;
            tbUTF8.Width = gbUTF8.Width - 20;
            tbUTF8.Height = gbUTF8.Height - 20;
            btnUTF8.Left = btnBinary.Left = gbBinary.Right + 6;
            btnBinary.Top = gbUTF8.Top + 6;
        }

        private void onClick(object sender, EventArgs e)
        {
            string binary = transBinary(tbBinary.Text);
            tbBinary.Text = binary;
            // Because empty entries are dropped, "1,,2" parses as two bytes instead of failing on
            // an empty entry.
            string[] binarys = binary.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            int binaryCount = binarys.Length;
            byte[] bytes = new byte[binaryCount];
            for (int i = 0; i < binaryCount; i++ )
            {
                // A value outside 0-255 or not a number is reported, and nothing is decoded.
                if (!byte.TryParse(binarys[i], out bytes[i]))
                {
                    MessageBox.Show("“" + binarys[i] + "”不是 0 到 255 之间的十进制字节。", this.Text);
                    return;
                }
            }
            // Malformed UTF-8 sequences become replacement characters instead of raising an error.
            char[] utf8 = Encoding.UTF8.GetChars(bytes);
            tbUTF8.Text= new string(utf8);         

        }

        string transBinary(string binary)
        {
            // Strips edge commas and whitespace first, then removes all inner whitespace. For
            // example, " 65,\n66, " becomes "65,66".
            binary = binary.Trim(new char[]{',','\t','\r','\n',' '});
            binary = binary.Trim();
            binary = binary.Replace("\n", "").Replace("\r", "").Replace("\t", "")
                .Replace(" ", "");
            return binary;
        }

        private void onBinaryClick(object sender, EventArgs e)
        {
            string utf8Str = tbUTF8.Text;
            byte[] utf8 = Encoding.GetEncoding("utf-8").GetBytes(utf8Str);
            int len = utf8.Length;
            string str = "";
            for (int i = 0; i < len; i++)
            {
                // Every byte gets a trailing comma. transBinary then trims the final one, so "AB"
                // yields "65,66".
                str += utf8[i].ToString() + ",";
            }
            str = transBinary(str);
            tbBinary.Text = str;
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.gbBinary = new System.Windows.Forms.GroupBox();
            this.gbUTF8 = new System.Windows.Forms.GroupBox();
            this.btnUTF8 = new System.Windows.Forms.Button();
            this.btnBinary = new System.Windows.Forms.Button();
            this.tbBinary = new System.Windows.Forms.RichTextBox();
            this.tbUTF8 = new System.Windows.Forms.RichTextBox();
            this.gbBinary.SuspendLayout();
            this.gbUTF8.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbBinary
            // 
            this.gbBinary.Controls.Add(this.tbBinary);
            this.gbBinary.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbBinary.Location = new System.Drawing.Point(5, 5);
            this.gbBinary.Name = "gbBinary";
            this.gbBinary.Size = new System.Drawing.Size(501, 230);
            this.gbBinary.TabIndex = 2;
            this.gbBinary.TabStop = false;
            this.gbBinary.Text = "二进制格式";
            // 
            // gbUTF8
            // 
            this.gbUTF8.Controls.Add(this.tbUTF8);
            this.gbUTF8.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbUTF8.Location = new System.Drawing.Point(5, 241);
            this.gbUTF8.Name = "gbUTF8";
            this.gbUTF8.Size = new System.Drawing.Size(501, 146);
            this.gbUTF8.TabIndex = 3;
            this.gbUTF8.TabStop = false;
            this.gbUTF8.Text = "UTF8可读格式";
            // 
            // btnUTF8
            // 
            this.btnUTF8.Location = new System.Drawing.Point(510, 11);
            this.btnUTF8.Name = "btnUTF8";
            this.btnUTF8.Size = new System.Drawing.Size(75, 23);
            this.btnUTF8.TabIndex = 4;
            this.btnUTF8.Text = "转文本";
            this.btnUTF8.UseVisualStyleBackColor = true;
            this.btnUTF8.Click += new System.EventHandler(this.onClick);
            // 
            // btnBinary
            // 
            this.btnBinary.Location = new System.Drawing.Point(510, 247);
            this.btnBinary.Name = "btnBinary";
            this.btnBinary.Size = new System.Drawing.Size(75, 23);
            this.btnBinary.TabIndex = 5;
            this.btnBinary.Text = "转二进制";
            this.btnBinary.UseVisualStyleBackColor = true;
            this.btnBinary.Click += new System.EventHandler(this.onBinaryClick);
            // 
            // tbBinary
            // 
            this.tbBinary.Location = new System.Drawing.Point(6, 20);
            this.tbBinary.Name = "tbBinary";
            this.tbBinary.Size = new System.Drawing.Size(489, 204);
            this.tbBinary.TabIndex = 0;
            this.tbBinary.Text = "";
            // 
            // tbUTF8
            // 
            this.tbUTF8.Location = new System.Drawing.Point(7, 20);
            this.tbUTF8.Name = "tbUTF8";
            this.tbUTF8.Size = new System.Drawing.Size(488, 120);
            this.tbUTF8.TabIndex = 0;
            this.tbUTF8.Text = "";
            // 
            // mainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(586, 399);
            this.Controls.Add(this.btnBinary);
            this.Controls.Add(this.btnUTF8);
            this.Controls.Add(this.gbUTF8);
            this.Controls.Add(this.gbBinary);
            this.Name = "mainForm";
            this.Text = "二进制文本转换工具";
            this.Resize += new System.EventHandler(this.onResize);
            this.gbBinary.ResumeLayout(false);
            this.gbUTF8.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gbBinary;
        private System.Windows.Forms.GroupBox gbUTF8;
        private System.Windows.Forms.Button btnUTF8;
        private System.Windows.Forms.Button btnBinary;
        private System.Windows.Forms.RichTextBox tbBinary;
        private System.Windows.Forms.RichTextBox tbUTF8;
    }
}
