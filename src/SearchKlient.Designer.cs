namespace EvteLin
{
    partial class SearchKlient
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.listKlienti = new System.Windows.Forms.ListBox();
            this.textSearch = new System.Windows.Forms.TextBox();
            this.select = new System.Windows.Forms.Button();
            this.btnKlient3 = new System.Windows.Forms.Button();
            this.btnKlient4 = new System.Windows.Forms.Button();
            this.btnKlient1 = new System.Windows.Forms.Button();
            this.btnKlient2 = new System.Windows.Forms.Button();
            this.btnKlient5 = new System.Windows.Forms.Button();
            this.btnKlient6 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listKlienti
            // 
            this.listKlienti.FormattingEnabled = true;
            this.listKlienti.Location = new System.Drawing.Point(12, 78);
            this.listKlienti.Name = "listKlienti";
            this.listKlienti.Size = new System.Drawing.Size(260, 173);
            this.listKlienti.TabIndex = 0;
            this.listKlienti.DoubleClick += new System.EventHandler(this.listKlienti_DoubleClick);
            // 
            // textSearch
            // 
            this.textSearch.Location = new System.Drawing.Point(12, 15);
            this.textSearch.Name = "textSearch";
            this.textSearch.Size = new System.Drawing.Size(179, 20);
            this.textSearch.TabIndex = 2;
            this.textSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textSearch_KeyPress);
            // 
            // select
            // 
            this.select.Location = new System.Drawing.Point(197, 12);
            this.select.Name = "select";
            this.select.Size = new System.Drawing.Size(75, 23);
            this.select.TabIndex = 3;
            this.select.Text = "Избери";
            this.select.UseVisualStyleBackColor = true;
            this.select.Click += new System.EventHandler(this.select_Click);
            // 
            // btnKlient3
            // 
            this.btnKlient3.Location = new System.Drawing.Point(186, 257);
            this.btnKlient3.Name = "btnKlient3";
            this.btnKlient3.Size = new System.Drawing.Size(86, 39);
            this.btnKlient3.TabIndex = 6;
            this.btnKlient3.Text = "button3";
            this.btnKlient3.UseVisualStyleBackColor = true;
            this.btnKlient3.Click += new System.EventHandler(this.btnKlient3_Click);
            // 
            // btnKlient4
            // 
            this.btnKlient4.Location = new System.Drawing.Point(12, 301);
            this.btnKlient4.Name = "btnKlient4";
            this.btnKlient4.Size = new System.Drawing.Size(75, 36);
            this.btnKlient4.TabIndex = 7;
            this.btnKlient4.Text = "button2";
            this.btnKlient4.UseVisualStyleBackColor = true;
            this.btnKlient4.Click += new System.EventHandler(this.btnKlient4_Click);
            // 
            // btnKlient1
            // 
            this.btnKlient1.Location = new System.Drawing.Point(12, 257);
            this.btnKlient1.Name = "btnKlient1";
            this.btnKlient1.Size = new System.Drawing.Size(75, 39);
            this.btnKlient1.TabIndex = 8;
            this.btnKlient1.Text = "button4";
            this.btnKlient1.UseVisualStyleBackColor = true;
            this.btnKlient1.Click += new System.EventHandler(this.btnKlient1_Click);
            // 
            // btnKlient2
            // 
            this.btnKlient2.Location = new System.Drawing.Point(93, 257);
            this.btnKlient2.Name = "btnKlient2";
            this.btnKlient2.Size = new System.Drawing.Size(87, 39);
            this.btnKlient2.TabIndex = 9;
            this.btnKlient2.Text = "button5";
            this.btnKlient2.UseVisualStyleBackColor = true;
            this.btnKlient2.Click += new System.EventHandler(this.btnKlient2_Click);
            // 
            // btnKlient5
            // 
            this.btnKlient5.Location = new System.Drawing.Point(93, 301);
            this.btnKlient5.Name = "btnKlient5";
            this.btnKlient5.Size = new System.Drawing.Size(87, 36);
            this.btnKlient5.TabIndex = 10;
            this.btnKlient5.Text = "button1";
            this.btnKlient5.UseVisualStyleBackColor = true;
            this.btnKlient5.Click += new System.EventHandler(this.btnKlient5_Click);
            // 
            // btnKlient6
            // 
            this.btnKlient6.Location = new System.Drawing.Point(186, 301);
            this.btnKlient6.Name = "btnKlient6";
            this.btnKlient6.Size = new System.Drawing.Size(86, 35);
            this.btnKlient6.TabIndex = 11;
            this.btnKlient6.Text = "button6";
            this.btnKlient6.UseVisualStyleBackColor = true;
            this.btnKlient6.Click += new System.EventHandler(this.btnKlient6_Click);
            // 
            // SearchKlient
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 343);
            this.Controls.Add(this.btnKlient6);
            this.Controls.Add(this.btnKlient5);
            this.Controls.Add(this.btnKlient2);
            this.Controls.Add(this.btnKlient1);
            this.Controls.Add(this.btnKlient4);
            this.Controls.Add(this.btnKlient3);
            this.Controls.Add(this.select);
            this.Controls.Add(this.textSearch);
            this.Controls.Add(this.listKlienti);
            this.Name = "SearchKlient";
            this.Text = "Намери клиент";
            this.Load += new System.EventHandler(this.SearchKlient_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ListBox listKlienti;
        private System.Windows.Forms.TextBox textSearch;
        private System.Windows.Forms.Button select;
        private System.Windows.Forms.Button btnKlient3;
        private System.Windows.Forms.Button btnKlient4;
        private System.Windows.Forms.Button btnKlient1;
        private System.Windows.Forms.Button btnKlient2;
        private System.Windows.Forms.Button btnKlient5;
        private System.Windows.Forms.Button btnKlient6;
    }
}
